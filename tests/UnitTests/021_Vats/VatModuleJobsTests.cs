using System.Net;
using System.Net.Http.Json;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Import;
using Obbenix.Fa.Vats.Contracts.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using UnitTests.ModulesServer;

namespace UnitTests.Vats;

/// <summary>
/// One test per job of the VAT module, sent to the modules server (034) that joins it. SQL Server
/// can't run here: a job is done when its own code reaches the tenant database's connection.
/// </summary>
[Collection(ModulesHost.Collection)]
public class VatModuleJobsTests(ModulesHost host)
{
    private static readonly Guid Report = Guid.NewGuid();

    /// <summary>The VAT pages' requests come from an administrator of the tenant.</summary>
    private HttpRequestMessage Request(HttpMethod method, string url, HttpContent? content = null) =>
        host.Request(method, url, content, "anna", "Administrator");

    [Fact]
    public void Registering_a_tenant_migrates_its_database_up_to_the_connection()
    {
        Assert.IsType<SqlException>(host.RegistrationError);
    }

    [Theory]
    [InlineData("GET", "/api/finance/v1/vat/control/ranges?from=2024-01-01&until=2024-12-31")]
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
        var content = body is null ? null : new StringContent(body.Replace("{tenant}", ModulesHost.Tenant.ToString()), System.Text.Encoding.UTF8, "application/json");
        var request = Request(new HttpMethod(method), url.Replace("{report}", Report.ToString()), content);

        // Commands (save, delete, reset) begin their unit of work's transaction there; queries read
        // (the periods and the comparisons first read the tenant's settings there, through the
        // legacy server).
        await ModulesHost.ReachesSqlServer(await host.Client.SendAsync(request));
    }

    [Fact]
    public async Task The_modules_services_bridged_to_the_host_reach_the_tenant_database()
    {
        using var scope = host.App.Services.CreateScope();
        var reports = scope.ServiceProvider.GetRequiredService<IVatReportService>();
        var exporter = scope.ServiceProvider.GetRequiredService<IModuleDataExporter>();

        await Assert.ThrowsAsync<SqlException>(() => reports.GetVatReport(ModulesHost.Tenant, Report, CancellationToken.None));
        await Assert.ThrowsAsync<SqlException>(() => exporter.Export(ModulesHost.Tenant, new ModuleExportSettings(null), CancellationToken.None));
    }

    [Fact]
    public async Task A_range_ending_before_it_starts_is_refused_by_the_validator()
    {
        var response = await host.Client.SendAsync(Request(HttpMethod.Get, "/api/finance/v1/vat/control/ranges?from=2024-12-31&until=2024-01-01"));

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("'until' date must be greater than the 'from' date", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Changed_postings_start_a_posting_sync_that_reaches_the_database()
    {
        var bus = host.App.Services.GetRequiredService<IEventsBus>();

        await bus.Publish(new PostingsChangedIntegrationEvent(Guid.NewGuid(), DateTime.UtcNow, ModulesHost.Tenant), CancellationToken.None);

        // The first of the command's tries is enough: it has read its checkpoint from the database.
        await host.Logger.WaitFor(x => x.Error is SqlException && x.Message.Contains("for request SynchronizeTenantCommand"));
    }

    [Fact]
    public async Task The_vat_hub_is_mapped_for_signed_in_clients()
    {
        var response = await host.Client.SendAsync(Request(HttpMethod.Post, "/hubs/vats/negotiate?negotiateVersion=1"));

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }

}
