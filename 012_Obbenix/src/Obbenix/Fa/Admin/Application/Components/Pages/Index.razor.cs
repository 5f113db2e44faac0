/*
 * Loads the tenant status list once when the page initialises, reduces it to four count tiles and
 * shows them in a responsive grid. OnInitializedAsync writes _loading, _error and _stats, and
 * BuildRenderTree reads them. Blazor renders once while the request is still awaited, which shows
 * the progress bar. It renders again when initialisation ends, showing either the tiles or, after
 * an HTTP failure, an error alert above an empty grid. The button to the tenant list is rendered
 * in every state.
 */
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Obbenix.Fa.Admin.Application.Rest;
using Obbenix.Fa.Rest.Client.Services.Tenants;

namespace Obbenix.Fa.Admin.Application.Components.Pages;

[Route("/admin")]
[Authorize(Roles = "Administrator")]
public class Index : ComponentBase
{
    /// <summary>
    /// Starts true so the first render, which happens before the fetch completes, shows the
    /// progress bar instead of an empty grid.
    /// </summary>
    private bool _loading = true;
    private string? _error;
    /// <summary>
    /// Starts empty and is replaced only after a successful fetch, so after a failure the grid
    /// renders with no tiles.
    /// </summary>
    private IReadOnlyList<Stat> _stats = Array.Empty<Stat>();

    private sealed record Stat(string Label, string Value, string Icon, Color Color);

    [Inject] private IAdminRestClientFactory RestClientFactory { get; set; } = default!;

    /// <summary>
    /// The integer arguments are sequence numbers that Blazor's diffing uses to match frames
    /// between renders. Each stays tied to one place in the code, even inside the loop, where every
    /// tile reuses 26 to 52.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Obbenix Administration")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenComponent<MudText>(4);
        builder.AddComponentParameter(5, "Typo", Typo.h4);
        builder.AddComponentParameter(6, "GutterBottom", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(text => text.AddContent(8, "Administration")));
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\r\n");

        builder.OpenComponent<MudText>(10);
        builder.AddComponentParameter(11, "Typo", Typo.body1);
        builder.AddComponentParameter(12, "Class", "mb-6");
        builder.AddAttribute(13, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(14, "\r\n    Operational overview for this modules host.\r\n")));
        builder.CloseComponent();

        // The alert is independent of the loading branch, so an error shows together with whatever
        // that branch renders.
        if (_error != null)
        {
            builder.OpenComponent<MudAlert>(15);
            builder.AddComponentParameter(16, "Severity", Severity.Error);
            builder.AddComponentParameter(17, "Class", "mb-4");
            builder.AddAttribute(18, "ChildContent", (RenderFragment)(alert => alert.AddContent(19, _error)));
            builder.CloseComponent();
        }

        if (_loading)
        {
            builder.OpenComponent<MudProgressLinear>(20);
            builder.AddComponentParameter(21, "Indeterminate", true);
            builder.AddComponentParameter(22, "Color", Color.Primary);
            builder.AddComponentParameter(23, "Class", "my-4");
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<MudGrid>(24);
            builder.AddAttribute(25, "ChildContent", (RenderFragment)(grid =>
            {
                foreach (var stat in _stats)
                {
                    grid.OpenComponent<MudItem>(26);
                    // Out of the 12-column grid, a tile spans the full width on extra-small
                    // screens, half on small screens and a quarter from medium up, so the four
                    // tiles share one row there.
                    grid.AddComponentParameter(27, "xs", 12);
                    grid.AddComponentParameter(28, "sm", 6);
                    grid.AddComponentParameter(29, "md", 3);
                    grid.AddAttribute(30, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudPaper>(31);
                        item.AddComponentParameter(32, "Class", "pa-4 d-flex align-center");
                        item.AddComponentParameter(33, "Elevation", 1);
                        item.AddComponentParameter(34, "Style", "height:100%");
                        item.AddAttribute(35, "ChildContent", (RenderFragment)(paper =>
                        {
                            paper.OpenComponent<MudIcon>(36);
                            paper.AddComponentParameter(37, "Icon", stat.Icon);
                            paper.AddComponentParameter(38, "Color", stat.Color);
                            paper.AddComponentParameter(39, "Size", Size.Large);
                            paper.AddComponentParameter(40, "Class", "mr-4");
                            paper.CloseComponent();
                            paper.AddMarkupContent(41, "\r\n                    ");
                            paper.OpenElement(42, "div");
                            paper.OpenComponent<MudText>(43);
                            paper.AddComponentParameter(44, "Typo", Typo.h4);
                            paper.AddAttribute(45, "ChildContent", (RenderFragment)(text => text.AddContent(46, stat.Value)));
                            paper.CloseComponent();
                            paper.AddMarkupContent(47, "\r\n                        ");
                            paper.OpenComponent<MudText>(48);
                            paper.AddComponentParameter(49, "Typo", Typo.body2);
                            paper.AddComponentParameter(50, "Class", "mud-text-secondary");
                            paper.AddAttribute(51, "ChildContent", (RenderFragment)(text => text.AddContent(52, stat.Label)));
                            paper.CloseComponent();
                            paper.CloseElement();
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }

        builder.OpenComponent<MudButton>(53);
        builder.AddComponentParameter(54, "Variant", Variant.Filled);
        builder.AddComponentParameter(55, "Color", Color.Primary);
        builder.AddComponentParameter(56, "StartIcon", Icons.Material.Filled.Dns);
        builder.AddComponentParameter(57, "Href", "/admin/tenants");
        builder.AddComponentParameter(58, "Class", "mt-6");
        builder.AddAttribute(59, "ChildContent", (RenderFragment)(button => button.AddMarkupContent(60, "\r\n    View all tenants\r\n")));
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        try
        {
            // The client is tied to the current user, so the list reflects that user's access. The
            // whole list is held in memory and counted three more times below.
            IReadOnlyList<TenantStatusDto> tenants = await RestClientFactory.ForCurrentUser().CreateTenantsService().GetTenants();

            // Tenant issues and Available split the list, so they always add up to the total,
            // while database issues are counted separately and may overlap them. Example: 5
            // tenants, one unavailable and two with an unavailable database, give tiles 5, 4, 1
            // and 2.
            int issues = tenants.Count(t => !t.IsAvailable);
            int dbIssues = tenants.Count(t => !t.DbIsAvailable);

            // An issue tile is coloured Warning or Error only when its count is above zero;
            // otherwise it uses the default colour.
            _stats = new[]
            {
                new Stat("Tenants", tenants.Count.ToString(), Icons.Material.Filled.Dns, Color.Primary),
                new Stat("Available", tenants.Count(t => t.IsAvailable).ToString(), Icons.Material.Filled.CheckCircle, Color.Success),
                new Stat("Tenant issues", issues.ToString(), Icons.Material.Filled.Warning, issues > 0 ? Color.Warning : Color.Default),
                new Stat("Database issues", dbIssues.ToString(), Icons.Material.Filled.Storage, dbIssues > 0 ? Color.Error : Color.Default),
            };
        }
        catch (HttpRequestException ex)
        {
            // Prefers the HTTP status name over the message: a 403 response shows "Forbidden", and
            // a failure with no response falls back to the exception message. Only
            // HttpRequestException is handled; any other exception propagates after the finally
            // block.
            _error = $"Could not load the tenant overview: {ex.StatusCode?.ToString() ?? ex.Message}";
        }
        finally
        {
            // Runs on success and failure alike, so the progress bar never stays up once the
            // request has ended.
            _loading = false;
        }
    }
}
