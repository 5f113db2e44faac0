/*
 * A mutable value type holding a Start and an End index.
 */
namespace Iron.BarCode.Extensions
{
    internal struct IndexRange
    {
        public int Start;
        public int End;
    }
}
