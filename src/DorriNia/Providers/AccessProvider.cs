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
                // A failure, such as opening a connection that is already open, reaches the
                // caller.
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(command, conn);
                //ExecuteNonQuery() returns the number of records affected
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Leaves the connection open, because the reader needs it. Closing the reader closes the
        /// connection.
        /// </summary>
        public Object GetRowsReader(string select)
        {
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(select, conn);
                // On failure the connection is closed and the error reaches the caller.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// If Fill fails its error reaches the caller.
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
            finally
            {
                conn.Close();
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// Returns the whole DataSet. If the query fails its error reaches the caller.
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
            finally
            {
                conn.Close();
            }
            return ds;
        }
    }
}
