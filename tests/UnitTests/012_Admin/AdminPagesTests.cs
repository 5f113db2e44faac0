using System.Net;
using Bunit;
using Obbenix.Fa.Admin.Application.Components.Pages;
using UnitTests.ModulesServer;
using Dashboard = Obbenix.Fa.Admin.Application.Components.Pages.Index;

namespace UnitTests.Admin;

/// <summary>
/// Each admin page's job: served by the modules server (034) at /admin, a page renders with what
/// it read from the modules REST API through 038's client (in a signed-in circuit, the API
/// answering from a script).
/// </summary>
[Collection(ModulesHost.Collection)]
public class AdminPagesTests(ModulesHost host)
{
    private const string Tenant2 = "22222222-2222-2222-2222-222222222222";

    /// <summary>
    /// Three tenant states: all available; tenant and database both unavailable with reasons;
    /// tenant available but database missing.
    /// </summary>
    private const string TenantList = """
        [{"tenantId":"11111111-1111-1111-1111-111111111111","internalId":1,"dbId":"FA_1","isAvailable":true,"dbIsAvailable":true,"unavailableReason":"","dbUnavailableReason":""},
         {"tenantId":"22222222-2222-2222-2222-222222222222","internalId":2,"dbId":"FA_2","isAvailable":false,"dbIsAvailable":false,"unavailableReason":"Licence expired.","dbUnavailableReason":"Database offline."},
         {"tenantId":"33333333-3333-3333-3333-333333333333","internalId":3,"dbId":"FA_3","isAvailable":true,"dbIsAvailable":false,"unavailableReason":"","dbUnavailableReason":"Database missing."}]
        """;

    /// <summary>
    /// A default report with no tenants, a custom one with none (orphaned) and a custom one with
    /// two.
    /// </summary>
    private const string ReportList = """
        [{"id":"a1111111-1111-1111-1111-111111111111","title":"Balance sheet","category":"Finance","isDefault":true,"assignedTenantCount":0},
         {"id":"a2222222-2222-2222-2222-222222222222","title":"My list","category":"Finance","isDefault":false,"assignedTenantCount":0},
         {"id":"a3333333-3333-3333-3333-333333333333","title":"Cash","category":"Finance","isDefault":false,"assignedTenantCount":2}]
        """;

    private const string AttachmentList = """
        [{"id":"b1111111-1111-1111-1111-111111111111","title":"Manual","category":"Docs","assignedTenantCount":0},
         {"id":"b2222222-2222-2222-2222-222222222222","title":"Guide","category":"Docs","assignedTenantCount":3}]
        """;

    private const string ProjectionState = """
        {"tenantId":"22222222-2222-2222-2222-222222222222","state":"Synchronized","position":7,"modifyDate":"2024-03-05T10:20:30",
         "lastPostingModifyDate":null,"error":"Posting 9 skipped.","vatPostingCount":12,"vatSummaryCount":3,"vatReportCount":1}
        """;

    /// <summary>
    /// Any path not scripted here answers 404.
    /// </summary>
    private static (HttpStatusCode, string) Api(string path) =>
        path.EndsWith("/tenants") ? (HttpStatusCode.OK, TenantList)
        : path.EndsWith("/reporting/reports/admin") ? (HttpStatusCode.OK, ReportList)
        : path.EndsWith("/reporting/attachments/admin") ? (HttpStatusCode.OK, AttachmentList)
        : path.EndsWith("/vat/projection") ? (HttpStatusCode.OK, ProjectionState)
        : (HttpStatusCode.NotFound, "");

    /// <summary>Opens the page in a signed-in circuit and returns its text once it shows <paramref name="loaded"/>.</summary>
    private static async Task<(LoopbackApi Api, string Text)> Render<TPage>(string loaded, Func<string, (HttpStatusCode, string)>? answer = null, Guid? tenantId = null)
        where TPage : Microsoft.AspNetCore.Components.IComponent
    {
        // A given answer replaces the whole script, so every request gets that answer.
        var api = new LoopbackApi(request => (answer ?? Api)(request.PathAndQuery));
        await using var circuit = AdminCircuit.Create(api);
        var page = AdminCircuit.Open<TPage>(circuit, tenantId);
        // Waits for the marker text, since the page fills in only after its API calls return.
        page.WaitForAssertion(() => Assert.Contains(loaded, AdminCircuit.TextOf(page)), TimeSpan.FromSeconds(10));
        var text = AdminCircuit.TextOf(page);
        // Disposed before returning, yet callers still read its Requests. The recorded requests
        // must therefore stay readable after Dispose.
        api.Dispose();
        return (api, text);
    }

    [Fact]
    public async Task Login_page_renders_for_a_visitor_without_the_admin_chrome()
    {
        var response = await host.Client.GetAsync("/admin/login");
        var html = await response.Content.ReadAsStringAsync();

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains("<title>Sign in — Obbenix Administration</title>", html);
        Assert.Contains("Administrator sign-in.", html);
        Assert.Contains("type=\"password\"", html);
        Assert.Contains("_framework/blazor.web.js", html);
        // "Sign out" belongs to the admin layout, so the login page must render without that
        // layout.
        Assert.DoesNotContain("Sign out", html);
    }

    [Fact]
    public async Task A_visitor_who_is_not_signed_in_is_sent_to_the_login_page()
    {
        // The client follows the redirect, so the final request's path shows where the visitor
        // ended up.
        var response = await host.Client.GetAsync("/admin/tenants");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal("/admin/login", response.RequestMessage!.RequestUri!.AbsolutePath);
    }

    [Fact]
    public async Task Tenants_page_lists_the_tenants_the_modules_api_returns()
    {
        // "1 11111111" is the start of the first tenant row, so the list has been rendered.
        var (api, text) = await Render<Tenants>("1 11111111");

        // Exactly one call: the circuit's bearer token, no tenant and an empty body.
        Assert.Equal(new ApiRequest("GET", "/api/finance/v1/tenants", "Bearer " + AdminCircuit.Token, null, ""), Assert.Single(api.Requests));
        Assert.Contains("Sign out", text);
        Assert.Contains("1 11111111-1111-1111-1111-111111111111 FA_1 Available Available", text);
        Assert.Contains($"2 {Tenant2} FA_2 Unavailable Unavailable Licence expired. Database offline.", text);
        Assert.Contains("3 33333333-3333-3333-3333-333333333333 FA_3 Available Unavailable Database missing.", text);
    }

    [Fact]
    public async Task Tenants_page_shows_the_status_when_the_modules_api_fails()
    {
        var (_, text) = await Render<Tenants>("Could not load", _ => (HttpStatusCode.InternalServerError, ""));

        Assert.Contains("Could not load the tenant list: InternalServerError", text);
        // The empty-list text still shows next to the error.
        Assert.Contains("No tenants are registered on this host yet.", text);
    }

    [Fact]
    public async Task Dashboard_counts_tenants_and_their_issues()
    {
        var (_, text) = await Render<Dashboard>("3 Tenants");

        // From TenantList: 3 tenants; 2 available (1 and 3); 1 tenant issue (2); 2 database issues
        // (2 and 3).
        Assert.Contains("3 Tenants 2 Available 1 Tenant issues 2 Database issues", text);
    }

    [Fact]
    public async Task Reports_page_marks_custom_reports_without_tenants_as_orphaned_but_never_a_standard_one()
    {
        var (api, text) = await Render<Reports>("Balance sheet");

        Assert.Equal("/api/finance/v1/reporting/reports/admin", Assert.Single(api.Requests).PathAndQuery);
        // The standard report also has 0 tenants, but it shows as Default and never as Orphaned.
        Assert.Contains("Balance sheet 0 tenant(s) Default", text);
        Assert.Contains("My list Orphaned Custom", text);
        Assert.Contains("Cash 2 tenant(s) Custom", text);
    }

    [Fact]
    public async Task Attachments_page_lists_attachments_and_marks_the_orphaned()
    {
        var (api, text) = await Render<Attachments>("Manual");

        Assert.Equal("/api/finance/v1/reporting/attachments/admin", Assert.Single(api.Requests).PathAndQuery);
        Assert.Contains("Manual Orphaned", text);
        Assert.Contains("Guide 3 tenant(s)", text);
    }

    [Fact]
    public async Task Tenant_page_shows_the_vat_projection_state_of_the_tenant_in_its_route()
    {
        var (api, text) = await Render<TenantDetail>("Synchronized", tenantId: Guid.Parse(Tenant2));

        // Contains and not Single, so other requests the page makes do not fail the test.
        Assert.Contains(new ApiRequest("GET", "/api/finance/v1/vat/projection", "Bearer " + AdminCircuit.Token, Tenant2, ""), api.Requests);
        // A null lastPostingModifyDate shows as "Never".
        Assert.Contains("State Synchronized Position 7 Last synchronized 05 Mar 2024, 10:20:30 Newest posting absorbed Never", text);
        Assert.Contains("VAT postings 12 VAT summaries 3 Saved VAT reports 1", text);
        Assert.Contains("Posting 9 skipped.", text);
    }
}
