/*
 * Immutable response holding one Stream; record equality compares the stream by reference.
 */
using System.IO;

namespace Obbenix.Fa.Reporting.Contracts.Models
{
    public record GetReportJobsResponse(Stream Stream);
}
