using System.Net;
using System.Net.Http.Json;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Import;
using Obbenix.Fa.Vats.Contracts.Interfaces;
using Obbenix.Fa.LegacyServer.IntegrationEvents;

namespace UnitTests.Vats;

/// <summary>
/// One test per job of the VAT module, sent through the host as 034 joins it. SQL Server can't run
/// here: a job is done when its own code reaches the tenant database's connection.
/// </summary>
public class VatModuleJobsTests(VatHost host) : IClassFixture<VatHost>
{
    private static readonly Guid Report = Guid.NewGuid();

    [Fact]
    public void Registering_a_tenant_migrates_its_database_up_to_the_connection()
    {
        Assert.IsType<SqlException>(host.RegistrationError);
    }

    [Theory]
    [InlineData("GET", "/api/finance/v1/vat/control?fiscalYearDateFrom=2024-01-01&fiscalYearDateUntil=2024-12-31")]
    [InlineData("GET", "/api/finance/v1/vat/control/export?fiscalYearDateFrom=2024-01-01&fiscalYearDateUntil=2024-12-31&currencyCode=CHF")]
    [InlineData("GET", "/api/finance/v1/vat/control/postings?from=2024-01-01&until=2024-03-31&vatId=1")]
    [InlineData("GET", "/api/finance/v1/vat/control/postings/difference?fiscalYearDateFrom=2024-01-01&fiscalYearDateUntil=2024-12-31&selectedPeriodDateFrom=2024-04-01&selectedPeriodDateUntil=2024-06-30")]
    [InlineData("GET", "/api/finance/v1/vat/reports/periods?from=2024-01-01&until=2024-12-31")]
    [InlineData("GET", "/api/finance/v1/vat/reports?from=2024-01-01&until=2024-03-31&withHtml=true")]
    [InlineData("GET", "/api/finance/v1/vat/reports/{report}")]
    [InlineData("GET", "/api/finance/v1/vat/reports/{report}/xml")]
    [InlineData("DELETE", "/api/finance/v1/vat/reports/{report}")]
    [InlineData("GET", "/api/finance/v1/vat/projection")]
    [InlineData("POST", "/api/finance/v1/vat/reports", "{\"dateFrom\":\"2024-01-01\",\"dateUntil\":\"2024-03-31\"}")]
    [InlineData("POST", "/api/finance/v1/vat/projection/reset", "{\"tenantId\":\"{tenant}\"}")]
    public async Task Each_request_job_reaches_the_tenant_database(string method, string url, string? body = null)
    {
        var request = new HttpRequestMessage(new HttpMethod(method), url.Replace("{report}", Report.ToString()));
        if (body is not null)
            request.Content = new StringContent(body.Replace("{tenant}", VatHost.Tenant.ToString()), System.Text.Encoding.UTF8, "application/json");

        // Commands (save, delete, reset) begin their unit of work's transaction there; queries read.
        await Assert.ThrowsAsync<SqlException>(() => host.Client.SendAsync(request));
    }

    [Fact]
    public async Task The_modules_services_bridged_to_the_host_reach_the_tenant_database()
    {
        using var scope = host.App.Services.CreateScope();
        var reports = scope.ServiceProvider.GetRequiredService<IVatReportService>();
        var exporter = scope.ServiceProvider.GetRequiredService<IModuleDataExporter>();

        await Assert.ThrowsAsync<SqlException>(() => reports.GetVatReport(VatHost.Tenant, Report, CancellationToken.None));
        await Assert.ThrowsAsync<SqlException>(() => exporter.Export(VatHost.Tenant, new ModuleExportSettings(null), CancellationToken.None));
    }

    [Fact]
    public async Task The_periods_of_a_fiscal_year_come_from_the_tenant_settings_alone()
    {
        var ranges = await host.Client.GetFromJsonAsync<List<Range>>("/api/finance/v1/vat/control/ranges?from=2024-01-01&until=2024-12-31");

        Assert.Equal(["Q1", "Q2", "Q3", "Q4", "2024"], ranges!.Select(x => x.ShortName));
        Assert.Equal(new DateOnly(2024, 4, 1), ranges[1].DateFrom);
        Assert.Equal((new DateOnly(2024, 1, 1), new DateOnly(2024, 12, 31)), (ranges[4].DateFrom, ranges[4].DateUntil));
    }

    [Fact]
    public async Task A_range_ending_before_it_starts_is_refused_by_the_validator()
    {
        var error = await Assert.ThrowsAsync<Obbenix.Fa.BuildingBlocks.Application.Exceptions.ValidationException>(() =>
            host.Client.GetAsync("/api/finance/v1/vat/control/ranges?from=2024-12-31&until=2024-01-01"));

        Assert.Contains("'until' date must be greater than the 'from' date", error.Message + string.Join(" ", error.Errors.SelectMany(x => x.Value)));
    }

    [Fact]
    public async Task A_first_period_has_no_earlier_postings_to_compare_and_needs_no_database()
    {
        var response = await host.Client.GetStringAsync("/api/finance/v1/vat/control/postings/difference?fiscalYearDateFrom=2024-01-01&fiscalYearDateUntil=2024-12-31&selectedPeriodDateFrom=2024-01-01&selectedPeriodDateUntil=2024-03-31");

        Assert.Contains("\"postings\":[]", response, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public async Task Changed_postings_start_a_posting_sync_that_reaches_the_database()
    {
        var bus = (VatHost.Bus)host.App.Services.GetService(typeof(Obbenix.Fa.BuildingBlocks.Application.EventBus.IEventsBus))!;

        await bus.Publish(new PostingsChangedIntegrationEvent(Guid.NewGuid(), DateTime.UtcNow, VatHost.Tenant), CancellationToken.None);

        // The first of the command's tries is enough: it has read its checkpoint from the database.
        await host.Logger.WaitFor(x => x.Error is SqlException && x.Message.Contains("for request SynchronizeTenantCommand"));
    }

    [Fact]
    public async Task The_vat_hub_is_mapped_for_signed_in_clients()
    {
        var response = await host.Client.PostAsync("/hubs/vats/negotiate?negotiateVersion=1", null);

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }

    private sealed record Range(int Number, int Year, string Name, string ShortName, DateOnly DateFrom, DateOnly DateUntil);
}
