/*
 * Abstract base for reader extensions, whose subclasses supply Initialize and Process and set the
 * protected isEnabled flag, which starts false and is read through IsEnabled.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Numerics;
using DrabeRelCode;
using static DrabeRelCode.BarcodeReader;

namespace DrabeRelCode.Extensions
{
    internal abstract class ReaderExtensionBase
    {
        protected bool isEnabled = false;
        public abstract void Initialize();
        /// <summary>
        /// Both counts are passed by ref, so an implementation can change them in the caller.
        /// </summary>
        public abstract void Process(
            wcrixi[] items,
            ref int itemCount,
            int itemCapacity,
            byte[][] buffers,
            ref int bufferCount,
            int bufferCapacity
            );

        public bool IsEnabled()
        {
            return isEnabled;
        }
    }
}
