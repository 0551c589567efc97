/*
 * Contract for a dialect's SQL writer. It exposes its ISqlConstants and builds SELECT, INSERT,
 * UPDATE and DELETE text, either from separate parts or from an entity that bundles the same
 * parts.
 */
using MISATOR.Core.Collections;
using MISATOR.Core.Types;
using MISATOR.Core.SqlEntity;

namespace MISATOR.Core.SqlGenerator
{
    public interface ISQLGenerator
    {
        ISqlConstants Costants { get; }
        string GetSelect(ParameterCollection Fields, SqlTable Table, ConditionCollection WhereCondiction, OrderByCollection orderBy);
        string GetInsert(ParameterCollection Fields, SqlTable Table);
        string GetUpdate(ParameterCollection Fields, SqlTable Table, ConditionCollection WhereCondiction);
        string GetDelete(SqlTable Table, ConditionCollection WhereCondiction);

        string GetSelect(SelectEntity selectEntity);
        string GetUpdate(UpdateEntity updateEntity);
        string GetDelete(DeleteEntity deleteEntity);
        string GetInsert(InsertEntity insertEntity);
    }
}
