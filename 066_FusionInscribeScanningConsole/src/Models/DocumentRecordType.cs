/*
 * Tells a document header record apart from a page record.
 */
namespace Fusion.Inscribe.Scanning.Console.Models
{
    public enum DocumentRecordType
    {
        HEADER = 0,
        PAGE = 1
    }
}
