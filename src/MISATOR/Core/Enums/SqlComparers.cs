namespace MISATOR.Core.Enums
{
    /// <summary>
    /// SqlCondition.MapComparer maps each comparer to its dialect token.
    /// </summary>
    public enum SqlComparers
    {
        Equal,
        IsNull,
        MoreThan,
        LessThan,
        EqualMoreThan,
        EqualLessThan,
        NotEqual
    }
}
