/*
 * Anything that renders itself as a WHERE fragment from a dialect's constants.
 */
using MISATOR.Core.Types;

namespace MISATOR.Core.Interfaces
{
    public interface IClause
    {
        string GetClause(ISqlConstants constants);
    }

}
