/*
 * Declares a command record holding a tenant id and an opt-in flag.
 */
using System;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Migrations
{
    /// <summary>
    /// TenantId is passed to TenantCommandBase, and ForceEventIfNoUpdates is false unless set.
    /// </summary>
    public record MigrateTenantReportData(Guid TenantId, bool ForceEventIfNoUpdates = false) : TenantCommandBase(TenantId), IInitializationCommand;
}
