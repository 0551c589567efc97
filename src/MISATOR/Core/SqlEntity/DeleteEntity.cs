/*
 * Holds the table and the WHERE conditions of a DELETE and asks a generator for the SQL text. The
 * generator used is the one passed to GetSQLStatement.
 */
using System;
using MISATOR.Core.Types;
using MISATOR.Core.SqlGenerator;
using MISATOR.Core.Collections;

namespace MISATOR.Core.SqlEntity
{
    public class DeleteEntity : ISqlEntity
    {
        private SqlTable table;
        /// <summary>
        /// Starts as an empty list. The constructors that take a ConditionCollection keep the
        /// caller's list itself, so any later change through either reference shows in both.
        /// </summary>
        private ConditionCollection whereClauses = new ConditionCollection();

        /// <summary>
        /// Without a table argument, table stays null until Table is set.
        /// </summary>
        public DeleteEntity()
        {
        }

        public DeleteEntity(string tableName)
        {
            table = new SqlTable(tableName);
        }

        public DeleteEntity(SqlTable _table, ConditionCollection cond)
        {
            table = _table;
            whereClauses = cond;
        }

        public DeleteEntity(ISQLGenerator Generator)
        {

        }

        public DeleteEntity(ISQLGenerator Generator,string tableName)
        {
            table = new SqlTable(tableName);
        }

        public DeleteEntity(ISQLGenerator Generator, SqlTable _table, ConditionCollection cond)
        {
            table = _table;
            whereClauses = cond;
        }

        public ConditionCollection WhereClauses { get => whereClauses; set => whereClauses = value; }
        public SqlTable Table { get => table; set => table = value; }

        /// <summary>
        /// Builds the DELETE with the generator handed in.
        /// </summary>
        public string GetSQLStatement(ISQLGenerator generator)
        {
            return generator.GetDelete(this);
        }
    }
}
