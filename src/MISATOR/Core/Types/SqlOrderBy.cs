/*
 * One ORDER BY entry: a field wrapped in a SqlParameter, plus a direction. GetOrderType turns the
 * direction into the dialect's Asc or Desc token, and turns none into an empty string so no
 * keyword follows the field.
 */
using MISATOR.Core.Enums;

namespace MISATOR.Core.Types
{
    public class SqlOrderBy
    {
        private SqlParameter field;
        /// <summary>
        /// none is the default, both for the parameterless constructor and for the one-argument
        /// constructor.
        /// </summary>
        private SqlOrderTypes orderType = SqlOrderTypes.none;

        public SqlOrderBy()
        {
        }

        public SqlOrderBy(SqlParameter _field)
        {
            field = _field;
            orderType = SqlOrderTypes.none;
        }

        public SqlOrderBy(SqlParameter _field,SqlOrderTypes _orderType)
        {
            field = _field;
            orderType = _orderType;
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

        public SqlOrderTypes OrderType
        {
            get
            {
                return orderType;
            }
            set
            {
                orderType = value;
            }
        }

        public string GetOrderType(ISqlConstants constants)
        {
            if(OrderType==SqlOrderTypes.asc)
                return constants.Asc;
            else if(OrderType==SqlOrderTypes.desc)
                return constants.Desc;
            else 
                return "";
        }

    }
}
