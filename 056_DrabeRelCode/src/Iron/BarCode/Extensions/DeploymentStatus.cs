/*
 * Holds one process-wide IsEnabled flag, false until set; the private Initialize sets it to true,
 * and internal code can also set it directly.
 */
#nullable enable
namespace Iron.BarCode.Extensions;
internal class DeploymentStatus
{
    private static bool isEnabled;
    public static bool IsEnabled
    {
        get
        {
            return isEnabled;
        }
        internal set
        {
            isEnabled = value;
        }
    }
    private static void Initialize()
    {
        IsEnabled = true;
    }
}
