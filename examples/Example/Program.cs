/*
 * Runs the entity workflow once against the database file given as the first argument. It creates
 * the People table when absent, inserts Ann and Bob at 30, raises Ann to 31 and deletes Bob, then
 * prints the rows with Age above 30 by name, followed by each table name.
 */
using System;
using System.Data;
using DorriNia.Providers;
using MISATOR.Core.Enums;
using MISATOR.Core.SqlEntity;
using MISATOR.Core.SqlGenerator;
using MISATOR.Core.Types;
using MISATOR.MSAccess;

namespace Example
{
    /// <summary>
    /// Opens the database file named on the command line, writes and changes rows through the
    /// entities, then prints the table and the names of the tables.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            MSAccessConnectionInfo info = new MSAccessConnectionInfo();
            // With no argument, args[0] throws IndexOutOfRangeException before anything is opened.
            info.Parameters["Data Source"] = args[0];
            DatabaseManager manager = new DatabaseManager(info);
            // IF NOT EXISTS lets a later run reuse the table, so rows pile up across runs on one
            // file.
            new AccessProvider(info.GetConnectionString()).ExecCommand("CREATE TABLE IF NOT EXISTS People (Name TEXT, Age INTEGER)");

            foreach (string name in new[] { "Ann", "Bob" })
            {
                InsertEntity insert = new InsertEntity("People");
                insert.Fields.Add("Name", SqlParameterType.SQLstring, name);
                insert.Fields.Add("Age", SqlParameterType.SQLinteger, "30");
                manager.ExecuteCommand(insert);
            }

            UpdateEntity update = new UpdateEntity("People");
            update.Fields.Add("Age", SqlParameterType.SQLinteger, "31");
            update.WhereClauses.AddFilter("Name", "Ann", SqlComparers.Equal);
            manager.ExecuteCommand(update);

            DeleteEntity delete = new DeleteEntity("People");
            delete.WhereClauses.AddFilter("Name", "Bob", SqlComparers.Equal);
            manager.ExecuteCommand(delete);

            SelectEntity select = new SelectEntity("People");
            // After the update and delete, every Ann row holds 31 and no Bob row is left, so Age >
            // 30 prints "Ann 31" once for each run made on this file.
            select.WhereClauses.AddFilter("Age", 30, SqlComparers.MoreThan);
            select.OrderBy.Add("Name", SqlOrderTypes.asc);
            foreach (DataRow row in manager.ReadDataTable(select).Rows)
                Console.WriteLine(row["Name"] + " " + row["Age"]);

            foreach (SqlTable table in manager.GetTables())
                Console.WriteLine("Table: " + table.Name);
        }
    }
}
