/*
 * Static, process-wide values read by the host loop, service registration and pipe listener.
 */
namespace Obbenix.BaseProxy.Hosting
{
    public static class AppSettings
    {
        public static string Id { get; set; }
        public static int? PID { get; set; }
        public static ushort? Port { get; set; }
    }
}
