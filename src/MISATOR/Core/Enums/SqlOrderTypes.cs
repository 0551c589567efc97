/*
 * Sort direction for an order entry; with none, no direction keyword is written.
 */
namespace MISATOR.Core.Enums
{
    public enum SqlOrderTypes
    {
        none,
        asc,
        desc
    }
}
