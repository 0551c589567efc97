using MISATOR.Core.Collections;
using MISATOR.Core.Interfaces;
using MISATOR.Core.Types;
using MISATOR.Core.SqlEntity;

namespace MISATOR.Core.SqlGenerator
{
	public class MSAccessSqlGenerator : ISQLGenerator
	{
       private AccessSqlConstants   accessConst = new AccessSqlConstants();

		public MSAccessSqlGenerator()
		{
        
		}
        
        #region ISQLGenerator Members

        /// <summary>
        /// Genera la sentencia SQL para devolver una resultset con los campos
        /// de la colecion o la sentencia "*" para que devuelva todos los campos
        /// </summary>
        /// <param name="Fields">Lista de los campos</param>
        /// <param name="Table">Nombre de la tabla</param>
        /// <param name="WhereCondiction">Condicion del where</param>
        /// <param name="orderBy">Campos por los cuales ordenar</param>
        /// <returns>SQL</returns>
		public string GetSelect(ParameterCollection Fields, SqlTable Table, ConditionCollection WhereCondiction,
              OrderByCollection orderBy)
		{
			string sqlStament = accessConst.Select;
			//Exploto colección de fileds
			sqlStament = sqlStament + ExplodeSqlParametersName(Fields);
			sqlStament = sqlStament + accessConst.From;
			//Exploto Nombre de la tabla
			sqlStament = sqlStament+ExplodeTableName(Table);
			//Exploto las condiciones del Where
			if (WhereCondiction!= null && WhereCondiction.Count > 0 )
			{
				sqlStament = sqlStament + accessConst.Where;
				sqlStament = sqlStament + ExplodeWhereConditions(WhereCondiction);
			}
            //Exploto campos de ordenamiento
            sqlStament = sqlStament + ExplodeSqlOrderBy(orderBy);
			return sqlStament;
		}      
		private string ExplodeWhereConditions(ConditionCollection WhereCondiction)
		{
			string SQLString = "";
			foreach(IClause whereCondiction in WhereCondiction )
			{
				SQLString = SQLString+whereCondiction.GetClause(accessConst);
				SQLString = SQLString+ accessConst.And;
			}
			SQLString = SQLString.Substring(0,SQLString.Length - accessConst.And.Length);
			return SQLString;
		}
		private string ExplodeTableName(SqlTable Table)
		{
			return   accessConst.LeftFieldDelimiter + Table.Name + accessConst.RightFieldDelimiter;
  
		}
		public string GetInsert(ParameterCollection Fields, SqlTable Table)
		{
			string sqlStament = accessConst.Insert;
			sqlStament = sqlStament+ExplodeTableName(Table);
			sqlStament = sqlStament+ accessConst.OpenBracket;
			sqlStament = sqlStament + ExplodeSqlParametersName(Fields);
			sqlStament = sqlStament + accessConst.CloseBracket;
			sqlStament = sqlStament+ accessConst.Values;
			sqlStament = sqlStament+ accessConst.OpenBracket;
			sqlStament = sqlStament + ExplodeSqlValues(Fields);
			sqlStament = sqlStament+ accessConst.CloseBracket;
			return sqlStament;
		}

		private string ExplodeSqlValues(ParameterCollection Fields)
		{
			string SQLString = "";
			foreach(SqlParameter Field in Fields )
			{
				SQLString = SQLString+ Field.GetValue(accessConst)+ accessConst.Concatenation;
			}
			SQLString = SQLString.Substring(0,SQLString.Length - accessConst.Concatenation.Length);
			return SQLString;
		}
		private string ExplodeSqlAssignmentValues(ParameterCollection Fields)
		{
			string SQLString = "";
			foreach(SqlParameter Field in Fields )
			{
				SQLString = SQLString
					+ accessConst.LeftFieldDelimiter + Field.ParameterName + accessConst.RightFieldDelimiter
					+ accessConst.Equal
					+ Field.GetValue(accessConst)
					+ accessConst.Concatenation;
			}
			SQLString = SQLString.Substring(0,SQLString.Length - accessConst.Concatenation.Length);
			return SQLString;
		}
		public string GetUpdate(ParameterCollection Fields, SqlTable Table,  ConditionCollection WhereCondiction)
		{
			string sqlStament = accessConst.Update;
		 
			sqlStament = sqlStament + ExplodeTableName(Table);
			sqlStament = sqlStament+ accessConst.Set;
			sqlStament = sqlStament + ExplodeSqlAssignmentValues(Fields);
		 
			//Exploto las condiciones del Where
			if (WhereCondiction!=null && WhereCondiction.Count > 0 )
			{
				sqlStament = sqlStament + accessConst.Where;
				sqlStament = sqlStament + ExplodeWhereConditions(WhereCondiction);
			}
			return sqlStament;
		}

		public string GetDelete(SqlTable Table,  ConditionCollection WhereCondiction)
		{
			string sqlStament = accessConst.Delete;
			sqlStament = sqlStament + accessConst.From;
			sqlStament = sqlStament+ExplodeTableName(Table);
			//Exploto las condiciones del Where
			if (WhereCondiction != null && WhereCondiction.Count > 0)
			{
				sqlStament = sqlStament + accessConst.Where;
				sqlStament = sqlStament + ExplodeWhereConditions(WhereCondiction);
			}
			return sqlStament;
		}

		#endregion

		public string ExplodeSqlParametersName (ParameterCollection Fields )
		{
			if (Fields == null || Fields.Count == 0)
			{
				return accessConst.All;
			}
			else
			{
				string SQLString = "";
				foreach(SqlParameter Field in Fields )
				{
					SQLString = SQLString+ accessConst.LeftFieldDelimiter +Field.ParameterName + accessConst.RightFieldDelimiter +accessConst.Concatenation;
				}
				SQLString = SQLString.Substring(0,SQLString.Length - accessConst.Concatenation.Length);
				return SQLString;
			}
		}

         
        public string ExplodeSqlOrderBy(OrderByCollection OrderBy)
        {
            if (OrderBy == null || OrderBy.Count == 0)
                return "";
 
            string SQLString = accessConst.Order;
            foreach (SqlOrderBy order in OrderBy)
            {

                SQLString = SQLString + accessConst.LeftFieldDelimiter + order.FieldName.ParameterName + accessConst.RightFieldDelimiter + order.GetOrderType(accessConst)+ accessConst.Concatenation;
            }
            SQLString = SQLString.Substring(0, SQLString.Length - accessConst.Concatenation.Length);
            return SQLString;
        }


        #region ISQLGenerator Members

        public ISqlConstants Costants
        {
            get { return accessConst;  }
        }
        #endregion

        #region ISQLGenerator Members   Experimentos

        public string GetSelect(SelectEntity selectEntity)
        {
            return GetSelect(selectEntity.Fields, selectEntity.Table, selectEntity.WhereClauses, selectEntity.OrderBy);
        }

        /// <summary>
        /// Sentencia de Update 
        /// </summary>
        /// <param name="updateEntity"></param>
        /// <returns></returns>
        public string GetUpdate(UpdateEntity updateEntity)
        {
            return GetUpdate(updateEntity.Fields, updateEntity.Table, updateEntity.WhereClauses);
        }
        /// <summary>
        /// Sentencia de insert 
        /// </summary>
        /// <param name="insertEntity"></param>
        /// <returns></returns>
        public string GetInsert(InsertEntity insertEntity)
        {
            return GetInsert(insertEntity.Fields, insertEntity.Table);
        }

        /// <summary>
        /// Sentencia de Delete 
        /// </summary>
        /// <param name="deleteEntity"></param>
        /// <returns></returns>
        public string GetDelete(DeleteEntity deleteEntity)
        {
            return GetDelete(deleteEntity.Table, deleteEntity.WhereClauses);
        }


        #endregion
    }
	public class AccessSqlConstants : ISqlConstants
	{
		/// <summary>
        /// OR Operator
        /// </summary>

        public  string OR { get { return  " OR "; } }
		/// <summary>
        /// Constante para la cláusula Asc.
        /// </summary>
        public  string Asc  { get { return   " ASC "; } }
		/// <summary>
        /// Constante para la cláusula Desc.
        /// </summary>
        public string Desc      {get{return " DESC ";} }
		/// <summary>
        /// Delimitador izquierdo para un tabla o un nombre de campo.
        /// </summary>
		public  string LeftFieldDelimiter {get { return " [";}}
		/// <summary>
        /// Delimitador derecho para un tabla o un nombre de campo.
        /// </summary>
		public  string RightFieldDelimiter  {get { return  "] ";}}
		/// <summary>
        /// Expresión para seleccionar todas las columnas.
        /// </summary>
		public  string All  { get { return   " * ";  }}
	 
		/// <summary>
        /// Constantes Operador de igualdad.
        /// </summary>
		public  string Equal                {  get { return " = ";}}
		/// <summary>
        /// Operador de No igualdad.
        /// </summary>
		public  string NotEqual   { get { return  " <> ";}}
		/// <summary>
        /// Operador IS NULL.
        /// </summary>
		public  string IsNull     { get { return  " IS NULL ";}}
		/// <summary>
        /// Operador de Desigualdad Expresiones con Mayor Que.
        /// </summary>
		public  string GreaterThen            { get { return   " > ";}}
		/// <summary>
        /// Operador de Desigualdad Expresiones con Menor Que.
        /// </summary>
		public  string LessThen           { get { return   " < ";}}
        public string Like                  { get { return  " like ";} }
		/// <summary>
        /// Operador de Desigualdad Expresiones con Menor Que o Igual
        /// </summary>
		public  string LessEqualThen             {get { return   " <= ";}}
		/// <summary>
        /// Operador de Desigualdad Expresiones con Mayor Que o Igual
        /// </summary>
		public  string GreaterEqualThen          { get { return   " >= ";}}
		/// <summary>
        /// Cláusula SQL identificadora de una instrucción Select.
        /// </summary>
		public  string Select                {get { return  " SELECT ";}}
		/// <summary>
        /// Cláusula SQL identificadora de una Clausula From.
        /// </summary>
		public  string From          { get { return  " FROM "; }}
		/// <summary>
        /// Delimitador para indicar que un campo es de tipo Caracter.
        /// </summary>
		public  string StringDelimitator  {get { return   "'";}}
		/// <summary>
        /// Clausula SQL identificadora de una clausula Where de una condición.
        /// </summary>
		public  string Where              {get { return " WHERE ";}}
		/// <summary>
        /// Constante para separar campos
        /// </summary>
		public  string Concatenation           {get { return   ",";}}
		/// <summary>
        /// Operador And de condicionales
        /// </summary>
		public  string And          {get { return   " AND ";}}

		/// <summary>
        /// Operador Insert
        /// </summary>
		public  string Insert       {get { return   " INSERT INTO ";}}
		/// <summary>
        /// Operador Delete
        /// </summary>
		public  string Delete       {get { return   " DELETE ";}}
		/// <summary>
        /// Operador Update
        /// </summary>
		public  string Update       {get { return   " UPDATE ";}}
		/// <summary>
        /// Abre Parentesis
        /// </summary>
		public  string OpenBracket  {get { return   " ( ";}}
		/// <summary>
        /// Cierra Parentesis
        /// </summary>
		public  string CloseBracket {get { return   " ) ";}}
		/// <summary>
        /// Values (Clausula)
        /// </summary>
		public  string Values       {get { return   " VALUES ";}} 
		/// <summary>
        /// Set (Clausula)
        /// </summary>
		public  string Set          {get { return   " SET ";}}        
          
		public  string Order         {get { return   " ORDER BY ";}} 
	}
}
