/*
 * Builds OLE DB connection settings for an Access database and hands out connections, commands,
 * adapters and the Access SQL generator. The settings dictionary is joined into a connection
 * string, and a single cached OleDbConnection is shared by every command and adapter made here.
 * The constructor fills defaults through the getter, so no connection exists until GetConnection
 * creates one lazily.
 */
using System.Data;
using MISATOR.Core.SqlGenerator;
using MISATOR.Core.Interfaces ;
using System.Data.OleDb;
using System.Collections.Specialized;
namespace MISATOR.MSAccess
{
	public  class MSAccessConnectionInfo : IConnectionInfo
	{
		private ListDictionary		parameters	= new ListDictionary();

        private MSAccessSqlGenerator SqlGenerator = new MSAccessSqlGenerator ();

        private OleDbConnection connection = null;

		private string			connectionString = "";

       public MSAccessConnectionInfo()
		{
			Parameters["Data Source"]		= "";
			Parameters["Provider"]			= "Microsoft.Jet.OLEDB.4.0";
			Parameters["User Id"]			= "admin";
			Parameters["Password"]			= "";
			Parameters["Persist Security Info"]	= "false";
		}


		#region IConnectionInfo Members

		public System.Collections.Specialized.ListDictionary Parameters
		{
			get
			{
				return parameters;
			}
			set
			{
				parameters = value;
				// Replacing the whole dictionary rebuilds the string and connection at once;
				// editing entries in place does not, so a connection already cached keeps its old
				// string.
				connectionString = GetConnectionString();
				try
				{
                    connection = new OleDbConnection(connectionString);
				}
				catch
				{
					// GetConnection then builds it anew and shows the error.
					connection = null;
				}

			}
		}

         /// <summary>
        /// Sentencia para Conexion de a Acces
        /// </summary>
        /// <returns></returns>
		public string GetConnectionString()
		{
			string connstr = "";
			// Keys come out in insertion order; e.g. Provider mapped to "Microsoft.Jet.OLEDB.4.0"
			// adds "Provider=Microsoft.Jet.OLEDB.4.0;", and an empty value still emits "Data
			// Source=;".
			foreach(string key in parameters.Keys)
			{
				connstr = connstr + key + "=" + parameters[key] + ";";
			}

			return connstr;
		}

        /// <summary>
        /// Retorna un Acceso de Datos
        /// </summary>
        /// <returns></returns>
		public IDataAdapter	GetDataAdapter()
		{
			return new OleDbDataAdapter();
		}

        /// <summary>
        /// Retorna un Conexion para el Provedor Acces
        /// </summary>
        /// <returns></returns>
		public IDbConnection GetConnection()
		{
			// Created once and reused, so every caller shares the same connection object and its
			// open state.
			if ( connection == null )
			{
                connection = new OleDbConnection(GetConnectionString());
			}
			return connection;

		}

         public IDbCommand GetCommand()
		{
			return new OleDbCommand();
		}
		public IDbTransaction GetTransaction()
		{
            return null;
		}

        public ISQLGenerator GetSqlGenerator()
		{
			return SqlGenerator;
		}

		public IDataAdapter GetDataAdapter(string sqlStatement)
		{
            // Both overloads bind to the shared cached connection, not a new one.
            return new OleDbDataAdapter(sqlStatement, (System.Data.OleDb.OleDbConnection)this.GetConnection());
		}
        public IDbCommand GetCommand(string commandStatement)
		{
			return new OleDbCommand(commandStatement, (System.Data.OleDb.OleDbConnection)this.GetConnection());
		}

     		#endregion


      public DataTable GetCatalog()
		{
            try
            {


                System.Data.OleDb.OleDbConnection con = (System.Data.OleDb.OleDbConnection)this.GetConnection();
                con.Open();
                System.Data.DataTable schemaTable;
                schemaTable = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                // Remueve Campos innecesarios
                schemaTable.Columns.RemoveAt(0);
                // Indices shift after each removal: two RemoveAt(0) drop the first two columns,
                // then three RemoveAt(2) drop what were originally the fifth to seventh columns.
                schemaTable.Columns.RemoveAt(0);
                schemaTable.Columns.RemoveAt(2);
                schemaTable.Columns.RemoveAt(2);
                schemaTable.Columns.RemoveAt(2);
                // Borro Row de tablas de sistemas
                foreach (DataRow row in schemaTable.Rows)
                {
                    // Rows of any other type are only marked deleted here; AcceptChanges below
                    // removes them from the table.
                    if (((string)row["TABLE_TYPE"] == "TABLE") || ((string)row["TABLE_TYPE"] == "VIEW"))
                        continue;
                    row.Delete();
                }
                schemaTable.AcceptChanges();
                return schemaTable;

            }
            finally
            {
                // Closes the same cached connection opened above, even when the schema read fails.
                GetConnection().Close();
            }
            
        }
	}
}
