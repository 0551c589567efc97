/*
 * A named value plus a type that decides how the value is written into SQL text. GetValue quotes
 * strings and dates and doubles any single quote inside them. Numbers and true or false are
 * written bare, text that fails to parse as a number is quoted, and field references pass through
 * unchanged. ConditionCollection chooses the type from the runtime value, and SqlCondition calls
 * GetValue after the operator.
 */
using System;
using System.Globalization;

namespace MISATOR.Core.Types
{
    public enum SqlParameterType
    {
        SQLstring,
        SQLinteger,
        SQLboolean,
        SQLDate,
        SQLFieldComparation
    }

    public class SqlParameter
    {
        private string parameterName;
        private SqlParameterType parameterType;
        private string parameterValue;

        public SqlParameter()
        {
        }

        public string ParameterName
        {
            get
            {
                return parameterName;
            }
            set
            {
                parameterName = value;
            }
        }

        public string ParameterValue
        {
            get
            {
                return parameterValue;
            }
            set
            {
                parameterValue = value;
            }
        }

        public SqlParameterType ParameterType
        {
            get
            {
                return parameterType;
            }
            set
            {
                parameterType = value;
            }
        }

        public SqlParameter(String name, SqlParameterType type)
        {
            parameterName = name;
            parameterType = type;
            parameterValue = null;
        }

        public SqlParameter(String name, SqlParameterType type, String value)
        {
            parameterName = name;
            parameterType = type;
            parameterValue = value;
        }

        public string GetValue(ISqlConstants constants)
        {

            switch (parameterType)
            {
                case SqlParameterType.SQLboolean:
                    bool flag;
                    // bool.TryParse accepts true or false in any letter case, and such text is
                    // written exactly as given. Example: "yes" fails here and is not a number, so
                    // it becomes 'yes'.
                    if (parameterValue != null && bool.TryParse(parameterValue, out flag))
                        return parameterValue;
                    return NumberOrQuoted(parameterValue);
                case SqlParameterType.SQLDate:
                    // A date is quoted in whatever text it holds; ConditionCollection.AddFilter
                    // writes dates in the invariant culture.
                    return "'" + EscapeQuotes(parameterValue) + "'";
                case SqlParameterType.SQLinteger:
                    return NumberOrQuoted(parameterValue);
                case SqlParameterType.SQLstring:
                    return "'" + EscapeQuotes(parameterValue) + "'";
                default:
                    // SQLFieldComparation values are returned unchanged, with no quotes or
                    // escaping.
                    return parameterValue;

            }
        }

        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// A null value comes back as null. Example: "12.5" and "1e3" parse in the invariant
        /// culture and stay bare. "12,5" stays bare only if the current culture uses a comma as its
        /// decimal mark. "abc" becomes 'abc'.
        /// </summary>
        private static string NumberOrQuoted(string value)
        {
            double number;
            if (value == null
                || double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                || double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                return value;
            return "'" + EscapeQuotes(value) + "'";
        }
    }
}
