/*
 * Contract for controlling the server and scan services and for install and uninstall; each method
 * returns success and reports failure text through msg.
 */
namespace Obbenix.Utility;

public interface IUtilityService
{
    bool StartObbenixService(out string msg);
    bool StopObbenixService(out string msg);
    bool PauseObbenixService(out string msg);
    bool RestartObbenixService(out string msg);
    bool InitObbenixScan(out string msg);    
    bool ObbenixInstall(out string msg);
    bool ObbenixUninstall(out string msg);
}
