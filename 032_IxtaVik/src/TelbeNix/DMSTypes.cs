/*
 * DMS storage kinds valued 0 to 5, and DMS provider types with alias names.
 */
namespace TelbeNix
{
    public enum DMSStorageType
    {
        None        = 0,
        Transaction = 1, //file storage for dms transactions
        Receivables = 2, //file storage for reminders
        Payables    = 3, 
        Report      = 4,
		Client      = 5
    }

    /// <summary>
    /// Up to Therefore the values are distinct powers of two; ExpertDMS, ObbenixArchive and
    /// STANDALONE use 130 to 132, and _NONE, Directory, Docuware and Elo alias earlier members.
    /// </summary>
    public enum DMSType
    {
        None         = 0,
        Obbenix        = 1,
        SharePoint   = 2,
        DocuWare     = 4,
        Kendox       = 8,
        MFiles       = 16,
        ELO          = 32,
        Agorum       = 64,
        Therefore    = 128,
        _NONE = None,
        Directory = Obbenix,
        Docuware = DocuWare,
        Elo = ELO,
        ExpertDMS = 130,
        ObbenixArchive = 131,
        STANDALONE = 132,
    }
}
