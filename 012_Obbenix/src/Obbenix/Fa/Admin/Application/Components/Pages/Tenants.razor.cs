/*
 * Loads the tenant status list once, when the page initializes, and tracks a loading flag and an
 * error message alongside it. Only HTTP request failures become a message. Other exceptions
 * propagate, but the finally block still clears the loading flag.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Obbenix.Fa.Admin.Application.Rest;
using Obbenix.Fa.Rest.Client.Services.Tenants;

namespace Obbenix.Fa.Admin.Application.Components.Pages;

[Authorize(Roles = "Administrator")]
[Route("/admin/tenants")]
public partial class Tenants
{
    [Inject] private IAdminRestClientFactory RestClientFactory { get; set; } = default!;
    [Inject] private NavigationManager Navigation { get; set; } = default!;

    /// <summary>
    /// Starts empty so that it can be read before a load finishes or after one fails.
    /// </summary>
    private IReadOnlyList<TenantStatusDto> _tenants = [];
    private bool _loading = true;
    private string? _error;

    /// <summary>
    /// Joins the tenant and database unavailability reasons, skipping blank ones.
    /// </summary>
    private static string FailureReason(TenantStatusDto tenant)
    {
        // For example, "Offline" and a whitespace-only reason give "Offline", and two blank
        // reasons give an empty string.
        IEnumerable<string> reasons = new[] { tenant.UnavailableReason, tenant.DbUnavailableReason }
            .Where(r => !string.IsNullOrWhiteSpace(r));
        return string.Join(" ", reasons);
    }

    protected override async Task OnInitializedAsync()
    {
        try
        {
            var client = RestClientFactory.ForCurrentUser().CreateTenantsService();
            _tenants = await client.GetTenants(CancellationToken.None);
        }
        catch (HttpRequestException exception)
        {
            // Uses the HTTP status code when the exception carries one and falls back to the
            // exception message otherwise.
            _error = $"Could not load the tenant list: {exception.StatusCode?.ToString() ?? exception.Message}";
        }
        finally
        {
            _loading = false;
        }
    }
}
