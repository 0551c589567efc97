/*
 * Declares a numbered list of database kinds and the contract every provider meets: a settable
 * connection string, a command run that returns a count, and row reads as a DataTable or as a
 * named DataSet.
 */
using System.Data;


namespace DorriNia
{
    public enum DatabaseTypes : int
    {
        MSAccess = 0,
        Postgres = 1,
        SQLServer = 2,
        Oracle = 3,
        SQLexpress = 4,
        MYSQL = 5,
        DB2 = 6,
        Interbase = 7,
        Paradox = 8,
        Firebird = 9
        
    }

    public interface BasicProvider
    {
        string ConnectionString { set; get; }
        int ExecCommand(string command);
        DataTable GetRows(string select);
        DataSet GetRows(string select, string datatablename);
    }
}
