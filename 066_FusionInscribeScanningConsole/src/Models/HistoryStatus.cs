/*
 * Status values for history entries, fixed as numbers zero to three.
 */
namespace Fusion.Inscribe.Scanning.Console.Models
{
    public enum HistoryStatus
    {
        PENDING = 0,
        UPLOADED = 1,
        ERRORED = 2,
        SPLIT = 3
    }
}
