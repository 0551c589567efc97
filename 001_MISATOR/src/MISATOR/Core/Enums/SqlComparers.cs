namespace MISATOR.Core.Enums
{
    /// <summary>
    /// IsNull has no mapping in SqlCondition.MapComparer.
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
