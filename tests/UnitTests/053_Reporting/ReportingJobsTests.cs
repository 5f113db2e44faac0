using System.Text.Json;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Reporting.Application;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.ExportImport;
using Obbenix.Reporting.Application.Domain.ExportImport.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Domain.UserPreferences;
using Obbenix.Reporting.Application.Features.Availability;
using Obbenix.Reporting.Application.Features.ExportImport;
using Obbenix.Reporting.Application.Features.Presets.Services;
using Obbenix.Reporting.Application.Features.Presets.Services.Mapping;
using Obbenix.Reporting.Application.Features.ReportJobs;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;
using Obbenix.Reporting.Application.Infrastructure.Services;

namespace UnitTests.Reporting;

/// <summary>
/// One test per job family of the reporting module, through its own code, then the rules they rest on.
/// </summary>
public class ReportingJobsTests
{
    private sealed class FiscalYears(params FiscalYear[] years) : ITenantService
    {
        public Task<IReadOnlyList<FiscalYear>> GetFiscalYears(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<FiscalYear>>(years);
    }

    private static readonly ITenantService Tenant2024 =
        new FiscalYears(FiscalYear.Of(1, new DateOnly(2024, 1, 1), new DateOnly(2024, 12, 31)));

    [Fact]
    public async Task Presets_ValueValidOnADate_IsTheLatestStoredBeforeIt_OverTheDefaults()
    {
        var stored = new[]
        {
            new PresetValueDto("2024-01-01", "{\"footer\":\"January\"}"),
            new PresetValueDto("2024-06-01", "{\"footer\":\"June\"}")
        };

        var march = await PresetService.GetPresetForDate("2024-03-01", stored, Guid.NewGuid(),
            ReportType.Gl_Transaction_List.Id, new DateTimeService(), Tenant2024, CancellationToken.None);
        var before = await PresetService.GetPresetForDate("2023-12-31", stored, Guid.NewGuid(),
            ReportType.Gl_Transaction_List.Id, new DateTimeService(), Tenant2024, CancellationToken.None);

        Assert.Equal("January", (string)march["footer"]);
        Assert.Equal(string.Empty, (string)before["footer"]);
        Assert.True(march.ContainsKey("printCurrentDate"));
    }

    [Fact]
    public void Presets_LegacyOptions_RoundTripAsOneFlatJsonObject()
    {
        var options = PresetsMapper.MapFromString("{\"accountId\":5,\"reportDate\":\"2024-03-05\",\"allParties\":true}");

        Assert.Equal(5, options["accountId"]);
        Assert.IsType<DateTime>(options["reportDate"]);

        using var back = JsonDocument.Parse(PresetsMapper.MapToString(options));
        Assert.True(back.RootElement.GetProperty("allParties").GetBoolean());
        Assert.True(PresetService.IsJson("{\"DeValue\":\"a\"}"));
        Assert.False(PresetService.IsJson("plain"));
    }

    [Theory]
    [InlineData("{\"ReportJobs\":[{},{}],\"Reports\":[{}]}", ImportSource.ReportJobs, 2)]
    [InlineData("{\"Attachments\":[{}]}", ImportSource.Attachments, 1)]
    [InlineData("{\"Reports\":[{}],\"Version\":\"1.0\"}", ImportSource.StandardReports, 1)]
    [InlineData("{\"reports\":[{},{},{}]}", ImportSource.CustomReports, 3)]
    [InlineData("[1,2]", ImportSource.Unknown, 0)]
    [InlineData("not json", ImportSource.Unknown, 0)]
    public void Import_DetectsTheKindOfExportFromItsRoot(string json, ImportSource source, int count)
    {
        var result = ImportSourceDetector.Detect(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(json)));

        Assert.Equal(source, result.Source);
        Assert.Equal(count, result.ItemCount);
    }

    [Fact]
    public void ReportJobs_ImportedJob_KeepsItsItemsInOrder_AndRemoveNeedsAnId()
    {
        var text = LocalizedString.Of("Job");
        var items = new[]
        {
            new ReportJobItemImport(ReportJobItemType.Report, ReportId.Of(Guid.NewGuid()), ReportType.Coa, null!, 1, LocalizedString.Of("r"), false),
            new ReportJobItemImport(ReportJobItemType.Attachment, null!, null!, AttachmentId.Of(Guid.NewGuid()), 2, LocalizedString.Of("custom"), true)
        };

        var job = ReportJobImportAssembler.Build(items, ReportJobId.Of(Guid.NewGuid()), TenantId.Of(3), text, text, text, text);

        Assert.Equal(2, job.Items.Count);
        Assert.IsType<ReportJobReportItem>(job.Items[0]);
        Assert.IsType<ReportJobAttachmentItem>(job.Items[1]);
        Assert.False(new RemoveReportJobValidator().Validate(new RemoveReportJobCommand(Guid.NewGuid(), Guid.Empty)).IsValid);
        Assert.True(new RemoveReportJobValidator().Validate(new RemoveReportJobCommand(Guid.NewGuid(), Guid.NewGuid())).IsValid);
    }

    /// <summary>
    /// Sent through the module's own handlers (MediatR) to a tenant database in memory that holds
    /// two tenants' jobs, as a shared database does: SQL Server can't hold them here.
    /// </summary>
    [Fact]
    public async Task ReportJobs_ItemsOrder_OnlyInTheCallersTenantsJob()
    {
        var (mine, other) = (Guid.NewGuid(), Guid.NewGuid());
        var registry = new TenantDbRegistry(NullLogger.Instance);
        await registry.RegisterTenant(new TenantIdentity(mine, 1), "db", "Server=db", CancellationToken.None);
        await registry.RegisterTenant(new TenantIdentity(other, 2), "db", "Server=db", CancellationToken.None);
        var database = Guid.NewGuid().ToString();
        await using var provider = new ServiceCollection()
            .AddMediatR(c => c.RegisterServicesFromAssembly(typeof(ReportingStartup).Assembly))
            .AddDbContext<TenantReportingDbContext>(o => o.UseInMemoryDatabase(database))
            .AddSingleton<ITenantDbRegistry>(registry)
            .BuildServiceProvider();
        var context = provider.GetRequiredService<TenantReportingDbContext>();
        var job = ReportJob.Create(ReportJobId.Of(Guid.NewGuid()), TenantId.Of(2), LocalizedString.Of("Job"), LocalizedString.Of("Job"), LocalizedString.Of("Job"), LocalizedString.Of("Job"));
        var item = ReportJobItem.CreateAttachment(AttachmentId.Of(Guid.NewGuid()), 0, LocalizedString.Empty, true);
        job.AddItem(item);
        context.ReportJobs.Add(job);
        await context.SaveChangesAsync();

        var mediator = provider.GetRequiredService<IMediator>();
        await Assert.ThrowsAsync<NotFoundException>(() => mediator.Send(
            new SetReportJobItemsOrderCommand(mine, job.Id.Value, [new ReportJobItemsOrderDto(item.Id.Value, 5)])));
        Assert.Equal(0, item.OrderNumber);
        await mediator.Send(new SetReportJobItemsOrderCommand(other, job.Id.Value, [new ReportJobItemsOrderDto(item.Id.Value, 5)]));
        Assert.Equal(5, item.OrderNumber);
    }

    [Fact]
    public void Reports_AndAttachments_AvailabilityFollowsExistenceThenVisibility()
    {
        Assert.Equal(ItemAvailability.NotFound, ItemAvailabilityRule.ForReport(false, true, true));
        Assert.Equal(ItemAvailability.Available, ItemAvailabilityRule.ForReport(true, true, false));
        Assert.Equal(ItemAvailability.NotVisibleToTenant, ItemAvailabilityRule.ForReport(true, false, false));
        Assert.Equal(ItemAvailability.NotFound, ItemAvailabilityRule.ForAttachment(false, true));
        Assert.Equal(ItemAvailability.NotVisibleToTenant, ItemAvailabilityRule.ForAttachment(true, false));
    }

    [Fact]
    public void Favorites_PreferencesNeedReportTenantAndUser()
    {
        var preferences = UserReportPreferences.Of(ReportId.Of(Guid.NewGuid()), UserId.Of("u1"), ExternalTenantId.Of(Guid.NewGuid()));

        Assert.True(preferences.AutoRefresh);
        Assert.Throws<BusinessRuleValidationException>(() =>
            UserReportPreferences.Of(ReportId.Of(Guid.NewGuid()), UserId.Empty, ExternalTenantId.Of(Guid.NewGuid())));
        Assert.Throws<BusinessRuleValidationException>(() =>
            UserReportPreferences.Of(ReportId.Empty, UserId.Of("u1"), ExternalTenantId.Of(Guid.NewGuid())));
    }
}
