using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Default;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.UserPreferences;
using Obbenix.Reporting.Application.Features.ReportStrings.Model;
using Obbenix.Reporting.Application.Infrastructure.EventLog.MasterDb;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

/// <summary>
/// The master database of the module (schema "reporting"): reports and their bodies, attachments,
/// the shared user preferences, the default reports version, the outbox and the event log.
/// </summary>
public class ReportingDbContext : DbContext
{
    public DbSet<Report> Reports => Set<Report>();
    public DbSet<ReportBody> ReportBodies => Set<ReportBody>();
    public DbSet<ReportLocalizationStringValue> ReportLocalizationStringValue => Set<ReportLocalizationStringValue>();
    public DbSet<ReportStrings> ReportStrings => Set<ReportStrings>();
    public DbSet<UserGroupHiddenReport> UserGroupHiddenReports => Set<UserGroupHiddenReport>();
    public DbSet<UserReportPreferences> UserReportPreferences => Set<UserReportPreferences>();
    public DbSet<Attachment> Attachments => Set<Attachment>();
    public DbSet<AttachmentBody> AttachmentBodies => Set<AttachmentBody>();
    public DbSet<DefaultReports> DefaultReports => Set<DefaultReports>();

    public DbSet<OutboxMessage> OutboxMessages => Set<OutboxMessage>();
    public DbSet<EventLogEntry> EventLog => Set<EventLogEntry>();
    public DbSet<MasterSettings> MasterSettings => Set<MasterSettings>();

    public ReportingDbContext(DbContextOptions<ReportingDbContext> options) : base(options)
    {
    }

    /// <summary>
    /// Applies the configurations of the MasterDb namespace, as TenantReportingDbContext does for TenantDb.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder builder)
    {
        builder.ApplyConfigurationsFromAssembly(typeof(ReportingDbContext).Assembly,
            type => type.Namespace?.Contains("MasterDb") == true);

        base.OnModelCreating(builder);
    }
}
