/*
 * Holds the table, the field list with values, and the WHERE conditions of an UPDATE, and hands
 * itself to a generator's GetUpdate for the SQL text. DatabaseManager.ExecuteCommand calls
 * GetSQLStatement through ISqlEntity.
 */
using System;
using MISATOR.Core.SqlGenerator;
using MISATOR.Core.Collections;

namespace MISATOR.Core.SqlEntity
{
    public class UpdateEntity : ISqlEntity
    {
        private SqlTable table;
        private ParameterCollection _fields = new ParameterCollection();
        /// <summary>
        /// Both lists start empty. Constructors that take collections keep the caller's lists by
        /// reference.
        /// </summary>
        private ConditionCollection whereClauses = new ConditionCollection();

        /// <summary>
        /// Without a table argument, table stays null until Table is set.
        /// </summary>
        public UpdateEntity()
        {

        }

        public UpdateEntity(string tableName)
        {
            table = new SqlTable(tableName);
        }

        public UpdateEntity(ParameterCollection fields, SqlTable _table, ConditionCollection cond)
        {
            table = _table;
            _fields = fields;
            whereClauses = cond;
        }

        public UpdateEntity(ISQLGenerator Generator)
        {

        }

        public UpdateEntity(ISQLGenerator Generator,string tableName)
        {
            table = new SqlTable(tableName);
        }

        public UpdateEntity(ISQLGenerator Generator,ParameterCollection fields, SqlTable _table, ConditionCollection cond)
        {
            table = _table;
            _fields = fields;
            whereClauses = cond;
        }

        public ParameterCollection Fields { get => _fields; set => _fields = value; }
        public ConditionCollection WhereClauses { get => whereClauses; set => whereClauses = value; }
        public SqlTable Table { get => table; set => table = value; }

        /// <summary>
        /// Builds the UPDATE with the generator handed in.
        /// </summary>
        public string GetSQLStatement(ISQLGenerator generator)
        {
            return generator.GetUpdate(this);
        }
    }
}
