/*
 * Abstract base for processors that move kysymy input into byte-array output between index bounds,
 * reporting completion through a flag.
 */
namespace DrabeRelCode.Extensions
{
    abstract class SegmentProcessor
    {
        /// <summary>
        /// Never assigned in this class, so subclasses must set it for IsFinished to report
        /// anything but false.
        /// </summary>
        protected bool isFinished;

        public abstract void Reset();

        public abstract void Process(kysymy[] input, ref int inputIndex, int inputEnd, byte[][] output, ref int outputIndex, int outputEnd);

        public bool IsFinished()
        {
            return isFinished;
        }
    }

}
