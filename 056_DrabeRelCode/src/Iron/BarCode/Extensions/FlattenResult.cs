/*
 * Outcome values that FlattenPages returns in a list: failed, succeeded or nothing to do.
 */
namespace Iron.BarCode.Extensions
{
    internal enum FlattenResult : int
    {
        Failed = 0,
        Succeeded = 1,
        NothingToDo = 2,
    }
}
