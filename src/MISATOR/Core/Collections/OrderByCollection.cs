/*
 * Collects ORDER BY entries, each wrapping the column name in a SQLinteger SqlParameter; the
 * one-argument Add leaves the direction as none, so no keyword is written.
 */
using System.Collections.Generic;
using MISATOR.Core.Types;
using MISATOR.Core.Enums;

namespace MISATOR.Core.Collections
{
    public class OrderByCollection : List<SqlOrderBy>
    {
        public void Add(string name, SqlOrderTypes type)
        {
            base.Add(new SqlOrderBy(new SqlParameter(name, SqlParameterType.SQLinteger), type));
        }

        public void Add(string name)
        {
            base.Add(new SqlOrderBy(new SqlParameter(name, SqlParameterType.SQLinteger)));
        }
    }
}
