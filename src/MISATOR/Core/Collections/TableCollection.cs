/*
 * A plain list of SqlTable objects, filled by DatabaseManager.GetTables.
 */
using System.Collections.Generic;
using MISATOR.Core.SqlGenerator;

namespace MISATOR.Core.Collections
{
    public class TableCollection : List<SqlTable>
    {
        public TableCollection()
        {
        }
    }
}
