using System.Net.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using Obbenix.Fa.Admin.Application.Rest;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

namespace Obbenix.Fa.Admin.Application.Components.Pages;

/// <summary>
/// System-wide attachment (manual) management — list of all attachments.
/// Each row carries an "AssignedTenantCount" that's 0 for orphans (not assigned to any tenant)
/// and N otherwise; the toolbar has an "orphan-only" switch which filters client-side without
/// an extra round-trip.
/// The destructive "Delete selected" button deletes the checked attachments. Each row also
/// exposes an "Assign" action which opens a per-attachment tenant-list dialog.
/// </summary>
[Authorize(Roles = "Administrator")]
[Route("/admin/attachments")]
public partial class Attachments
{
    private IReadOnlyList<AdminAttachmentDto> _attachments = Array.Empty<AdminAttachmentDto>();
    private HashSet<AdminAttachmentDto> _selected = new();
    private bool _loading = true;
    private bool _orphanOnly;
    private string? _error;

    [Inject] private IAdminRestClientFactory RestClientFactory { get; set; } = null!;
    [Inject] private IDialogService DialogService { get; set; } = null!;

    /// <summary>
    /// Recomputed on every render, so toggling the switch filters locally; with the switch off the
    /// full list is returned as-is, not a copy.
    /// </summary>
    private IReadOnlyList<AdminAttachmentDto> Filtered =>
        _orphanOnly
            ? _attachments.Where(a => a.AssignedTenantCount == 0).ToList()
            : _attachments;

    protected override async Task OnInitializedAsync()
    {
        await Load();
    }

    private async Task Load()
    {
        _loading = true;
        try
        {
            var service = RestClientFactory.ForCurrentUser().CreateAttachmentsService();
            _attachments = await service.GetAdminAttachments();
            // Selection is reset after each successful load because the grid gets new row objects,
            // and stale ones would keep the delete count and ids from the old list.
            _selected = new HashSet<AdminAttachmentDto>();
        }
        catch (HttpRequestException ex)
        {
            // On failure the previous list and selection stay in place; the error is never cleared
            // here, so a later successful load still shows it.
            _error = $"Could not load the attachment list: {ex.StatusCode?.ToString() ?? ex.Message}";
        }
        finally
        {
            _loading = false;
        }
    }

    private void OnSelectedItemsChanged(HashSet<AdminAttachmentDto> selected) => _selected = selected;

    private async Task DeleteSelected()
    {
        var ids = _selected.Select(a => a.Id).ToArray();
        // Guards against a call with no ids even though the button is disabled when nothing is
        // checked.
        if (ids.Length == 0) return;
        try
        {
            var service = RestClientFactory.ForCurrentUser().CreateAttachmentsService();
            await service.BulkDeleteAttachments(ids);
            // Reloads only after the delete succeeds, which also clears the selection.
            await Load();
        }
        catch (HttpRequestException ex)
        {
            _error = $"Could not delete the selected attachments: {ex.StatusCode?.ToString() ?? ex.Message}";
        }
    }

    /// <summary>
    /// Show the per-attachment "Assign to tenants" dialog for a single attachment row. Loads the
    /// tenant list and the attachment's currently-assigned tenant IDs, then opens the dialog
    /// seeded with both lists. On save, the dialog's selection is sent to the server, and the
    /// grid is reloaded afterwards so the "Assigned to" column reflects the new state.
    /// </summary>
    private async Task OpenAssignDialog(AdminAttachmentDto attachment)
    {
        var service = RestClientFactory.ForCurrentUser();

        // Failures while loading tenants or visibility are not caught here, so no dialog opens.
        var tenants = await service.CreateTenantsService().GetTenants();
        var visibility = await service.CreateAttachmentsService().GetAttachmentVisibility(attachment.Id);

        var parameters = new DialogParameters<AssignTenantsDialog>
        {
            { x => x.Tenants, tenants },
            { x => x.AssignedTenantIds, visibility.VisibleForTenantList },
            { x => x.OnSave, tenantIds => RestClientFactory.ForCurrentUser()
                .CreateAttachmentsService()
                .MakeVisibleForTenants(attachment.Id, tenantIds) }
        };

        var dialog = await DialogService.ShowAsync<AssignTenantsDialog>(
            $"Assign \"{attachment.Title}\" to tenants", parameters);
        var result = await dialog.Result;

        // A dismissed dialog or a null result leaves the grid unchanged; only a confirmed save
        // triggers a reload of the counts.
        if (result is not null && !result.Canceled)
        {
            await Load();
        }
    }
}
