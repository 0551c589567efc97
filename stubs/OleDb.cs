// Stand-in for System.Data.OleDb. The Access engine that an OLE DB connection to an .mdb needs
// exists only on Windows, so these classes hand the work to SQLite through Microsoft.Data.Sqlite.
// Only the members that the library calls are written here.
using System.Collections;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Opens the file named by the Data Source key of an OLE DB connection string as a SQLite
    /// database. The other keys are not SQLite's and are left out.
    /// </summary>
    public class OleDbConnection : SqliteConnection
    {
        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
            : base(new SqliteConnectionStringBuilder { DataSource = DataSourceOf(connectionString) }.ToString())
        {
        }

        /// <summary>
        /// Opening a connection that is already open throws, as OLE DB does.
        /// </summary>
        public override void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            base.Open();
        }

        private static string DataSourceOf(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object dataSource;
            return builder.TryGetValue("Data Source", out dataSource) ? (string)dataSource : "";
        }

        /// <summary>
        /// The OLE DB TABLES rowset read from sqlite_master. SQLite's own sqlite_* tables are
        /// SYSTEM TABLE rows. The rows are left unchanged, as a provider leaves them.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema != OleDbSchemaGuid.Tables)
                throw new NotSupportedException("Only OleDbSchemaGuid.Tables is supported.");
            DataTable tables = new DataTable("Tables");
            foreach (string column in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE", "TABLE_GUID", "DESCRIPTION", "TABLE_PROPID", "DATE_CREATED", "DATE_MODIFIED" })
                tables.Columns.Add(column);
            using (SqliteCommand command = new SqliteCommand("SELECT name, type FROM sqlite_master", this))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    string name = reader.GetString(0);
                    string type = reader.GetString(1).ToUpperInvariant();
                    if (type != "TABLE" && type != "VIEW")
                        continue;
                    tables.Rows.Add(null, null, name, name.StartsWith("sqlite_") ? "SYSTEM TABLE" : type);
                }
            }
            tables.AcceptChanges();
            return tables;
        }
    }

    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = Guid.NewGuid();
    }

    public class OleDbCommand : SqliteCommand
    {
        public OleDbCommand()
        {
        }

        public OleDbCommand(string commandText, OleDbConnection connection)
            : base(commandText, connection)
        {
        }

        public new OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(base.ExecuteReader());
        }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(base.ExecuteReader(behavior));
        }
    }

    /// <summary>
    /// Fills a DataSet from SelectCommand; DbDataAdapter opens and closes the connection when it
    /// is not already open.
    /// </summary>
    public class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }
    }

    /// <summary>
    /// Reads the rows of a SQLite reader.
    /// </summary>
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public override int Depth => reader.Depth;
        public override int FieldCount => reader.FieldCount;
        public override bool HasRows => reader.HasRows;
        public override bool IsClosed => reader.IsClosed;
        public override int RecordsAffected => reader.RecordsAffected;
        public override object this[int ordinal] => reader[ordinal];
        public override object this[string name] => reader[name];
        public override bool GetBoolean(int ordinal) => reader.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => reader.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => reader.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => reader.GetDataTypeName(ordinal);
        public override DateTime GetDateTime(int ordinal) => reader.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => reader.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => reader.GetDouble(ordinal);
        public override IEnumerator GetEnumerator() => reader.GetEnumerator();
        public override Type GetFieldType(int ordinal) => reader.GetFieldType(ordinal);
        public override float GetFloat(int ordinal) => reader.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => reader.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => reader.GetInt16(ordinal);
        public override int GetInt32(int ordinal) => reader.GetInt32(ordinal);
        public override long GetInt64(int ordinal) => reader.GetInt64(ordinal);
        public override string GetName(int ordinal) => reader.GetName(ordinal);
        public override int GetOrdinal(string name) => reader.GetOrdinal(name);
        public override string GetString(int ordinal) => reader.GetString(ordinal);
        public override object GetValue(int ordinal) => reader.GetValue(ordinal);
        public override int GetValues(object[] values) => reader.GetValues(values);
        public override bool IsDBNull(int ordinal) => reader.IsDBNull(ordinal);
        public override bool NextResult() => reader.NextResult();
        public override bool Read() => reader.Read();
        public override void Close() => reader.Close();
    }
}
