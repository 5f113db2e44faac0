/*
 * Bundles a license report with an optional exception, so an event can pass both to its handlers.
 */
using System;
namespace Torsavex.Licensing;
internal class LicenseReportEventArgs : EventArgs
{
    public LicenseReport Report { get; }
    public Exception? Error { get; }
    public LicenseReportEventArgs(LicenseReport report, Exception? error)
    {
        Report = report;
        Error = error;
    }
}
