namespace Fusion.Inscribe.ArchiveBuilder.Common;

/// <summary>
/// Holds application names and the keys read from appSettings.config. Changing a key string means
/// entries written under the old key are no longer found.
/// </summary>
public sealed class Constants
{
    public Constants (){}
    
    // Application struct
    public static string cCompanyName = "Elvotor Computing Ltd";
    public static string cApplicationName = "Fusion Inscribe";

    // Key for app config file name
    public static string cAppConfigFileName = "appSettings.config";

    //Key to check connection string from appsetting.config
    public static string cInscribeDBConnectionString = "InscribeDBConnectionString";

    //Key to check Inscribe database name from appsetting.config
    public static string cInscribeDBName = "InscribeDBName";

    //Key to check V1 executable root from appsetting.config
    public static string cV1ExeRoot = "V1ExeRoot";

    //Key to check V1 executable arguments from appsetting.config
    public static string cV1ExeArgs = "V1ExeArgs";

    //Key to check V1 database schema from appsetting.config
    public static string cV1DBSchema = "V1DBSchema";

    //Key to check debug log switch from appsetting.config
    public static string cDebugLog_Enabled = "DEBUGLOG_ENABLED";

    //Key to check log directory from appsetting.config
    public static string cLog_Dir = "LOG_DIR";
}
