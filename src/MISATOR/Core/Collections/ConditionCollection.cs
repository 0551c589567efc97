/*
 * A list of WHERE clauses, typed as IClause, with helpers that build SqlCondition objects from
 * plain inputs. AddFilter picks a SqlParameterType from the runtime type of the value, and that
 * type later decides how SqlParameter.GetValue quotes the value or leaves it bare. AddConstraint
 * compares two fields, and neither side is quoted as a string. Because the list holds IClause, an
 * ORSequence can sit beside plain conditions and render in the same place.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MISATOR.Core.Interfaces;
using MISATOR.Core.Types;
using MISATOR.Core.SqlGenerator;
using MISATOR.Core.Enums;

namespace MISATOR.Core.Collections
{
    public class ConditionCollection : List<IClause>
    {
        public void Add(SqlParameter Field, SqlParameter FieldValue,SqlComparers Comparer)
        {
            base.Add(new MISATOR.Core.SqlGenerator.SqlCondition(Field, FieldValue, Comparer));
        }

        /// <summary>
        /// The field side is built as SQLstring with no value, because SqlCondition.GetClause reads
        /// only its ParameterName. Example: FieldValue 3.5 is a Double, so the type name "Double"
        /// is lowered to "double". It becomes SQLinteger and is written bare as 3.5.
        /// </summary>
        public void AddFilter(string FieldName, object FieldValue, SqlComparers Comparer)
        {
            SqlCondition condition = new SqlCondition();
            SqlParameterType type = SqlParameterType.SQLstring;
            condition.FieldName = new SqlParameter(FieldName, type);
            if (FieldValue != null)
            {
                // GetType().Name carries no namespace, so the split leaves a single part, and the
                // last part is taken either way.
                string[] typeNameParts = FieldValue.GetType().Name.Split('.');
                switch (typeNameParts[typeNameParts.Length - 1].ToLower())
                {
                    case "int32":
                    case "float":
                    case "double":
                    case "decimal":
                        type = SqlParameterType.SQLinteger;
                        break;
                    case "string":
                        type = SqlParameterType.SQLstring;
                        break;
                    case "datetime":
                        type = SqlParameterType.SQLDate;
                        break;
                    case "boolean":
                        type = SqlParameterType.SQLboolean;
                        break;
                    // Unknown types become SQLinteger, and the number check quotes them if they
                    // are not numeric.
                    default:
                        type = SqlParameterType.SQLinteger;
                        break;
                }
                // Written in the invariant culture, so numbers and dates read the same on every
                // machine.
                string value = Convert.ToString(FieldValue, CultureInfo.InvariantCulture);
                condition.Value = new SqlParameter(value, type, value);
            }
            else
            {
                // A null value becomes an empty SQLFieldComparation value, which GetClause skips,
                // so only the field and the operator are written.
                type = SqlParameterType.SQLFieldComparation;
                condition.Value = new SqlParameter("", type, "");
            }
            condition.Comparer = Comparer;
            base.Add(condition);
        }

        public void AddConstraint(string Field1, string Field2, SqlComparers Comparer)
        {
            SqlCondition condition = new SqlCondition();
            // Both sides are SQLFieldComparation, which GetValue returns unchanged. Field1 is
            // written between the field delimiters, while Field2 follows the operator with no
            // quotes or delimiters.
            condition.FieldName = new SqlParameter(Field1, SqlParameterType.SQLFieldComparation, Field1);
            condition.Value = new SqlParameter(Field2, SqlParameterType.SQLFieldComparation, Field2);
            condition.Comparer = Comparer;
            base.Add(condition);
        }
    }
}
