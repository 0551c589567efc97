/*
 * A list of SqlParameter field entries for selects, inserts and updates; the two-argument Add
 * leaves the value null.
 */
using System;
using System.Collections.Generic;
using MISATOR.Core.Types;

namespace MISATOR.Core.Collections
{
    public class ParameterCollection : List<SqlParameter>
    {
        public void Add(String Name, SqlParameterType type,String value)
        {
            base.Add(new SqlParameter(Name,type,value));
        }

        public void Add(String Name, SqlParameterType type)
        {
            base.Add(new SqlParameter(Name, type));
        }
    }
}
