/*
 * Holds a process-wide static flag that any code can read but only code in this assembly can set.
 */
namespace Iron.BarCode.Extensions
{
    internal class RuntimeFlag
    {
        private static bool isSet;
        public static bool IsSet
        {
            get { return isSet; }
            internal set { isSet = value; }
        }

        private static void Set()
        {
            IsSet = true;
        }
    }
}
