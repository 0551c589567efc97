using System;
using System.Data;
using System.Data.OleDb;

namespace DorriNia.Providers
{
    /// <summary>
    /// Runs raw SQL text against an OLE DB connection and opens and closes the connection on each
    /// call.
    /// </summary>
    public class AccessProvider : BasicProvider
    {
        private string connectionstring = "";
        OleDbConnection conn = new OleDbConnection();
        OleDbDataAdapter dap = new OleDbDataAdapter();

        public string ConnectionString
        {
            get
            {
                return connectionstring;
            }
            set
            {
                connectionstring = value;
                // Closes the old connection before replacing it so it is not left open.
                if (conn.State == ConnectionState.Open) conn.Close();
                conn = new OleDbConnection(connectionstring);
            }
        }

        public AccessProvider(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public int ExecCommand(string command)
        {
            try
            {
                // Opening a connection that is already open throws, which the catch below
                // swallows.
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(command, conn);
                //ExecuteNonQuery() returns the number of records affected
                int result =cmd.ExecuteNonQuery();
                return result;
            }
            catch
            {

            }
            finally
            {
                conn.Close();
            }
            return 0;
        }

        /// <summary>
        /// Leaves the connection open, because the reader needs it. The caller must close the
        /// reader and the connection.
        /// </summary>
        public Object GetRowsReader(string select)
        {
            OleDbDataReader dr = null;
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(select, conn);
                // On failure dr stays null, so the caller receives null.
                dr = cmd.ExecuteReader();
            }
            catch
            {
            }
            finally
            {
            }
            return dr;
        }

        /// <summary>
        /// If Fill fails the DataSet has no tables, and Tables[0] then throws outside the try.
        /// </summary>
        public DataTable GetRows(string select)
        {
            DataSet ds = new DataSet("data");
            try
            {
                conn.Open();
                dap = new OleDbDataAdapter(select, conn);
                dap.Fill(ds);
            }
            catch
            {
               
            }
            finally
            {
                conn.Close();
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// Returns the whole DataSet, which may have no tables if the query failed.
        /// </summary>
        public DataSet GetRows(string select,string datatablename)
        {
            DataSet ds = new DataSet(datatablename);
            try
            {
                conn.Open();
                dap = new OleDbDataAdapter(select, conn);
                dap.Fill(ds);
            }
            catch
            {
               
            }
            finally
            {
                conn.Close();
            }
            return ds;
        }
    }
}
