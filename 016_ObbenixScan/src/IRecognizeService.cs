/*
 * Contract that recognizes one named file into a scan result; the cancellation token is optional.
 */
using Obbenix.Scan.DTO;

namespace Obbenix.Scan;

public interface IRecognizeService
{
    Task<ScanResult> Recognize(string fileName, CancellationToken cancellationToken = default);
}
