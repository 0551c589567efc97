/*
 * A statement object that produces its SQL text through the generator it is given.
 */
using MISATOR.Core.SqlGenerator;

namespace MISATOR.Core.SqlEntity
{
    public interface ISqlEntity
    {
        string GetSQLStatement(ISQLGenerator generator);
    }

}
