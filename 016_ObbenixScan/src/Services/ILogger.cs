/*
 * Logging contract for info and exception entries, with readable Log text and Clear to reset it.
 */
namespace Obbenix.Scan.Services;

public interface ILogger
{
    string Log { get; }

    void Clear();

    void Info(string info);

    void ErrorException(string info, Exception ex);
}
