using System.Net.Http.Json;
using IxtaVik;
using JalraRex;
using JalraRex.Action.Transaction.DomainEvents;
using MediatR;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Reporting.IntegrationEvents;
using Obbenix.Fa.Vats.IntegrationEvents;
using ProvisioningStatus = Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant.TenantProvisioningStatusDto;

namespace UnitTests.LegacyServer;

/// <summary>
/// One test per job of the legacy server module, through the module's own joining: its controllers
/// on the host, its services bridged to the host, its event subscriptions and its MediatR
/// notifications. SQL Server can't run here: a job is done when its code opens the connection to
/// the tenant's database or, through the legacy net client, to the master database.
/// </summary>
[Collection(LegacyServerCollection.Name)]
public class LegacyServerJobsTests(LegacyServerHost host)
{
    private static readonly Guid Id = Guid.NewGuid();
    private static readonly Guid Tenant = LegacyServerHost.Tenant;

    [Theory]
    [InlineData("GET", "/api/finance/v1/coas")]
    [InlineData("GET", "/api/finance/v1/coas/1")]
    [InlineData("GET", "/api/finance/v1/accounts")]
    [InlineData("GET", "/api/finance/v1/accounts/1/postings?dateFrom=2024-01-01&dateUntil=2024-12-31")]
    [InlineData("GET", "/api/finance/v1/budgets")]
    [InlineData("GET", "/api/finance/v1/budgets/1")]
    [InlineData("GET", "/api/finance/v1/transactions/{id}")]
    [InlineData("GET", "/api/finance/v1/transactions/vat-report/compound/{id}")]
    [InlineData("GET", "/api/finance/v1/transactions/vat-report/payable-invoice/{id}")]
    [InlineData("DELETE", "/api/finance/v1/transactions/vat-report/transactions/{id}")]
    [InlineData("POST", "/api/finance/v1/postings/mutation/date", "{\"postingIds\":[\"{id}\"],\"newDate\":\"2024-05-01\"}")]
    [InlineData("POST", "/api/finance/v1/postings/mutation/vat", "{\"postingIds\":[\"{id}\"],\"newVatCode\":\"V81\"}")]
    [InlineData("POST", "/api/finance/v1/postings/mutation/account", "{\"postingIds\":[\"{id}\"],\"newAccountCode\":\"1020\"}")]
    [InlineData("POST", "/api/finance/v1/postings/mutation/doc-group", "{\"postingIds\":[\"{id}\"],\"newDocGroup\":\"RE\"}")]
    [InlineData("POST", "/api/finance/v1/postings/mutation/text", "{\"postingIds\":[\"{id}\"],\"newText\":\"Miete\"}")]
    [InlineData("GET", "/api/finance/v1/tenants/{tenant}")]
    [InlineData("DELETE", "/api/finance/v1/tenants/{tenant}")]
    [InlineData("GET", "/api/finance/v1/tenants/{tenant}/import-data")]
    [InlineData("GET", "/api/finance/v1/reminder-texts")]
    [InlineData("GET", "/api/finance/v1/reporting/reports/customer-document/options")]
    [InlineData("POST", "/api/finance/v1/reporting/reports/customer-document/options/", "{\"isLeftPositionIR\":true,\"useTotalRow1IR\":false,\"inclSenderAddressIR\":true,\"isVATIncludedIR\":false,\"useVATIR\":true,\"reportTitles\":[]}")]
    [InlineData("GET", "/api/finance/v1/reporting/report-jobs/{id}/preview/")]
    [InlineData("GET", "/api/finance/v1/reporting/report-jobs/{id}/items/{id}/preview/")]
    [InlineData("POST", "/api/finance/v1/reporting/reports/{id}/preview/", "{}")]
    [InlineData("POST", "/api/finance/v1/reporting/attachments/{id}/preview/", "{}")]
    public async Task Each_request_job_reaches_the_database(string method, string url, string? body = null)
    {
        var request = new HttpRequestMessage(new HttpMethod(method), Fill(url));
        if (body is not null)
            request.Content = new StringContent(Fill(body), System.Text.Encoding.UTF8, "application/json");

        await Assert.ThrowsAsync<SqlException>(() => host.Client.SendAsync(request));
    }

    [Fact]
    public async Task An_imported_tenant_is_queued_and_its_failure_is_its_provisioning_status()
    {
        var form = new MultipartFormDataContent { { new ByteArrayContent("<NewDataSet />"u8.ToArray()), "formFile", "tenant.xml" } };
        var response = await host.Client.PostAsync("/api/finance/v1/tenants/import-data", form);
        var tenant = await response.EnsureSuccessStatusCode().Content.ReadFromJsonAsync<Guid>();

        ProvisioningStatus? status = null;
        for (var i = 0; i < 300 && status?.Failed != true; i++, await Task.Delay(100))
            status = await host.Client.GetFromJsonAsync<ProvisioningStatus>($"/api/finance/v1/tenants/{tenant}/provisioning-status");

        Assert.True(status!.Failed);
        Assert.Contains("SQL Server", status.Reason);
    }

    public static TheoryData<string, Func<IServiceProvider, Task>> BridgedServices => new()
    {
        { nameof(ILegacyTransactionService), s => s.GetRequiredService<ILegacyTransactionService>().DeleteVatReportLinkedTransaction(Tenant, Id, "vat", default) },
        { nameof(ILegacyAccountService), s => s.GetRequiredService<ILegacyAccountService>().GetAccounts(Tenant, default) },
        { nameof(ILegacyVatService), s => s.GetRequiredService<ILegacyVatService>().GetVats(Tenant, default) },
        { nameof(ILegacyTenantService), s => s.GetRequiredService<ILegacyTenantService>().GetTenantInfo(Tenant, default) },
        { nameof(ILegacyMasterDataService), s => s.GetRequiredService<ILegacyMasterDataService>().GetTenantMasterData(Tenant, default) },
        { nameof(ILegacyBudgetService), s => s.GetRequiredService<ILegacyBudgetService>().GetBudgets(Tenant, 1, default) },
        { nameof(ILegacyCostCenterService), s => s.GetRequiredService<ILegacyCostCenterService>().GetCostCenters(Tenant, default) },
        { nameof(ILegacyCoaService), s => s.GetRequiredService<ILegacyCoaService>().GetCoas(Tenant, default) },
        { nameof(ILegacyPostingSource), s => s.GetRequiredService<ILegacyPostingSource>().GetPostingsSince(Tenant, 0, default) },
        { nameof(ILegacyPartyService), s => s.GetRequiredService<ILegacyPartyService>().GetPartiesByIds(Tenant, [1], default) },
    };

    [Theory]
    [MemberData(nameof(BridgedServices))]
    public async Task The_services_bridged_to_the_host_reach_the_database(string service, Func<IServiceProvider, Task> call)
    {
        using var scope = host.App.Services.CreateScope();
        var error = await Record.ExceptionAsync(() => call(scope.ServiceProvider));
        Assert.True(error is SqlException, $"{service}: {error}");
    }

    [Fact]
    public async Task A_user_has_access_to_a_tenant_only_where_the_legacy_server_knows_him_in_it()
    {
        // The legacy server's user-client cache is filled from the master database; with none
        // reachable it is empty.
        using var scope = host.App.Services.CreateScope();
        Assert.False(await scope.ServiceProvider.GetRequiredService<ITenantAccessAuthorizer>().HasTenantAccess("anna", Tenant, default));
    }

    [Fact]
    public async Task The_migrated_reports_events_remove_the_legacy_report_data()
    {
        // The central report data is removed on the database the event names, through the legacy
        // server's own SQL session, which reports that it can't open the connection.
        var central = await Assert.ThrowsAsync<TzCommandErrorException>(() => host.Events.Publish(new LegacyReportsMigratedIntegrationEvent(Guid.NewGuid(), DateTime.UtcNow, LegacyServerHost.DbId), default));
        Assert.Equal(TzCommandError.OpenConnectionError, central.CommandError);
        await Assert.ThrowsAsync<SqlException>(() => host.Events.Publish(new LegacyTenantReportsDataMigratedIntegrationEvent(Guid.NewGuid(), DateTime.UtcNow, Tenant), default));
        await Assert.ThrowsAsync<SqlException>(() => host.Events.Publish(new LegacyVatReportMigratedIntegrationEvent(Guid.NewGuid(), DateTime.UtcNow, Tenant), default));
    }

    [Fact]
    public async Task The_cores_domain_events_go_out_as_integration_events()
    {
        using var scope = ServerServiceLocator.CreateLegacyModuleScope();
        var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();

        await mediator.Publish(new PostingsChangedNotification(Tenant));
        await mediator.Publish(new TransactionsCommittedDeletedNotification(Tenant));

        Assert.Contains(host.Events.Published, e => e is PostingsChangedIntegrationEvent p && p.TenantId == Tenant);
        Assert.Contains(host.Events.Published, e => e is TransactionsCommittedDeletedIntegrationEvent t && t.TenantId == Tenant);
    }

    private static string Fill(string text) => text.Replace("{id}", Id.ToString()).Replace("{tenant}", Tenant.ToString());
}
