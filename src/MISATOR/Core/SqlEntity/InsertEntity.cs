/*
 * Holds the target table and the field list of an INSERT and hands itself to a generator to get
 * the SQL text. The generator used is the one passed to GetSQLStatement.
 */
using System;
using MISATOR.Core.SqlGenerator;
using MISATOR.Core.Collections;

namespace MISATOR.Core.SqlEntity
{
    public class InsertEntity : ISqlEntity
    {
        private SqlTable table;
        /// <summary>
        /// Starts empty. The constructors given a ParameterCollection keep the caller's list
        /// itself, not a copy.
        /// </summary>
        private ParameterCollection _fields = new ParameterCollection();

        /// <summary>
        /// The parameterless constructor leaves table null until Table is set.
        /// </summary>
        public InsertEntity()
        {

        }

        public InsertEntity(string tableName)
        {
            table = new SqlTable(tableName);
        }

        public InsertEntity(ParameterCollection fields, SqlTable _table)
        {
            table = _table;
            _fields = fields;
        }

        public InsertEntity(ISQLGenerator Generator,string tableName)
        {
            table = new SqlTable(tableName);
        }

        public InsertEntity(ISQLGenerator Generator,ParameterCollection fields, SqlTable _table)
        {
            table = _table;
            _fields = fields;
        }



        public ParameterCollection Fields { get => _fields; set => _fields = value; }
        public SqlTable Table { get => table; set => table = value; }

        /// <summary>
        /// Builds the INSERT with the generator handed in.
        /// </summary>
        public string GetSQLStatement(ISQLGenerator generator)
        {
            return generator.GetInsert(this);
        }
    }
}
