using System.Net;
using System.Security.Claims;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.Admin.Application.Authentication;
using Obbenix.Fa.Admin.Application.Components.Layout;
using Obbenix.Fa.Admin.Application.Components.Pages;

namespace UnitTests.Admin;

/// <summary>
/// The jobs that start from a click, on a page inside the admin layout of a signed-in circuit.
/// </summary>
public class AdminActionsTests
{
    private const string Tenant1 = "11111111-1111-1111-1111-111111111111";
    private const string Tenant2 = "22222222-2222-2222-2222-222222222222";
    private const string Tenant3 = "33333333-3333-3333-3333-333333333333";
    /// <summary>
    /// Standard is the only report marked isDefault; Custom and Assigned are custom reports.
    /// </summary>
    private const string Standard = "a1111111-1111-1111-1111-111111111111";
    private const string Custom = "a2222222-2222-2222-2222-222222222222";
    private const string Assigned = "a3333333-3333-3333-3333-333333333333";

    /// <summary>
    /// Unlisted paths, including the POSTs, get 200 with an empty body. The visibility answer is
    /// matched only for GET, so the POST to the same path falls to the default.
    /// </summary>
    private static (HttpStatusCode, string) Api(ApiRequest request) => request.PathAndQuery switch
    {
        "/api/finance/v1/reporting/reports/admin" => (HttpStatusCode.OK, $$"""
            [{"id":"{{Standard}}","title":"Balance sheet","category":"Finance","isDefault":true,"assignedTenantCount":0},
             {"id":"{{Custom}}","title":"My list","category":"Finance","isDefault":false,"assignedTenantCount":0},
             {"id":"{{Assigned}}","title":"Cash","category":"Finance","isDefault":false,"assignedTenantCount":1}]
            """),
        "/api/finance/v1/tenants" => (HttpStatusCode.OK, $$"""
            [{"tenantId":"{{Tenant1}}","internalId":1,"dbId":"FA_1","isAvailable":true,"dbIsAvailable":true,"unavailableReason":"","dbUnavailableReason":""},
             {"tenantId":"{{Tenant2}}","internalId":2,"dbId":"FA_2","isAvailable":true,"dbIsAvailable":true,"unavailableReason":"","dbUnavailableReason":""},
             {"tenantId":"{{Tenant3}}","internalId":3,"dbId":"FA_3","isAvailable":true,"dbIsAvailable":true,"unavailableReason":"","dbUnavailableReason":""}]
            """),
        $"/api/finance/v1/reporting/reports/{Assigned}/visibility" when request.Method == "GET" =>
            (HttpStatusCode.OK, $$"""{"reportId":"{{Assigned}}","visibleForTenantList":["{{Tenant1}}"]}"""),
        "/api/finance/v1/vat/projection" => (HttpStatusCode.OK, $$"""
            {"tenantId":"{{Tenant2}}","state":"Failed","position":0,"modifyDate":null,"lastPostingModifyDate":null,"error":null,"vatPostingCount":0,"vatSummaryCount":0,"vatReportCount":0}
            """),
        _ => (HttpStatusCode.OK, ""),
    };

    // Waits for the button, then finds and clicks it in one step on the renderer, so that no render
    // between the two takes its handler away.
    private static Task Click(IRenderedComponent<MainLayout> page, string scope, string text)
    {
        page.WaitForAssertion(() => Assert.Single(page.FindAll($"{scope} button"), b => b.TextContent.Trim().StartsWith(text)));
        // InvokeAsync hands back the click handler's task, so awaiting it waits for the whole
        // handler and not just the click.
        return page.InvokeAsync(() => page.FindAll($"{scope} button").Single(b => b.TextContent.Trim().StartsWith(text)).ClickAsync(new MouseEventArgs()));
    }

    /// <summary>
    /// Only POSTs under /api/ count, so the GETs that load the pages never show up here.
    /// </summary>
    private static IEnumerable<ApiRequest> Posts(LoopbackApi api) => api.Requests.Where(r => r.Method == "POST" && r.PathAndQuery.StartsWith("/api/"));

    [Fact]
    public async Task Assigning_a_report_to_tenants_starts_from_its_saved_assignment_and_posts_the_new_one()
    {
        using var api = new LoopbackApi(Api);
        await using var circuit = AdminCircuit.Create(api);
        var page = AdminCircuit.Open<Reports>(circuit);
        page.WaitForAssertion(() => Assert.Contains("Cash", page.Markup));

        // The click's handler runs until the dialog closes.
        var assigning = Click(page, "tr:has(td:contains('Cash'))", "Assign");
        page.WaitForAssertion(() => Assert.Contains("Select the tenants this item is visible for.", page.Markup));
        var boxes = page.FindAll(".mud-dialog input[type=checkbox]");
        // The saved visibility lists only Tenant1, so of the three tenants only the first box
        // starts checked.
        Assert.Equal([true, false, false], boxes.Select(b => b.HasAttribute("checked")));
        await boxes[2].ChangeAsync(new ChangeEventArgs { Value = true });
        await Click(page, ".mud-dialog", "Save");
        // Awaited only after Save, since the handler stays open as long as the dialog does.
        await assigning;

        // The second load of the report list is the reload after saving. Waiting for it makes sure
        // the POST has already been recorded.
        page.WaitForAssertion(() => Assert.Equal(2, api.Requests.Count(r => r.PathAndQuery.EndsWith("/reports/admin"))));
        var post = Assert.Single(Posts(api));
        Assert.Equal($"/api/finance/v1/reporting/reports/{Assigned}/visibility", post.PathAndQuery);
        Assert.Contains(Tenant1, post.Body);
        Assert.Contains(Tenant3, post.Body);
        // Tenant2 was never ticked, so leaving it out shows the posted list is the full new
        // assignment and not just the change.
        Assert.DoesNotContain(Tenant2, post.Body);
    }

    [Fact]
    public async Task Assigning_while_the_tenants_cannot_be_loaded_shows_the_error_on_the_page()
    {
        // Only the tenant list fails. The report list still loads, so the Assign button is there
        // to click.
        using var api = new LoopbackApi(r => r.PathAndQuery == "/api/finance/v1/tenants" ? (HttpStatusCode.InternalServerError, "") : Api(r));
        await using var circuit = AdminCircuit.Create(api);
        var page = AdminCircuit.Open<Reports>(circuit);
        page.WaitForAssertion(() => Assert.Contains("Cash", page.Markup));

        // Awaited right away, because the handler is expected to end with an error on the page and
        // not with an open dialog.
        await Click(page, "tr:has(td:contains('Cash'))", "Assign");

        page.WaitForAssertion(() => Assert.Contains("Could not load the assignment data: InternalServerError", page.Markup));
    }

    [Fact]
    public async Task Deleting_all_selected_reports_leaves_the_standard_report_out()
    {
        using var api = new LoopbackApi(Api);
        await using var circuit = AdminCircuit.Create(api);
        var page = AdminCircuit.Open<Reports>(circuit);
        page.WaitForAssertion(() => Assert.Contains("Cash", page.Markup));

        // The header checkbox selects every row. The button still counts 2 of the 3 reports
        // because the standard report is never selected.
        await page.Find("thead input[type=checkbox]").ChangeAsync(new ChangeEventArgs { Value = true });
        await Click(page, ".mud-main-content", "Delete selected (2)");

        page.WaitForAssertion(() => Assert.Single(Posts(api)));
        var post = Posts(api).Single();
        Assert.EndsWith("/reporting/reports/admin/bulk-delete", post.PathAndQuery);
        Assert.Contains(Custom, post.Body);
        Assert.Contains(Assigned, post.Body);
        Assert.DoesNotContain(Standard, post.Body);
    }

    [Fact]
    public async Task Resetting_the_standard_reports_asks_first_then_posts_and_reloads()
    {
        using var api = new LoopbackApi(Api);
        await using var circuit = AdminCircuit.Create(api);
        var page = AdminCircuit.Open<Reports>(circuit);
        page.WaitForAssertion(() => Assert.Contains("Cash", page.Markup));

        await Click(page, ".mud-main-content", "Reset standard reports");
        // The first click only asks for confirmation, so nothing has been posted yet.
        Assert.Empty(Posts(api));
        await Click(page, ".mud-dialog", "Reset");

        // Two loads of the report list: the first on opening the page, the second after the reset.
        page.WaitForAssertion(() => Assert.Equal(2, api.Requests.Count(r => r.PathAndQuery.EndsWith("/reports/admin"))));
        Assert.Equal("/api/finance/v1/reporting/reports/reset-standard-reports", Assert.Single(Posts(api)).PathAndQuery);
    }

    [Fact]
    public async Task Resetting_a_tenants_vat_projection_posts_that_tenant()
    {
        using var api = new LoopbackApi(Api);
        await using var circuit = AdminCircuit.Create(api);
        var page = AdminCircuit.Open<TenantDetail>(circuit, Guid.Parse(Tenant2));
        page.WaitForAssertion(() => Assert.Contains("Failed", page.Markup));

        await Click(page, ".mud-main-content", "Reset projection");
        // The dialog's confirm button has the same label as the page's button, so only the scope
        // tells them apart.
        await Click(page, ".mud-dialog", "Reset projection");

        page.WaitForAssertion(() => Assert.Single(Posts(api)));
        var post = Posts(api).Single();
        // The tenant from the route has to travel both with the request and in its body.
        Assert.Equal(("/api/finance/v1/vat/projection/reset", Tenant2), (post.PathAndQuery, post.Tenant));
        Assert.Contains(Tenant2, post.Body);
    }
}
