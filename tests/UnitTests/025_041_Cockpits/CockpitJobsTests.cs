using System.Data;
using System.Net;
using System.Net.Http.Json;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.Cockpits.Application.Features;
using Obbenix.Fa.BuildingBlocks.Application.Import;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Rest.Client.Services.Cockpits;

namespace UnitTests.Cockpits;

/// <summary>
/// One test per job of the cockpit module, sent through the host as CockpitsStartup joins it.
/// SQL Server can't run here: a job is done when the module's own code reaches the tenant
/// database's connection.
/// </summary>
public class CockpitJobsTests(CockpitHost host) : IClassFixture<CockpitHost>
{
    /// <summary>
    /// All four languages are filled, so requests carrying this text pass the validators and go on
    /// to the database. The validator tests blank only "fr".
    /// </summary>
    private const string Text = "{\"de\":\"Erfolg\",\"en\":\"Result\",\"fr\":\"Résultat\",\"it\":\"Risultato\"}";
    /// <summary>
    /// The "{id}" and "{tenant}" marks are filled per request. The reordered-columns test edits
    /// this text by exact match on "fr":"Résultat", so changing that translation turns its Replace
    /// into a no-op and that request would no longer hit the validator.
    /// </summary>
    private const string Column = "{\"id\":\"{id}\",\"cockpitId\":\"{id}\",\"name\":" + Text + ",\"columnType\":3,\"displayOrder\":1,\"formula\":\"[Saldo] * 2\",\"isStatic\":true}";
    private const string Balance = "{\"id\":\"{id}\",\"title\":" + Text + ",\"subTitle\":" + Text + ",\"description\":" + Text + ",\"categoryId\":\"{id}\",\"tenantId\":\"{tenant}\",\"chartOfAccountId\":1,\"accountAreasIds\":[1],\"accountsIds\":[10],\"customColumns\":[" + Column + "]}";
    private const string CostCenter = "{\"id\":\"{id}\",\"title\":" + Text + ",\"subTitle\":" + Text + ",\"description\":" + Text + ",\"categoryId\":\"{id}\",\"coaId\":1,\"tenantId\":\"{tenant}\",\"showTotalBalancePerAccount\":true,\"accountIds\":[10],\"costCenterIds\":[5]}";
    /// <summary>
    /// One id for the whole class, used both in routes and in bodies, so route and body always name
    /// the same cockpit.
    /// </summary>
    private static readonly Guid Id = Guid.NewGuid();

    /// <summary>
    /// Registration runs in the fixture. A SqlException shows that migration got as far as opening
    /// the tenant's connection.
    /// </summary>
    [Fact]
    public void Registering_a_tenant_migrates_its_database_up_to_the_connection()
    {
        Assert.IsType<SqlException>(host.RegistrationError);
    }

    [Theory]
    [InlineData("GET", "cockpit/balance/{id}")]
    [InlineData("POST", "cockpit/balance", Balance)]
    [InlineData("PUT", "cockpit/balance", Balance)]
    [InlineData("POST", "cockpit/balance/clone?cockpitId={id}")]
    [InlineData("GET", "cockpit/balance/{id}/coa/fiscal-years/2024?accountAreas=1")]
    [InlineData("GET", "cockpit/category/all")]
    [InlineData("GET", "cockpit/category/assigned")]
    [InlineData("GET", "cockpit/category/{id}")]
    [InlineData("POST", "cockpit/category", "{\"id\":\"{id}\",\"name\":" + Text + "}")]
    [InlineData("PUT", "cockpit/category/{id}", Text)]
    [InlineData("DELETE", "cockpit/category/{id}")]
    [InlineData("POST", "cockpits/balance/{id}/tenants", "{\"tenantIds\":[\"{tenant}\"],\"codes\":[\"1000\"]}")]
    [InlineData("POST", "cockpits/cost-center/{id}/tenants", "{\"tenantIds\":[\"{tenant}\"],\"accountCodes\":[\"1000\"],\"costCenterCodes\":[\"5\"]}")]
    [InlineData("GET", "cockpit/all")]
    [InlineData("GET", "cockpit/tenants/{tenant}")]
    [InlineData("GET", "cockpit/categories/{id}")]
    [InlineData("GET", "cockpit/{id}/type")]
    [InlineData("GET", "cockpit/cost-center/{id}")]
    [InlineData("POST", "cockpit/cost-center", CostCenter)]
    [InlineData("PUT", "cockpit/cost-center", CostCenter)]
    [InlineData("POST", "cockpit/cost-center/clone?cockpitId={id}")]
    [InlineData("DELETE", "cockpit/{id}")]
    [InlineData("GET", "cockpit/cost-center/{id}/date/2024-01-01/2024-12-31")]
    [InlineData("POST", "cockpit/{id}/favourites")]
    [InlineData("DELETE", "cockpit/{id}/favourites")]
    [InlineData("GET", "cockpit/{id}/favourites")]
    [InlineData("GET", "cost-center/posting")]
    [InlineData("PUT", "cost-center/posting", "{\"selectedColumns\":[{\"selectedNameId\":1,\"name\":\"Beleg No\",\"isSelected\":true}]}")]
    [InlineData("GET", "custom-columns/all")]
    [InlineData("GET", "custom-columns/{id}")]
    [InlineData("GET", "custom-columns/default")]
    [InlineData("POST", "custom-columns", Column)]
    [InlineData("PUT", "custom-columns", Column)]
    [InlineData("POST", "custom-columns/{id}", "[" + Column + "]")]
    [InlineData("DELETE", "custom-columns/{id}")]
    [InlineData("DELETE", "default/custom-columns/{id}")]
    public async Task Each_request_job_reaches_the_tenant_database(string method, string url, string? body = null)
    {
        // The two marks are distinct, so the order of the replacements does not matter.
        string Fill(string s) => s.Replace("{id}", Id.ToString()).Replace("{tenant}", CockpitHost.Tenant.ToString());
        var request = new HttpRequestMessage(new HttpMethod(method), "/api/finance/v1/" + Fill(url));
        // Rows without a third argument send no content at all, not an empty JSON document.
        if (body is not null)
            request.Content = new StringContent(Fill(body), System.Text.Encoding.UTF8, "application/json");

        // The exception comes out of SendAsync itself rather than as a status code, so the test
        // sees the SqlException directly.
        await Assert.ThrowsAsync<SqlException>(() => host.Client.SendAsync(request));
    }

    [Fact]
    public async Task Invalid_input_stops_at_the_modules_validators_before_the_database()
    {
        // Guid.Empty as id and an empty French name give exactly two errors, both raised before
        // any database access.
        var request = new HttpRequestMessage(HttpMethod.Post, "/api/finance/v1/cockpit/category")
        {
            Content = new StringContent("{\"id\":\"" + Guid.Empty + "\",\"name\":{\"de\":\"Erfolg\",\"en\":\"Result\",\"fr\":\"\",\"it\":\"Risultato\"}}",
                System.Text.Encoding.UTF8, "application/json")
        };

        var error = await Assert.ThrowsAsync<ValidationException>(() => host.Client.SendAsync(request));
        // Keys are sorted so the assertion does not depend on the order the validators report in.
        Assert.Equal(["CategoryId", "Name.Fr"], error.Errors.Keys.Order());
    }

    [Fact]
    public async Task Reordered_columns_are_checked_by_the_column_validator()
    {
        var request = new HttpRequestMessage(HttpMethod.Post, $"/api/finance/v1/custom-columns/{Id}")
        {
            Content = new StringContent("[" + Column.Replace("{id}", Id.ToString()).Replace("\"fr\":\"Résultat\"", "\"fr\":\"\"") + "]", System.Text.Encoding.UTF8, "application/json")
        };

        var error = await Assert.ThrowsAsync<ValidationException>(() => host.Client.SendAsync(request));
        // The key carries the list index of the failing column, here 0 for the only element.
        Assert.Equal(["CustomColumn[0].Name.Fr"], error.Errors.Keys);
    }

    [Fact]
    public async Task Default_columns_of_a_cockpit_come_from_the_tenants_latest_fiscal_year()
    {
        // This request answers without reaching the database, unlike the requests above.
        var columns = await host.Client.GetFromJsonAsync<List<CustomColumnDto>>($"/api/finance/v1/custom-columns/default/{Id}");

        Assert.Equal(["Saldo", "Saldo VJ", "GW-VJ"], columns!.Select(x => x.Title));
        Assert.Equal([ColumnTypes.Balance, ColumnTypes.Balance, ColumnTypes.Formula], columns.Select(x => x.ColumnType));
        Assert.Equal(new DateTime(2023, 1, 1), columns[1].FromDate);
        // The formula refers to the other two columns by column id, not by title.
        Assert.Equal($"[{columns[0].ColumnId}] - [{columns[1].ColumnId}]", columns[2].Formula);
    }

    [Fact]
    public async Task A_new_tenant_gets_its_default_category_and_cockpits_up_to_the_database()
    {
        var tenant = host.Tenants.GetTenantRegistration(CockpitHost.Tenant);

        await Assert.ThrowsAsync<SqlException>(() => host.Tenants.TenantInitializer(tenant, CancellationToken.None));
    }

    [Fact]
    public async Task Changed_postings_queue_a_sync_that_reads_the_tenants_checkpoint()
    {
        await host.App.Services.GetRequiredService<IEventsBus>()
            .Publish(new PostingsChangedIntegrationEvent(Guid.NewGuid(), DateTime.UtcNow, CockpitHost.Tenant), CancellationToken.None);

        // The sync runs after Publish returns, so the test polls: up to 100 checks 100 ms apart,
        // about 10 s, stopping at the first logged SqlException.
        for (var i = 0; i < 100 && !host.Logger.Errors.Any(e => e is SqlException); i++)
            await Task.Delay(100);
        Assert.Contains(host.Logger.Errors, e => e is SqlException);
    }

    [Fact]
    public async Task Export_and_import_through_the_bridged_module_reach_the_tenant_database()
    {
        using var scope = host.App.Services.CreateScope();
        // Single throws if no module, or more than one, registers under "Cockpit".
        var exporter = scope.ServiceProvider.GetServices<IModuleDataExporter>().Single(x => x.ModuleName == "Cockpit");
        var importer = scope.ServiceProvider.GetServices<IModuleDataImporter>().Single(x => x.ModuleName == "Cockpit");
        var data = new DataSet();
        // A minimal Category table: Name holds the localized JSON, and IsDefault is typed bool so
        // the row value is not stored as text.
        data.Tables.Add("Category").Columns.AddRange([new DataColumn("Id"), new DataColumn("Name"), new DataColumn("IsDefault", typeof(bool))]);
        data.Tables["Category"]!.Rows.Add(Guid.NewGuid().ToString(), Text, true);

        await Assert.ThrowsAsync<SqlException>(() => exporter.Export(CockpitHost.Tenant, ModuleExportSettings.FullExport, CancellationToken.None));
        // Empty id maps, so no ids from other modules are remapped during this import.
        await Assert.ThrowsAsync<SqlException>(() => importer.Import(CockpitHost.Tenant, data, new ImportedIdsDictionary(new Dictionary<int, int>(), new Dictionary<int, int>(), new Dictionary<int, int>(), new Dictionary<Guid, Guid>(), new Dictionary<Guid, Guid>()), CancellationToken.None));
    }

    [Fact]
    public async Task The_cockpit_hub_accepts_connections()
    {
        // A POST to negotiate is a SignalR client's first call. A 200 shows the hub is mapped at
        // /hubs/cockpit.
        var response = await host.Client.PostAsync("/hubs/cockpit/negotiate?negotiateVersion=1", null);

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }
}
