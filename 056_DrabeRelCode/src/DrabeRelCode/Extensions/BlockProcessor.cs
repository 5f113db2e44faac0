/*
 * Abstract base for processors that turn shydae input into byte-array blocks until a subclass sets
 * isFinished.
 */
using System.Drawing.Imaging;

namespace DrabeRelCode.Extensions
{
    abstract class BlockProcessor
    {
        protected bool isFinished;

        public bool IsFinished()
        {
            return isFinished;
        }

        public abstract void Initialize();

        /// <summary>
        /// The ref indices let implementations advance the caller's read and write positions.
        /// </summary>
        public abstract void Process(shydae[] input, ref int inputIndex, int inputCount, byte[][] output, ref int outputIndex, int outputCount);
    }
}
