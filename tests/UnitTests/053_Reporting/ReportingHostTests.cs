using System.Net;
using System.Net.Http.Headers;
using System.Text;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using UnitTests.ModulesServer;

namespace UnitTests.Reporting;

/// <summary>
/// The reporting module's jobs sent to the modules server (034) that joins it. SQL Server stays
/// the database, named by a setting on this machine where none listens: a job is complete when it
/// reaches it.
/// </summary>
[Collection(ModulesHost.Collection)]
public sealed class ReportingHostTests(ModulesHost host)
{
    /// <summary>The reporting pages' requests come from an administrator of the tenant.</summary>
    private HttpRequestMessage Request(HttpMethod method, string path, HttpContent? content = null) =>
        host.Request(method, "/api/finance/v1/reporting/" + path, content, "anna", "Administrator");

    private static MultipartFormDataContent File(string json) =>
        new() { { new ByteArrayContent(Encoding.UTF8.GetBytes(json)), "formFile", "export.json" } };

    /// <summary>The job ran through controller, module and handler and ended at the configured server.</summary>
    private async Task ReachesTheServer(HttpRequestMessage request) =>
        await ModulesHost.ReachesSqlServer(await host.Client.SendAsync(request));

    /// <summary>
    /// The reporting database lives in the master database, whose connection the legacy server
    /// hands on once it has migrated its own tables there: without SQL Server it never does, and
    /// the master database's jobs stop before any connection.
    /// </summary>
    private async Task StopsAtTheMasterDatabase(HttpRequestMessage request)
    {
        var response = await host.Client.SendAsync(request);

        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        Assert.Contains("Master DB is not available.", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Start_TheMasterDatabaseWaitsForTheLegacyServer()
    {
        var master = host.App.Services.GetRequiredService<IMasterDbInfo>();
        var available = master.WaitUntilAvailableAsync();

        Assert.NotSame(available, await Task.WhenAny(available, Task.Delay(1000)));
        Assert.Throws<InvalidOperationException>(() => master.ConnectionString);
    }

    [Fact]
    public async Task Start_NewTenantDatabase_IsMigratedUpToTheServer()
    {
        var error = await Record.ExceptionAsync(() => host.Registry.RegisterTenant(new TenantIdentity(Guid.NewGuid(), 8), "new-tenant-db", ModulesHost.Database, default));

        Assert.IsType<SqlException>(error);
    }

    [Fact]
    public Task ReportJobs_List() => ReachesTheServer(Request(HttpMethod.Get, "report-jobs"));

    [Theory]
    [InlineData("reports/all")]
    [InlineData("attachments")]
    [InlineData("favorites")]
    [InlineData("available-items")]
    [InlineData("presets/{id}/value/date/2024-03-01")]
    public Task MasterDatabaseJobs(string path) =>
        StopsAtTheMasterDatabase(Request(HttpMethod.Get, path.Replace("{id}", Guid.NewGuid().ToString())));

    /// <summary>The other attachments API (Api/Attachments/AttachmentController): cache, then the module's list.</summary>
    [Fact]
    public Task Attachments_OtherApi_List() =>
        StopsAtTheMasterDatabase(host.Request(HttpMethod.Get, "/api/reporting/attachments/list?AttachmentCategoryId=" + Guid.NewGuid()));

    /// <summary>Report jobs and custom reports alike: the import reads the master database first.</summary>
    [Theory]
    [InlineData("{\"ReportJobs\":[{\"ReportJobId\":\"{id}\"}]}")]
    [InlineData("{\"reports\":[{}]}")]
    public Task Import_File(string json) =>
        StopsAtTheMasterDatabase(Request(HttpMethod.Post, "import", File(json.Replace("{id}", Guid.NewGuid().ToString()))));

    [Theory]
    [InlineData("/hubs/reports")]
    [InlineData("/hubs/attachments")]
    public async Task Hubs_AreMapped_ForSignedInUsersOnly(string hub)
    {
        var signedIn = host.Request(HttpMethod.Post, hub + "/negotiate?negotiateVersion=1");

        Assert.Equal(HttpStatusCode.OK, (await host.Client.SendAsync(signedIn)).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await host.Client.PostAsync(hub + "/negotiate?negotiateVersion=1", null)).StatusCode);
    }
}
