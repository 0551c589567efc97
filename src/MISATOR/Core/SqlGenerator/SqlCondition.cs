/*
 * One comparison in a WHERE clause: a field, a comparer and an optional value, rendered with a
 * dialect's ISqlConstants. GetClause writes the delimited field name, then the comparer's token
 * from MapComparer, then the value as SqlParameter.GetValue formats it, if a value is present. Any
 * closing delimiter inside the field name is doubled. ConditionCollection builds these conditions,
 * and ORSequence joins several of them with OR.
 */
using System;
using System.Collections.Generic;
using MISATOR.Core.Types;
using MISATOR.Core.Enums;
using MISATOR.Core.Interfaces;

namespace MISATOR.Core.SqlGenerator
{
    public class SqlCondition : IClause
    {
        private SqlParameter field;
        private SqlParameter fieldValue;
        /// <summary>
        /// Equal is the default when the parameterless constructor is used.
        /// </summary>
        private SqlComparers comparer = SqlComparers.Equal;

        public SqlCondition()
        {
        }

        public SqlCondition(SqlParameter _field, SqlParameter _fieldValue, SqlComparers _comparer)
        {
            field = _field;
            fieldValue = _fieldValue;
            comparer = _comparer;
        }

        public SqlParameter FieldName
        {
            get
            {
                return field;
            }
            set
            {
                field = value;
            }
        }

        public SqlParameter Value
        {
            get
            {
                return fieldValue;
            }
            set
            {
                fieldValue = value;
            }
        }

        public SqlComparers Comparer
        {
            get
            {
                return comparer;
            }
            set
            {
                comparer = value;
            }
        }

        /// <summary>
        /// Comparers with no case here map to an empty string, so no operator is written.
        /// </summary>
        public static string MapComparer(SqlComparers sqlComparers,ISqlConstants constants)
        {
            switch(sqlComparers)
            {
                case SqlComparers.Equal:
                    return constants.Equal;
                case SqlComparers.EqualMoreThan:
                    return constants.GreaterEqualThen;
                case SqlComparers.MoreThan:
                    return constants.GreaterThen;
                case SqlComparers.EqualLessThan:
                    return constants.LessEqualThen;
                case SqlComparers.LessThan:
                    return constants.LessThen;
                case SqlComparers.NotEqual:
                    return constants.NotEqual;
                case SqlComparers.IsNull:
                    return constants.IsNull;
                default:
                    return "";

            }
        }
        
        /// <summary>
        /// FieldName must be set, since its ParameterName is read. Example: with delimiters [ and
        /// ], an Equal token of =, field Name and the SQLstring value O'Brien, the result is
        /// [Name]='O''Brien'. Any spacing comes only from the tokens the constants supply.
        /// </summary>
        public string GetClause(ISqlConstants Const)
        {
            string Clause = "";
            Clause += Const.LeftFieldDelimiter + QuoteFieldName(FieldName.ParameterName, Const) + Const.RightFieldDelimiter + MapComparer(Comparer,Const);
            // No value, or a null or empty one, writes nothing after the operator, as AddFilter
            // does for a null value.
            if(Value != null && !String.IsNullOrEmpty(Value.ParameterValue))
                //there is a value for the condition to be compared
                Clause += Value.GetValue(Const);
            return Clause;
        }

        /// <summary>
        /// Doubling the closing delimiter keeps a name from ending its quoting early: with ], the
        /// name a]b becomes a]]b. The opening delimiter is left untouched.
        /// </summary>
        private static string QuoteFieldName(string name, ISqlConstants Const)
        {
            string delimiter = Const.RightFieldDelimiter;
            // A null or empty name is returned unchanged, and so is any name when the dialect has
            // no right delimiter.
            if (String.IsNullOrEmpty(name) || String.IsNullOrEmpty(delimiter))
                return name;
            return name.Replace(delimiter, delimiter + delimiter);
        }
    }
}
