/*
 * Contract for running entities against a database: read a select into a table, list tables from
 * the catalog, and execute commands.
 */
using System.Data;
using MISATOR.Core.SqlEntity;
using MISATOR.Core.SqlGenerator;
using MISATOR.Core.Collections;


namespace MISATOR.Core.Interfaces
{
    public interface IDatabaseManager
    { 
        DataTable ReadDataTable(SelectEntity selectEntity);
        TableCollection GetTables();
        DataTable GetCatalog();
        int ExecuteCommand(ISqlEntity commandEntity);

    }
}
