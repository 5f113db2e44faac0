using System.Reflection;
using System.Resources;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Reporting.Application;
using Obbenix.Reporting.Application.Common.Helpers;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.UserPreferences;
using Obbenix.Reporting.Application.Infrastructure.Outbox.TenantDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace UnitTests.Reporting;

/// <summary>
/// The module's databases as the start (UseReporting) uses them: models, migrations, seed data and
/// strings. SQL Server is not reached; building a model needs no connection.
/// </summary>
public class ReportingPersistenceTests
{
    private const string ConnectionString = "Server=127.0.0.1;Database=reporting;Integrated Security=false;User Id=none;Password=none";

    private static ReportingDbContext Master() =>
        new(new DbContextOptionsBuilder<ReportingDbContext>().UseSqlServer(ConnectionString).Options);

    private static TenantReportingDbContext Tenant() =>
        new(new DbContextOptionsBuilder<TenantReportingDbContext>().UseSqlServer(ConnectionString).Options);

    [Fact]
    public void MasterModel_MapsTheTablesTheQueriesRead_AndOwnsItsMigrations()
    {
        using var context = Master();

        var report = context.Model.FindEntityType(typeof(Report))!;
        Assert.Equal("Reports", report.GetTableName());
        Assert.Equal("reporting", report.GetSchema());
        Assert.NotNull(report.FindProperty("_title"));
        Assert.Equal("UserReportPreferences", context.Model.FindEntityType(typeof(UserReportPreferences))!.GetTableName());
        Assert.Equal("UserGroupHiddenReports", context.Model.FindEntityType(typeof(UserGroupHiddenReport))!.GetTableName());

        var migrations = context.Database.GetMigrations().ToList();
        Assert.Equal(18, migrations.Count);
        Assert.Contains("20251212133328_AttachmentsUserProperties", migrations);
    }

    [Fact]
    public void TenantOutboxRows_AreSeenByTheUnitOfWorkAsNewOutboxMessages()
    {
        using var context = Tenant();

        context.OutboxMessages.Add(new TenantOutboxMessage(Guid.NewGuid(), DateTime.UtcNow, "t", "{}", null,
            ExternalTenantId.Of(Guid.NewGuid()), TenantId.Of(7)));

        Assert.Contains(context.ChangeTracker.Entries<OutboxMessage>(), e => e.State == EntityState.Added);
    }

    [Fact]
    public void DefaultReportsSeed_IsEmbeddedAndReadsAsDefaultReports()
    {
        var assembly = typeof(ReportingStartup).Assembly;
        var name = assembly.GetManifestResourceNames().Single(n => n.Contains("DefaultReports.json"));

        using var stream = assembly.GetManifestResourceStream(name)!;
        var data = stream.ReadDefaultReportsDto();

        Assert.Equal("1.0", data.Version);
        Assert.Empty(data.Reports);
    }

    [Fact]
    public void LocalizationResources_AnswerTheDesignerKeys()
    {
        var resources = new ResourceManager("Obbenix.Reporting.Application.Resources.Localization", typeof(ReportingStartup).Assembly);

        Assert.Equal("COA", resources.GetString("ReportType.COA"));
        Assert.Equal("Reports", resources.GetString("Reports"));
        Assert.Equal("Can't find report with id '{0}'", resources.GetString("Can't find report with id '{0}'"));
    }
}
