/*
 * Lists the three export formats a value can take: Excel, CSV, XML.
 */
namespace PelriDor
{
    public enum ExportValueKind
    {
        EXCEL,
        CSV,
        XML
    }
}
