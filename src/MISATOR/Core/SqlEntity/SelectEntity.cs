/*
 * Holds the field list, table, WHERE conditions and order entries of a SELECT, each starting
 * empty, and renders them through a generator's GetSelect. DatabaseManager.ReadDataTable passes an
 * entity like this to its generator and fills a table from the result.
 */
using System;
using MISATOR.Core.SqlGenerator;
using MISATOR.Core.Collections;

namespace MISATOR.Core.SqlEntity
{
    public class SelectEntity : ISqlEntity
    {
        private ParameterCollection _fields = new ParameterCollection();
        private ConditionCollection whereClauses = new ConditionCollection();
        /// <summary>
        /// Unlike the other entities, table starts as a SqlTable with an empty name rather than
        /// null.
        /// </summary>
        private SqlTable table = new SqlTable();
        /// <summary>
        /// The OrderBy property reads and writes this same field, so both always refer to one list.
        /// </summary>
        public OrderByCollection orderBy = new OrderByCollection();


        public SelectEntity()
        {
        }

        public SelectEntity(string tableName)
        {
            table = new SqlTable(tableName);
        }

        /// <summary>
        /// The passed collections are kept by reference, and orderBy keeps its empty default.
        /// </summary>
        public SelectEntity(ParameterCollection fields, SqlTable _table, ConditionCollection cond)
        {
            table = _table;
            _fields = fields;
            whereClauses = cond;
        }

        public SelectEntity(ISQLGenerator Generator)
        {

        }

        public SelectEntity(ISQLGenerator Generator,string tableName)
        {
            table = new SqlTable(tableName);
        }

        public SelectEntity(ISQLGenerator Generator,ParameterCollection fields, SqlTable _table, ConditionCollection cond)
        {
            table = _table;
            _fields = fields;
            whereClauses = cond;
        }
        public ParameterCollection Fields { get => _fields; set => _fields = value; }
        public ConditionCollection WhereClauses { get => whereClauses; set => whereClauses = value; }
        public SqlTable Table { get => table; set => table = value; }
        public OrderByCollection OrderBy { get => orderBy; set => orderBy = value; }

        /// <summary>
        /// Returns null and runs nothing.
        /// </summary>
        public object ExecCommand()
        {
            return null;
        }

        /// <summary>
        /// The public and the explicit interface versions both build the SELECT with the generator
        /// handed in.
        /// </summary>
        public string GetSQLStatement(ISQLGenerator generator)
        {
            return generator.GetSelect(this);
        }

        /// <summary>
        /// Calls made through ISqlEntity land here and give the same text as the public method.
        /// </summary>
        string ISqlEntity.GetSQLStatement(ISQLGenerator generator)
        {
            return generator.GetSelect(this);
        }
    }
}
