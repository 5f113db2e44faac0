/*
 * Holds the outcome of one scan: the file path, the invoice (if any) and the log text, all set
 * only in the constructor.
 */
namespace Obbenix.Scan.DTO;

public class ScanResult
{
    public string FilePath { get; }
    public IInvoice Invoice { get; }
    public string Log { get; }
    /// <summary>
    /// A null invoice means recognition failed.
    /// </summary>
    public bool Recognized => Invoice != null;

    public ScanResult(string filePath, IInvoice invoice, string log)
    {
        FilePath = filePath;
        Invoice = invoice;
        Log = log;
    }
}
