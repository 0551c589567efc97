/*
 * Contract for a connection source. It hands out a connection, commands, data adapters, a
 * transaction, the SQL generator for its dialect, a catalog table and a parameter dictionary.
 */
using System.Collections.Specialized;
using System.Data;
using MISATOR.Core.SqlGenerator;


namespace MISATOR.Core.Interfaces
{
    public interface IConnectionInfo
    {
        ListDictionary Parameters { get; set; }
        IDataAdapter GetDataAdapter();
        IDbConnection GetConnection();
        IDbCommand GetCommand(string commandStatement);

        IDbTransaction GetTransaction();

        ISQLGenerator GetSqlGenerator();

        IDataAdapter GetDataAdapter(string sqlStatement);

        DataTable GetCatalog();
    }
}
