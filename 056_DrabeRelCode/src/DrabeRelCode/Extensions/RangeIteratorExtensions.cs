/*
 * Builds a RangeRectangle by collecting optional side settings on one private RangeIterator
 * through chained calls, then wrapping the iterator's Build result in a RangeArea. Each setter
 * skips a null argument, so that side keeps whatever the iterator already holds, and returns this
 * instance so the calls chain.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class RangeIteratorExtensions
    {
        public RangeIteratorExtensions RightSideIncludeBoundsIfReached(RangeBound bound)
        {
            if (bound != null)
            {
                this.iterator.SetRight(bound);
            }
            return this;
        }

        public RangeIteratorExtensions BottomSideIncludeBoundsIfReached(RangeEdge edge)
        {
            if (edge != null)
            {
                this.iterator.SetBottom(edge);
            }
            return this;
        }

        public RangeIteratorExtensions LeftSideExcludeBoundsIfReached(Org.BouncyCastle.Math.BigInteger index)
        {
            if (index != null)
            {
                // Unlike the other setters, this one wraps its argument in a RangeIndex rather
                // than passing it through.
                this.iterator.SetLeft(new RangeIndex(index));
            }
            return this;
        }

        public RangeIteratorExtensions TopSideExcludeBoundsIfReached(RangeEdge edge)
        {
            if (edge != null)
            {
                this.iterator.SetTop(edge);
            }
            return this;
        }

        public RangeRectangle CreateModifiedRectangle()
        {
            return new RangeRectangle(new RangeArea(this.iterator.Build()));
        }

        /// <summary>
        /// Every call on an instance shares this one iterator, so settings from earlier calls build
        /// on each other.
        /// </summary>
        private readonly RangeIterator iterator = new RangeIterator();
    }
}
