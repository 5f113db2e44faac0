/*
 * Calls UseFiscalYearOf on the client for a non-null date and checks the result with
 * ThrowExceptionIfError; a null date does nothing.
 */
using JalraRex;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting.Services;

internal static class PreviewFiscalYear
{
    public static void ScopeToFiscalYearOf(this TzNetClient netClient, DateOnly? date)
    {
        if (date is { } d)
            netClient.UseFiscalYearOf(d).ThrowExceptionIfError();
    }
}
