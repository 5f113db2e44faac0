/*
 * Fetches the report jobs from a reporting provider resolved in a new dependency-injection scope
 * and streams the response into the configured backup file.
 */
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.Reporting.Contracts.Interfaces;
using Obbenix.Fa.Reporting.Contracts.Models;
using IxtaVik;

namespace RenvaVex;

public class BackupReportJobsAction : IAutomationAction
{
    public string ActionName => "Backup report jobs";

    public async Task Execute(AutomationManager manager, ISettings settings, JalraRex.TzNetClient TZ_CI, CancellationToken cancellationToken)
    {
        var currSettings = settings as BackupReportJobsSettings;

        // The scope is disposed only when Execute returns, after the copy has finished, so the
        // provider stays alive for the whole download.
        using var scope = manager.CreateScope();

        var reportProvider = scope.ServiceProvider.GetRequiredService<IReportingProvider>();

        var jobsResponse = await reportProvider.GetReportJobsAsync(new GetReportJobsRequest(), cancellationToken);
        // FileMode.Create replaces any existing backup at that path.
        using var fs = new FileStream(currSettings.BackupFilePath, FileMode.Create, FileAccess.Write);
        await jobsResponse.Stream.CopyToAsync(fs);
    }
}
