/*
 * Abstract base for upsamplers: subclasses implement StartPass and Upsample and set the protected
 * flag, which NeedContextRows returns to callers.
 */
#region


#endregion

namespace DrabeRelCode.Extensions
{
    internal abstract class JpegUpsampler
    {
        #region Members

        /// <summary>
        /// Stays false unless a subclass assigns it.
        /// </summary>
        protected bool needContextRows;

        #endregion

        public abstract void StartPass();

        public abstract void Upsample(upnmvv[] inputBuffer, ref int inRowGroupCounter, int inRowGroupsAvailable,
            byte[][] outputBuffer, ref int outRowCounter, int outRowsAvailable);

        public bool NeedContextRows()
        {
            return needContextRows;
        }
    }
}
