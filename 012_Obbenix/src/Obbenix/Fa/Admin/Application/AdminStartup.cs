/*
 * Registers and maps the admin UI. AddAdminModule adds interactive server Razor components,
 * MudBlazor, core authorization, cascading authentication state and the scoped admin services.
 * MapAdminModule maps the App root with the interactive server render mode, which depends on those
 * registrations.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor.Services;
using Obbenix.Fa.Admin.Application.Authentication;
using Obbenix.Fa.Admin.Application.Components;
using Obbenix.Fa.Admin.Application.Rest;

namespace Obbenix.Fa.Admin.Application;

public static class AdminStartup
{
    public static IServiceCollection AddAdminModule(this IServiceCollection services)
    {
        services
            .AddRazorComponents()
            .AddInteractiveServerComponents();

        services.AddMudServices();
        services.AddAuthorizationCore();
        services.AddCascadingAuthenticationState();
        // Scoped, so each user connection gets one instance, and the REST client factory reads the
        // token from it.
        services.AddScoped<AdminAuthState>();
        services.AddScoped<Microsoft.AspNetCore.Components.Authorization.AuthenticationStateProvider, AdminAuthenticationStateProvider>();
        services.AddScoped<IAdminRestClientFactory, AdminRestClientFactory>();

        return services;
    }

    public static IApplicationBuilder UseAdminModule(this IApplicationBuilder app)
    {
        return app;
    }

    public static IEndpointRouteBuilder MapAdminModule(this IEndpointRouteBuilder endpoints)
    {
        endpoints.MapRazorComponents<App>()
            .AddInteractiveServerRenderMode()
            .AllowAnonymous();

        return endpoints;
    }
}
