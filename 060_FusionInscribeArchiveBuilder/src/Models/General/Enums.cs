/*
 * Defines enums for ribbon panels, toast kinds, SQL and MongoDB connection states, and index field
 * kinds.
 */
namespace Fusion.Inscribe.ArchiveBuilder.Models.General;

public enum RibbonPanels
{
    Migration,
    BlobManager,
    Settings,
}

public enum ToastType 
{
    Info,
    Success,
    Error,
    Warning,
    Loading,
}

public enum SqlDbStatus
{
    /// <summary>
    /// Being first, NotConnected is zero, the default value of an unset status.
    /// </summary>
    NotConnected,
    Connected,
    NotConfigured
}

public enum MongoDbStatus
{
    NotConnected,
    Connected,
    NotConfigured
}

public enum IndexFieldType
{
    Ascending,
    Descending,
    Text,
    Hashed 
}
