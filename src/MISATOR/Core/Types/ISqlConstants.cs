/*
 * The dialect's vocabulary: keywords, comparison tokens, field and string delimiters, and brackets
 * that generators and clauses join into SQL text. SqlCondition wraps names in LeftFieldDelimiter
 * and RightFieldDelimiter. ORSequence uses OpenBracket, CloseBracket and OR.
 */
namespace MISATOR.Core.Types
{
    public interface ISqlConstants
    {
        string Asc { get; }
        string Desc { get; }
        string OR { get; }
        string LeftFieldDelimiter { get; }
        string RightFieldDelimiter { get; }
        string All { get; }
        string OpenBracket { get; }
        string CloseBracket { get; }
        string Values { get; }
        string Equal { get; }
        string NotEqual { get; }
        string IsNull { get; }
        string GreaterThen { get; }
        string LessThen { get; }
        string Like { get; }
        string LessEqualThen { get; }
        string GreaterEqualThen { get; }
        string Select { get; }
        string From { get; }
        string StringDelimitator { get; }
        string Where { get; }
        string Concatenation { get; }
        string And { get; }
        string Insert { get; }
        string Delete { get; }
        string Update { get; }
        string Set { get; }
        string Order { get; }
    }
}
