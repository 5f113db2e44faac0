/*
 * Shows one tenant's VAT projection state to administrators and lets them reset it. Initialisation
 * builds a tenant-scoped REST client, subscribes to VAT update notifications and loads the state
 * once, and each later notification reloads it. HTTP failures while loading or resetting become a
 * message in _error instead of being thrown. Disposal ends the subscription, then the notification
 * client.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using Obbenix.Fa.Admin.Application.Rest;
using Obbenix.Fa.Rest.Client;
using Obbenix.Fa.Rest.Client.Services;
using Obbenix.Fa.Rest.Client.Services.Vats;

namespace Obbenix.Fa.Admin.Application.Components.Pages;

[Authorize(Roles = "Administrator")]
[Route("/admin/tenants/{TenantId:guid}")]
public partial class TenantDetail : IAsyncDisposable
{
    private IVatProjectionService _projectionService = null!;

    private INotificationClient<VatUpdatedNotification> _notifications = null!;

    private IDisposable? _subscription;

    private VatProjectionStateDto? _state;

    private string? _error;

    private bool _confirmOpen;

    private bool _resetting;

    [Inject]
    private IAdminRestClientFactory RestClientFactory { get; set; } = null!;

    [Parameter]
    public Guid TenantId { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The tenant is passed as a delegate over TenantId rather than as a fixed value.
        ServiceBuilder restClient = RestClientFactory.ForCurrentUser().WithTenant(() => TenantId);

        _projectionService = restClient.CreateVatProjectionService();
        _notifications = restClient.CreateVatNotificationClient();

        // InvokeAsync runs each refresh through the component's dispatcher, since notifications
        // can arrive off the render thread.
        _subscription = _notifications.NotificationsStream.Subscribe(_ =>
            InvokeAsync(Refresh));

        await Refresh();
    }

    private async Task Refresh()
    {
        try
        {
            _state = await _projectionService.GetProjectionState();
            _error = null;
        }
        catch (HttpRequestException ex)
        {
            // Shows the HTTP status code when the exception has one, otherwise its message.
            _error = $"Could not load the projection state: {ex.StatusCode?.ToString() ?? ex.Message}";
        }

        StateHasChanged();
    }

    private async Task Reset()
    {
        _confirmOpen = false;
        _resetting = true;

        try
        {
            await _projectionService.ResetProjection(TenantId);
        }
        catch (HttpRequestException ex)
        {
            _error = $"Could not reset the projection: {ex.StatusCode?.ToString() ?? ex.Message}";
        }
        finally
        {
            // Cleared in finally so the flag drops even when the reset fails; the state itself is
            // not reloaded here.
            _resetting = false;
        }
    }

    private static string Format(DateTime? value) =>
        value.HasValue
            ? value.Value.ToString("dd MMM yyyy, HH:mm:ss")
            : "Never";

    /// <summary>
    /// Any unknown state name gets the default colour.
    /// </summary>
    private static Color StateColour(string state) => state switch
    {
        "Synchronized" => Color.Success,
        "Synchronizing" => Color.Info,
        "Resetting" => Color.Warning,
        "Failed" => Color.Error,
        _ => Color.Default,
    };

    public async ValueTask DisposeAsync()
    {
        // The subscription is released before the client it listens to is disposed.
        _subscription?.Dispose();

        if (_notifications is not null)
        {
            await _notifications.DisposeAsync();
        }
    }
}
