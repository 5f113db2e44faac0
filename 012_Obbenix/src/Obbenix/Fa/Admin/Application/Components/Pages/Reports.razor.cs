/*
 * Renders an administrator page that lists reports in a MudBlazor data grid, with the tree built
 * by hand in BuildRenderTree. Load fetches the list through the current user's REST client into
 * _reports, and the grid reads it through Filtered. The delete, reset and assign handlers each
 * call the report service and then call Load again, so the grid shows what the server now holds.
 * The fields _selected, _loading, _resetting, _confirmOpen and _error are shared between the
 * handlers and the render tree. Blazor re-renders after each EventCallback completes, so setting a
 * field is enough to update the page, and an HttpRequestException from a service call ends up as
 * text in _error.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Obbenix.Fa.Admin.Application.Rest;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Admin.Application.Components.Pages;

/// <summary>
/// Only users in the Administrator role can reach this component, and the Route attribute maps it
/// to /admin/reports because the component is written as a plain class rather than markup with a
/// page directive.
/// </summary>
[Authorize(Roles = "Administrator")]
[Route("/admin/reports")]
public class Reports : ComponentBase
{
    /// <summary>
    /// The three icon constants are SVG inner markup handed to MudButton.StartIcon as strings, so
    /// each must hold SVG child elements rather than a complete svg tag.
    /// </summary>
    private const string DeleteIcon =
        "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M6 19c0 1.1.9 2 2 2h8c1.1 0 2-.9 2-2V7H6v12zM19 4h-3.5l-1-1h-5l-1 1H5v2h14V4z\"/>";

    private const string ResetIcon =
        "<g><path d=\"M0,0h24v24H0V0z\" fill=\"none\"/></g><g><g><path d=\"M12,5V2L8,6l4,4V7c3.31,0,6,2.69,6,6c0,2.97-2.17,5.43-5,5.91v2.02c3.95-0.49,7-3.85,7-7.93C20,8.58,16.42,5,12,5z\"/><path d=\"M6,13c0-1.65,0.67-3.15,1.76-4.24L6.34,7.34C4.9,8.79,4,10.79,4,13c0,4.08,3.05,7.44,7,7.93v-2.02 C8.17,18.43,6,15.97,6,13z\"/></g></g>";

    private const string AssignIcon =
        "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M16 11c1.66 0 2.99-1.34 2.99-3S17.66 5 16 5c-1.66 0-3 1.34-3 3s1.34 3 3 3zm-8 0c1.66 0 2.99-1.34 2.99-3S9.66 5 8 5C6.34 5 5 6.34 5 8s1.34 3 3 3zm0 2c-2.33 0-7 1.17-7 3.5V19h14v-2.5c0-2.33-4.67-3.5-7-3.5zm8 0c-.29 0-.62.02-.97.05 1.16.84 1.97 1.97 1.97 3.45V19h6v-2.5c0-2.33-4.67-3.5-7-3.5z\"/>";

    /// <summary>
    /// The report list.
    /// </summary>
    private IReadOnlyList<AdminReportDto> _reports = Array.Empty<AdminReportDto>();

    /// <summary>
    /// The rows selected in the grid.
    /// </summary>
    private HashSet<AdminReportDto> _selected = new ();

    /// <summary>
    /// The logged-in administrator's REST client factory.
    /// </summary>
    [Inject] private IAdminRestClientFactory RestClientFactory { get; set; } = default!;

    /// <summary>
    /// The dialog service used for the assign dialog.
    /// </summary>
    [Inject] private IDialogService DialogService { get; set; } = default!;

    /// <summary>
    /// Whether the reports are still being loaded.
    /// </summary>
    private bool _loading = true;

    /// <summary>
    /// Whether only reports without any assignment are shown.
    /// </summary>
    private bool _orphanOnly;

    /// <summary>
    /// The last error message, if any.
    /// </summary>
    private string? _error;

    /// <summary>
    /// Whether the reset confirmation dialog is open.
    /// </summary>
    private bool _confirmOpen;

    /// <summary>
    /// Whether the standard reports are being reset.
    /// </summary>
    private bool _resetting;

    /// <summary>
    /// The list filtered for the "orphaned only" selector.
    /// </summary>
    private IReadOnlyList<AdminReportDto> Filtered =>
        _orphanOnly ? _reports.Where(r => !r.IsDefault && r.AssignedTenantCount == 0).ToList() : _reports;

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Every sequence number passed to the builder marks a fixed source position that the
        // renderer uses to diff one render against the next. Each number must stay unique and
        // constant, including inside the nested fragments.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(b => b.AddContent(2, "Reports — Obbenix Administration")));
        builder.CloseComponent();

        builder.OpenComponent<MudText>(3);
        builder.AddComponentParameter(4, "Typo", Typo.h4);
        builder.AddComponentParameter(5, "GutterBottom", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(b => b.AddContent(7, "Reports")));
        builder.CloseComponent();

        // The alert is rendered only after one of the handlers has stored a message in _error.
        if (_error != null)
        {
            builder.OpenComponent<MudAlert>(8);
            builder.AddComponentParameter(9, "Severity", Severity.Error);
            builder.AddComponentParameter(10, "Class", "mb-4");
            builder.AddAttribute(11, "ChildContent", (RenderFragment)(b => b.AddContent(12, _error)));
            builder.CloseComponent();
        }

        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "d-flex align-center mb-4");
        builder.AddAttribute(15, "style", "gap: 1rem;");

        builder.OpenComponent<MudButton>(16);
        builder.AddComponentParameter(17, "Color", Color.Error);
        builder.AddComponentParameter(18, "Variant", Variant.Filled);
        builder.AddComponentParameter(19, "StartIcon", DeleteIcon);
        // The button is disabled while the selection is empty. OnSelectedItemsSet strips default
        // reports from the selection, so ticking only default rows also leaves the button
        // disabled.
        builder.AddComponentParameter(20, "Disabled", _selected.Count == 0);
        builder.AddComponentParameter(21, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteSelected));
        builder.AddAttribute(22, "ChildContent", (RenderFragment)(b =>
        {
            // The label is built from three content nodes, so three selected custom reports read
            // "Delete selected (3)".
            b.AddContent(23, "Delete selected (");
            b.AddContent(24, _selected.Count);
            b.AddContent(25, ")");
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudSwitch<bool>>(26);
        builder.AddComponentParameter(27, "Color", Color.Warning);
        builder.AddComponentParameter(28, "Label", "Orphaned only");
        builder.AddComponentParameter(29, "Value", _orphanOnly);
        // Flipping the switch only stores the flag. The re-render that follows the callback makes
        // the grid read Filtered again with the new value.
        builder.AddComponentParameter(30, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => { _orphanOnly = value; }));
        builder.CloseComponent();

        builder.OpenComponent<MudButton>(31);
        builder.AddComponentParameter(32, "Color", Color.Error);
        builder.AddComponentParameter(33, "Variant", Variant.Filled);
        builder.AddComponentParameter(34, "StartIcon", ResetIcon);
        // The reset button stays disabled while Reset is running, so the confirmation cannot be
        // reopened during a reset.
        builder.AddComponentParameter(35, "Disabled", _resetting);
        // This button only opens the confirmation dialog below. The server call happens when the
        // dialog's Reset button is pressed.
        builder.AddComponentParameter(36, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _confirmOpen = true; }));
        builder.AddAttribute(37, "ChildContent", (RenderFragment)(b => b.AddContent(38, "Reset standard reports")));
        builder.CloseComponent();

        builder.CloseElement();

        builder.OpenComponent<MudDialog>(39);
        // Visible and VisibleChanged bind the dialog to _confirmOpen in both directions, so a
        // close raised by the dialog itself writes false back into the field.
        builder.AddComponentParameter(40, "Visible", _confirmOpen);
        builder.AddComponentParameter(41, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => { _confirmOpen = value; }));
        builder.AddAttribute(42, "TitleContent", (RenderFragment)(b =>
        {
            b.OpenComponent<MudText>(43);
            b.AddComponentParameter(44, "Typo", Typo.h6);
            b.AddAttribute(45, "ChildContent", (RenderFragment)(t => t.AddContent(46, "Reset standard reports?")));
            b.CloseComponent();
        }));
        builder.AddAttribute(47, "DialogContent", (RenderFragment)(b =>
        {
            b.OpenComponent<MudText>(48);
            b.AddAttribute(49, "ChildContent", (RenderFragment)(t => t.AddContent(50, "This reloads the default report set from the current application version.")));
            b.CloseComponent();
        }));
        builder.AddAttribute(51, "DialogActions", (RenderFragment)(b =>
        {
            b.OpenComponent<MudButton>(52);
            b.AddComponentParameter(53, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _confirmOpen = false; }));
            b.AddAttribute(54, "ChildContent", (RenderFragment)(t => t.AddContent(55, "Cancel")));
            b.CloseComponent();

            b.OpenComponent<MudButton>(56);
            b.AddComponentParameter(57, "Color", Color.Error);
            b.AddComponentParameter(58, "Variant", Variant.Filled);
            // The confirm button runs Reset, which closes the dialog itself before contacting the
            // server.
            b.AddComponentParameter(59, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
            b.AddAttribute(60, "ChildContent", (RenderFragment)(t => t.AddContent(61, "Reset")));
            b.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudDataGrid<AdminReportDto>>(62);
        // When the orphan switch is on, Filtered builds a new list on each render; when it is off,
        // the grid receives _reports itself. The cast matches the grid's Items parameter type.
        builder.AddComponentParameter(63, "Items", (IEnumerable<AdminReportDto>)Filtered);
        builder.AddComponentParameter(64, "Loading", _loading);
        builder.AddComponentParameter(65, "Dense", true);
        builder.AddComponentParameter(66, "Hover", true);
        builder.AddComponentParameter(67, "Striped", true);
        builder.AddComponentParameter(68, "Elevation", 1);
        // Together with Grouping on the Category column, this groups rows by category, and
        // GroupExpanded shows every group opened.
        builder.AddComponentParameter(69, "Groupable", true);
        builder.AddComponentParameter(70, "GroupExpanded", true);
        // The grid reports its selection through SelectedItemsChanged. OnSelectedItemsSet may
        // store fewer items than the grid offered, so default rows do not stay selected.
        builder.AddComponentParameter(71, "MultiSelection", true);
        builder.AddComponentParameter(72, "SelectedItems", _selected);
        builder.AddComponentParameter(73, "SelectedItemsChanged", EventCallback.Factory.Create<HashSet<AdminReportDto>>(this, OnSelectedItemsSet));
        builder.AddAttribute(74, "Columns", (RenderFragment)(b =>
        {
            // The select column supplies the per-row checkboxes used for multi-selection.
            b.OpenComponent<SelectColumn<AdminReportDto>>(75);
            b.CloseComponent();

            b.OpenComponent<PropertyColumn<AdminReportDto, string>>(76);
            // The property is passed as an expression tree rather than a delegate, which is why
            // System.Linq.Expressions is imported. The grid uses it to read the value for display,
            // sorting and grouping.
            b.AddComponentParameter(77, "Property", (Expression<Func<AdminReportDto, string>>)(r => r.Category));
            b.AddComponentParameter(78, "Title", "Category");
            b.AddComponentParameter(79, "Grouping", true);
            b.CloseComponent();

            b.OpenComponent<PropertyColumn<AdminReportDto, string>>(80);
            b.AddComponentParameter(81, "Property", (Expression<Func<AdminReportDto, string>>)(r => r.Title));
            b.AddComponentParameter(82, "Title", "Title");
            b.CloseComponent();

            b.OpenComponent<TemplateColumn<AdminReportDto>>(83);
            b.AddComponentParameter(84, "Title", "Assigned to");
            b.AddComponentParameter(85, "Sortable", (bool?)false);
            // CellTemplate is a RenderFragment of CellContext: the outer lambda receives the row's
            // context and the inner lambda writes that cell's content.
            b.AddComponentParameter(86, "CellTemplate", (RenderFragment<CellContext<AdminReportDto>>)(context => cell =>
            {
                // This is the same test Filtered uses. A custom report with zero tenants shows the
                // Orphaned chip, while a default report with zero tenants falls through and shows
                // "0 tenant(s)".
                if (!context.Item.IsDefault && context.Item.AssignedTenantCount == 0)
                {
                    cell.OpenComponent<MudChip<string>>(87);
                    cell.AddComponentParameter(88, "Color", Color.Warning);
                    cell.AddComponentParameter(89, "Size", Size.Small);
                    cell.AddAttribute(90, "ChildContent", (RenderFragment)(t => t.AddContent(91, "Orphaned")));
                    cell.CloseComponent();
                    return;
                }

                cell.OpenComponent<MudText>(92);
                cell.AddComponentParameter(93, "Typo", Typo.body2);
                cell.AddAttribute(94, "ChildContent", (RenderFragment)(t =>
                {
                    // The count and the fixed suffix are separate nodes, so a report assigned to
                    // two tenants shows "2 tenant(s)".
                    t.AddContent(95, context.Item.AssignedTenantCount);
                    t.AddContent(96, " tenant(s)");
                }));
                cell.CloseComponent();
            }));
            b.CloseComponent();

            b.OpenComponent<TemplateColumn<AdminReportDto>>(97);
            b.AddComponentParameter(98, "Title", "Type");
            b.AddComponentParameter(99, "Sortable", (bool?)false);
            b.AddComponentParameter(100, "CellTemplate", (RenderFragment<CellContext<AdminReportDto>>)(context => cell =>
            {
                // IsDefault alone decides the chip: true gives Default, and anything else gives
                // Custom.
                if (context.Item.IsDefault)
                {
                    cell.OpenComponent<MudChip<string>>(101);
                    cell.AddComponentParameter(102, "Color", Color.Info);
                    cell.AddComponentParameter(103, "Size", Size.Small);
                    cell.AddAttribute(104, "ChildContent", (RenderFragment)(t => t.AddContent(105, "Default")));
                    cell.CloseComponent();
                    return;
                }

                cell.OpenComponent<MudChip<string>>(106);
                cell.AddComponentParameter(107, "Color", Color.Default);
                cell.AddComponentParameter(108, "Size", Size.Small);
                cell.AddAttribute(109, "ChildContent", (RenderFragment)(t => t.AddContent(110, "Custom")));
                cell.CloseComponent();
            }));
            b.CloseComponent();

            b.OpenComponent<TemplateColumn<AdminReportDto>>(111);
            b.AddComponentParameter(112, "Title", "Actions");
            b.AddComponentParameter(113, "Sortable", (bool?)false);
            b.AddComponentParameter(114, "CellTemplate", (RenderFragment<CellContext<AdminReportDto>>)(context => cell =>
            {
                cell.OpenComponent<MudButton>(115);
                cell.AddComponentParameter(116, "Size", Size.Small);
                cell.AddComponentParameter(117, "StartIcon", AssignIcon);
                // The lambda captures context.Item, so each row's button opens the dialog for its
                // own report.
                cell.AddComponentParameter(118, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenAssignDialog(context.Item)));
                cell.AddAttribute(119, "ChildContent", (RenderFragment)(t => t.AddContent(120, "Assign")));
                cell.CloseComponent();
            }));
            b.CloseComponent();
        }));
        // This text appears whenever Items is empty, including when the orphan filter removes
        // every row.
        builder.AddAttribute(121, "NoRecordsContent", (RenderFragment)(b =>
        {
            b.OpenComponent<MudText>(122);
            b.AddComponentParameter(123, "Typo", Typo.body2);
            b.AddComponentParameter(124, "Class", "pa-4");
            b.AddAttribute(125, "ChildContent", (RenderFragment)(t => t.AddContent(126, "No reports found.")));
            b.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <inheritdoc />
    protected override async Task OnInitializedAsync()
    {
        // Load runs once when the component starts. Because _loading begins as true, the grid
        // shows its loading state until the first fetch ends.
        await Load();
    }

    /// <summary>
    /// Loads all reports and clears the selection.
    /// </summary>
    private async Task Load()
    {
        // The flag is set again here because Load is also called after delete, reset and assign,
        // not only at startup.
        _loading = true;
        try
        {
            // A client is obtained for the current user on each call, and its report service
            // returns the full admin list.
            _reports = await RestClientFactory.ForCurrentUser().CreateReportService().GetAdminReports(CancellationToken.None);
            // The selection is cleared only when the fetch succeeds. After a failure, both the
            // previous list and the previous selection stay in place.
            _selected = new HashSet<AdminReportDto>();
        }
        catch (HttpRequestException ex)
        {
            // The status code is preferred when present. A 403 response, for example, yields
            // "Could not load the report list: Forbidden", while a request with no status, such as
            // a connection failure, falls back to the exception message.
            _error = "Could not load the report list: " + (ex.StatusCode?.ToString() ?? ex.Message);
        }
        finally
        {
            // The finally block clears the loading state even when an exception other than
            // HttpRequestException escapes.
            _loading = false;
        }
    }

    /// <summary>
    /// Filters standard reports out of the grid's selection. Standard reports cannot
    /// be deleted.
    /// </summary>
    private void OnSelectedItemsSet(HashSet<AdminReportDto> selected)
    {
        // A new set is stored rather than the grid's own one. If the grid passes one default and
        // one custom report, only the custom report is kept.
        _selected = selected.Where(r => !r.IsDefault).ToHashSet();
    }

    /// <summary>
    /// Bulk-deletes the selected reports. Standard report ids are skipped.
    /// </summary>
    private async Task DeleteSelected()
    {
        // The selection is filtered again before sending. If no ids remain, the method returns
        // without calling the server.
        var ids = _selected.Where(r => !r.IsDefault).Select(r => r.Id).ToArray();
        if (ids.Length == 0)
        {
            return;
        }

        try
        {
            // All ids go to the server in one bulk call. Load runs only if that call succeeds,
            // which refreshes the grid and empties the selection.
            await RestClientFactory.ForCurrentUser().CreateReportService().BulkDeleteReports(ids, CancellationToken.None);
            await Load();
        }
        catch (HttpRequestException ex)
        {
            _error = "Could not delete the selected reports: " + (ex.StatusCode?.ToString() ?? ex.Message);
        }
    }

    /// <summary>
    /// Resets all standard reports to their defaults.
    /// </summary>
    private async Task Reset()
    {
        // The dialog is closed before the first await so it disappears while the request runs, and
        // _resetting disables the reset button for the same span.
        _confirmOpen = false;
        _resetting = true;
        try
        {
            // After the server reloads the default set, Load fetches the list again so the Default
            // and Custom chips reflect the result.
            await RestClientFactory.ForCurrentUser().CreateReportService().ResetStandardReports(CancellationToken.None);
            await Load();
        }
        catch (HttpRequestException ex)
        {
            _error = "Could not reset the standard reports: " + (ex.StatusCode?.ToString() ?? ex.Message);
        }
        finally
        {
            // The finally block re-enables the reset button whether the reset succeeded or threw.
            _resetting = false;
        }
    }

    /// <summary>
    /// Opens the assign dialog scoped to the given report and reloads the list
    /// when the dialog was saved.
    /// </summary>
    private async Task OpenAssignDialog(AdminReportDto report)
    {
        // Tenants and current visibility are fetched before the dialog opens, so it starts with
        // the saved assignment state. An HttpRequestException from these calls is shown in _error.
        try
        {
            var service = RestClientFactory.ForCurrentUser();
            // Tenants and the report's current visibility are fetched one after the other on the
            // same client, and either failure skips opening the dialog.
            var tenants = await service.CreateTenantsService().GetTenants(CancellationToken.None);
            var visibility = await service.CreateReportService().GetReportVisibility(report.Id, CancellationToken.None);

            // Parameters are keyed by expressions on AssignTenantsDialog's properties. The OnSave
            // delegate captures report.Id, so any ids the dialog passes to it are sent to
            // MakeVisibleForTenants for this report only.
            var parameters = new DialogParameters<AssignTenantsDialog>
            {
                { x => x.Tenants, tenants },
                { x => x.AssignedTenantIds, visibility.VisibleForTenantList },
                { x => x.OnSave, ids => RestClientFactory.ForCurrentUser().CreateReportService().MakeVisibleForTenants(report.Id, ids, CancellationToken.None) }
            };

            // The report title is quoted in the dialog heading so the administrator can see which
            // report is being assigned.
            var dialog = await DialogService.ShowAsync<AssignTenantsDialog>("Assign \"" + report.Title + "\" to tenants", parameters);
            // Awaiting Result suspends this handler until the dialog closes.
            var result = await dialog.Result;
            // The list is reloaded only when the dialog closed without being canceled. A cancel
            // leaves the grid and selection as they were.
            if (result is not null && !result.Canceled)
            {
                await Load();
            }
        }
        catch (HttpRequestException ex)
        {
            // The message prefix distinguishes a failure here from a load, delete or reset
            // failure, since they all share _error.
            _error = "Could not load the assignment data: " + (ex.StatusCode?.ToString() ?? ex.Message);
        }
    }
}
