using System.Net.Http.Json;
using IxtaVik;
using JalraRex;
using JalraRex.Action.Transaction.DomainEvents;
using MediatR;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Reporting.IntegrationEvents;
using Obbenix.Fa.Vats.IntegrationEvents;
using UnitTests.ModulesServer;
using ProvisioningStatus = Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant.TenantProvisioningStatusDto;

namespace UnitTests.LegacyServer;

/// <summary>
/// One test per job of the legacy server module, in the modules server (034) that joins it: its
/// controllers, its services bridged to the host, its event subscriptions and its MediatR
/// notifications. SQL Server can't run here: a job is done when its code opens the connection to
/// the tenant's database or, through the legacy net client, to the master database.
/// </summary>
[Collection(ModulesHost.Collection)]
public class LegacyServerJobsTests(ModulesHost host)
{
    private static readonly Guid Id = Guid.NewGuid();
    private static readonly Guid Tenant = ModulesHost.Tenant;

    /// <summary>Requests of an administrator of the tenant.</summary>
    private HttpRequestMessage Request(HttpMethod method, string url, HttpContent? content = null) =>
        host.Request(method, url, content, "anna", "Administrator");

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
        var content = body is null ? null : new StringContent(Fill(body), System.Text.Encoding.UTF8, "application/json");

        await ModulesHost.ReachesSqlServer(await host.Client.SendAsync(Request(new HttpMethod(method), Fill(url), content)));
    }

    [Fact]
    public async Task An_imported_tenant_is_queued_and_its_failure_is_its_provisioning_status()
    {
        // An export of one tenant: its Client row, with the export's inline schema.
        using var export = new System.Data.DataSet("NewDataSet");
        export.Tables.Add("Client").Columns.Add("GUID", typeof(Guid));
        export.Tables["Client"]!.Rows.Add(Guid.NewGuid());
        using var xml = new MemoryStream();
        export.WriteXml(xml, System.Data.XmlWriteMode.WriteSchema);
        var form = new MultipartFormDataContent { { new ByteArrayContent(xml.ToArray()), "formFile", "tenant.xml" } };
        var response = await host.Client.SendAsync(Request(HttpMethod.Post, "/api/finance/v1/tenants/import-data", form));
        var tenant = await response.EnsureSuccessStatusCode().Content.ReadFromJsonAsync<Guid>();

        ProvisioningStatus? status = null;
        for (var i = 0; i < 300 && status?.Failed != true; i++, await Task.Delay(100))
            status = await (await host.Client.SendAsync(Request(HttpMethod.Get, $"/api/finance/v1/tenants/{tenant}/provisioning-status"))).Content.ReadFromJsonAsync<ProvisioningStatus>();

        // The legacy server's import refuses it, having no database to put it in.
        Assert.True(status!.Failed);
        Assert.Equal("E_SYSTEM", status.Reason);
    }

    public static TheoryData<string, Func<IServiceProvider, Task>> BridgedServices => new()
    {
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
        var events = host.App.Services.GetRequiredService<IEventsBus>();
        var central = await Assert.ThrowsAsync<TzCommandErrorException>(() => events.Publish(new LegacyReportsMigratedIntegrationEvent(Guid.NewGuid(), DateTime.UtcNow, ModulesHost.DbId), default));
        Assert.Equal(TzCommandError.OpenConnectionError, central.CommandError);
        // A tenant's data is removed through a net client of the user in the host's execution
        // context: outside a request there is none, and the legacy server gives no client.
        var tenantData = await Assert.ThrowsAsync<TzCommandErrorException>(() => events.Publish(new LegacyTenantReportsDataMigratedIntegrationEvent(Guid.NewGuid(), DateTime.UtcNow, Tenant), default));
        Assert.Equal(TzCommandError.NoClient, tenantData.CommandError);
        var vatReports = await Assert.ThrowsAsync<TzCommandErrorException>(() => events.Publish(new LegacyVatReportMigratedIntegrationEvent(Guid.NewGuid(), DateTime.UtcNow, Tenant), default));
        Assert.Equal(TzCommandError.NoClient, vatReports.CommandError);
    }

    [Fact]
    public async Task The_transaction_service_bridged_to_the_host_needs_the_user_of_a_request()
    {
        using var scope = host.App.Services.CreateScope();

        var error = await Assert.ThrowsAsync<TzCommandErrorException>(() => scope.ServiceProvider.GetRequiredService<ILegacyTransactionService>().DeleteVatReportLinkedTransaction(Tenant, Id, "vat", default));

        Assert.Equal(TzCommandError.NoClient, error.CommandError);
    }

    [Fact]
    public async Task The_cores_domain_events_go_out_as_integration_events()
    {
        var postings = new Heard<PostingsChangedIntegrationEvent>();
        host.App.Services.GetRequiredService<IEventsBus>().Subscribe("test", postings);
        using var scope = ServerServiceLocator.CreateLegacyModuleScope();
        var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();

        await mediator.Publish(new PostingsChangedNotification(Tenant));
        // The VAT module, subscribed on the host's bus, takes the deleted transactions up to the
        // tenant's database.
        var committed = await Record.ExceptionAsync(() => mediator.Publish(new TransactionsCommittedDeletedNotification(Tenant)));

        Assert.Equal(Tenant, (await postings.Event.Task.WaitAsync(TimeSpan.FromSeconds(10))).TenantId);
        Assert.IsType<SqlException>(committed);
    }

    /// <summary>A subscriber of the host's event bus that keeps the first event of its tenant.</summary>
    private sealed class Heard<T> : IIntegrationEventHandler<T> where T : IntegrationEvent
    {
        public TaskCompletionSource<T> Event { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);

        public Task Handle(T @event, CancellationToken cancellationToken)
        {
            if (@event is PostingsChangedIntegrationEvent { TenantId: var tenant } && tenant == Tenant)
                Event.TrySetResult(@event);
            return Task.CompletedTask;
        }
    }

    private static string Fill(string text) => text.Replace("{id}", Id.ToString()).Replace("{tenant}", Tenant.ToString());
}
