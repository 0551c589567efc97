/*
 * Runs entities against the database described by an IConnectionInfo. The SQL generator comes from
 * that connection info and is taken once, in the constructor. Each read or command opens the
 * connection from GetConnection, builds SQL from the entity and closes the connection in a finally
 * block, so an error reaches the caller only after the close. GetTables turns each catalog row
 * into a SqlTable by its TABLE_NAME column.
 */
using MISATOR.Core.SqlGenerator;
using System.Data;
using MISATOR.Core.Collections;
using MISATOR.Core.Interfaces;

namespace MISATOR.Core.SqlEntity
{
    public class DatabaseManager : IDatabaseManager
    {
        private ISQLGenerator SqlGenerator;
        private IConnectionInfo connectionInfo;

        /// <summary>
        /// Setting a new ConnectionInfo leaves SqlGenerator as the one taken from the constructor's
        /// connection info.
        /// </summary>
        public IConnectionInfo ConnectionInfo { get => connectionInfo; set => connectionInfo = value; }

        private DataSet dataSet = new DataSet();

        public DatabaseManager(IConnectionInfo _connectionInfo)
        {
            connectionInfo = _connectionInfo;
            this.SqlGenerator = connectionInfo.GetSqlGenerator();
        }

        public DataTable ReadDataTable(SelectEntity selectEntity)
        {
            try
            {
                dataSet = new DataSet();
                // Open and Close each call GetConnection again, so they act on the same connection
                // only if the connection info returns the same object every time.
                connectionInfo.GetConnection().Open();
                connectionInfo.GetDataAdapter(this.SqlGenerator.GetSelect(selectEntity)).Fill(dataSet);
                // Only the first table of the filled DataSet is returned; dataSet is replaced on
                // every call.
                return dataSet.Tables[0];
            }
            finally
            {
                connectionInfo.GetConnection().Close();
            }
        }

        public TableCollection GetTables()
        {
            TableCollection tables = new TableCollection();
            foreach (DataRow row in GetCatalog().Rows)
                tables.Add(new SqlTable((string)row["TABLE_NAME"]));
            return tables;
        }

        public DataTable GetCatalog()
        {
            return connectionInfo.GetCatalog();
        }

        public int ExecuteCommand(ISqlEntity commandEntity)
        {
            try
            {
                connectionInfo.GetConnection().Open();
                return connectionInfo.GetCommand(commandEntity.GetSQLStatement(this.SqlGenerator)).ExecuteNonQuery();
            }
            finally
            {
                connectionInfo.GetConnection().Close();
            }
        }
    }
}
