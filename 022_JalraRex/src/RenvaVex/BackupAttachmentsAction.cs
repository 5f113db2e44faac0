/*
 * Saves every attachment held by the reporting service into one local backup file. Execute
 * resolves IReportingProvider from a new scope created by the manager, asks it for the attachments
 * as a single stream, and copies that stream to BackupFilePath.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Reporting.Contracts.Interfaces;
using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Fa.Reporting.Migration;
using JalraRex;

namespace RenvaVex
{
    public class BackupAttachmentsAction : IAutomationAction
    {
        public string ActionName => "Backup Attachments";

        public async Task Execute(AutomationManager manager, ISettings settings, TzNetClient TZ_CI, CancellationToken cancellationToken)
        {
            var currSettings = settings as BackupAttachmentsSettings;
            using var scope = manager.CreateScope();

            var reportingProvider = scope.ServiceProvider.GetRequiredService<IReportingProvider>();
            var response = await reportingProvider.GetAttachmentsAsync(new GetAttachmentsRequest(Guid.Empty, true), cancellationToken);

            // FileMode.Create replaces any earlier backup at the same path. The file stream is
            // disposed before the scope when the method returns, because using declarations are
            // disposed in reverse order.
            using var fs = new FileStream(currSettings.BackupFilePath, FileMode.Create, FileAccess.Write);
            await response.Stream.CopyToAsync(fs);
        }
    }
}
