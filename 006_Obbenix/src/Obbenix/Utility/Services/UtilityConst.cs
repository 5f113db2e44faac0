/*
 * Holds the names shared by the utility clients: the executable file name, the pipe name, the pipe
 * command strings, the success reply and the Windows service names.
 */
namespace Obbenix.Utility.Services;

public static class UtilityConst
{
    public const string UtilityExe = @"OBBENIX Utility.exe";

    public const string PipeName = @"\\.\pipe\ObbenixUtilityPipe";

    public const string TM_PING = "TM_PING";
    public const string TM_EXIT = "TM_EXIT";
    /// <summary>
    /// Each TM_ value is sent as a single line over the pipe by PipeUtilityClient.
    /// </summary>
    public const string TM_START_OBBENIX_SERVER = "TM_START_OBBENIX_SERVER";
    public const string TM_STOP_OBBENIX_SERVER = "TM_STOP_OBBENIX_SERVER";
    public const string TM_PAUSE_OBBENIX_SERVER = "TM_PAUSE_OBBENIX_SERVER";
    public const string TM_RESTART_OBBENIX_SERVER = "TM_RESTART_OBBENIX_SERVER";
    public const string TM_INIT_OBBENIX_SCAN = "TM_INIT_OBBENIX_SCAN";
    public const string TM_OBBENIX_INSTALL   = "TM_OBBENIX_INSTALL";
    public const string TM_OBBENIX_UNINSTALL = "TM_OBBENIX_UNINSTALL";

    /// <summary>
    /// Replies are compared to this exactly and case-sensitively; ProcessUtilityClient also returns
    /// it when the exit code is 1.
    /// </summary>
    public const string OK = "OK";

    public const string ServerServiceName = "OBBENIX Server";
    public const string ScanServiceName = "OBBENIX Scan";
}
