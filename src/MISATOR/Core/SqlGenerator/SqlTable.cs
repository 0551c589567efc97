/*
 * A table reference holding only a name, which starts as an empty string and stays so with the
 * parameterless constructor.
 */
using System;

namespace MISATOR.Core.SqlGenerator
{
    public class SqlTable
    {
        private string name = "";

        public SqlTable()
        {
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public SqlTable(String Name)
        {
            name = Name;
        }
    }
}
