/*
 * Creates a 50 by 50 System.Drawing Bitmap once per process, guarded by a double-checked lock on
 * the class's Type object so later calls return at once.
 */
#pragma warning disable
using System.Drawing;
using System.Threading;
using ZXing;
using ZXing.Common.ReedSolomon;
using ZXing.QrCode.Internal;

namespace DrabeRelCode.Extensions
{
    internal static class GraphicsInitializer
    {
        private static bool initialized;

        public static void EnsureInitialized()
        {
            if (initialized)
            {
                return;
            }

            var obj = typeof(GraphicsInitializer);
            var lockTaken = false;
            try
            {
                Monitor.Enter(obj, ref lockTaken);
                if (initialized)
                {
                    return;
                }

                Initialize();
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(obj);
                }
            }
        }

        private static void Initialize()
        {
            using (var bitmap = new Bitmap(50, 50))
            {
                // Set only after the Bitmap constructor succeeds, so a throwing constructor leaves
                // the flag false and the next call tries again.
                initialized = true;
            }
        }
    }
}
