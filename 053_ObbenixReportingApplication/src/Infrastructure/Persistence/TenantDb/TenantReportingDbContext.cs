/*
 * EF Core context for the tenant reporting database. It exposes one set per stored entity: the
 * report, preset, job, preference and visibility data, plus outbox messages and event subscription
 * state. Its model is built from the IEntityTypeConfiguration classes in this assembly whose
 * namespace contains "TenantDb", so configurations in other namespaces of the same assembly are
 * left out.
 */
using Microsoft.EntityFrameworkCore;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.UserPreferences;
using Obbenix.Reporting.Application.Infrastructure.EventLog.TenantDb;
using Obbenix.Reporting.Application.Infrastructure.Outbox;
using Obbenix.Reporting.Application.Infrastructure.Outbox.TenantDb;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

public class TenantReportingDbContext : DbContext
{
    public DbSet<ReportPresetsCollection> ReportPresetsCollection => Set<ReportPresetsCollection>();
    public DbSet<Preset> Presets => Set<Preset>();
    public DbSet<ReportJob> ReportJobs => Set<ReportJob>();
    public DbSet<ReportJobItem> ReportJobItems => Set<ReportJobItem>();
    public DbSet<UserReportJobPreferences> UserReportJobPreferences => Set<UserReportJobPreferences>();
    public DbSet<UserAttachmentPreferences> UserAttachmentPreferences => Set<UserAttachmentPreferences>();
    public DbSet<VisibleReport> VisibleReports => Set<VisibleReport>();
    public DbSet<VisibleAttachment> VisibleAttachments => Set<VisibleAttachment>();
    
    /// <summary>
    /// The outbox and subscription-state sets live in this context, so their rows can be saved in
    /// the same SaveChanges call as the domain data they relate to.
    /// </summary>
    public DbSet<TenantOutboxMessage> OutboxMessages => Set<TenantOutboxMessage>();
    public DbSet<EventSubscriptionState> EventSubscriptionState => Set<EventSubscriptionState>();


    public TenantReportingDbContext(
        DbContextOptions<TenantReportingDbContext> options) : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // This tells EF to apply all configs in the assembly
        // that are in the TenantDb namespace.

        builder.ApplyConfigurationsFromAssembly(typeof(TenantReportingDbContext).Assembly,
            type => type.Namespace?.Contains("TenantDb") == true);

        base.OnModelCreating(builder);
    }
}
