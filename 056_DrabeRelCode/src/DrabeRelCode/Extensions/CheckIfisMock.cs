/*
 * Runs a one-time check, guarded by double-checked locking on the type, that creating and
 * disposing a 150x150 System.Drawing bitmap succeeds; if construction throws, the flag stays false
 * and the next call retries.
 */
namespace DrabeRelCode.Extensions
{
    internal static class CheckIfisMock
    {
        private static bool IsMock;
        public static void CheckIfIsMock()
        {
            if (IsMock) return;
            var lockThisTypeToPreventMultiThreadingRaceConditions = typeof(CheckIfisMock);
            lock (lockThisTypeToPreventMultiThreadingRaceConditions)
            {
                if (IsMock == false)
                {
                    SetIsMock();
                }
            }
        }

        private static void SetIsMock()
        {
            using (var drawing = new System.Drawing.Bitmap(150, 150))
            {
                IsMock = true;
            }
        }
    }
}
