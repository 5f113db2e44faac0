/*
 * Shows the administrator sign-in form and, on a valid submit, runs SignIn. SignIn trades the
 * typed user name and password for an access token, builds a second client around that token and
 * reads its roles. It rejects accounts without administrator rights. Otherwise it stores a claims
 * principal and the token in AdminAuthState, notifies the authentication state provider and
 * navigates to /admin. _busy locks the form while this runs, and _error feeds the alert rendered
 * between the password field and the button.
 */
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Obbenix.Fa.Admin.Application.Authentication;
using Obbenix.Fa.Admin.Application.Components.Layout;
using Obbenix.Fa.Admin.Application.Rest;

namespace Obbenix.Fa.Admin.Application.Components.Pages;

[Route("/admin/login")]
[Layout(typeof(EmptyLayout))]
public class Login : ComponentBase
{
    /// <summary>
    /// A single instance that keeps the typed values across renders; the form and both fields read
    /// and write it.
    /// </summary>
    private readonly LoginModel _model = new();
    /// <summary>
    /// True while SignIn runs; it disables both fields and the button and swaps the button text,
    /// which blocks a second submit during the request.
    /// </summary>
    private bool _busy;
    private string? _error;

    [Inject] private IAdminRestClientFactory RestClientFactory { get; set; } = default!;
    [Inject] private AdminAuthState AuthState { get; set; } = default!;
    [Inject] private AuthenticationStateProvider AuthStateProvider { get; set; } = default!;
    [Inject] private NavigationManager Navigation { get; set; } = default!;

    /// <summary>
    /// The integers are Blazor sequence numbers that must stay fixed to their position in the code
    /// so render diffs line up.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Sign in — Obbenix Administration")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenComponent<MudContainer>(4);
        builder.AddComponentParameter(5, "MaxWidth", MaxWidth.ExtraSmall);
        builder.AddComponentParameter(6, "Class", "mt-16");
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<MudPaper>(8);
            container.AddComponentParameter(9, "Class", "pa-8");
            container.AddComponentParameter(10, "Elevation", 4);
            container.AddAttribute(11, "ChildContent", (RenderFragment)(paper =>
            {
                paper.OpenComponent<MudText>(12);
                paper.AddComponentParameter(13, "Typo", Typo.h5);
                paper.AddComponentParameter(14, "GutterBottom", true);
                paper.AddAttribute(15, "ChildContent", (RenderFragment)(text => text.AddContent(16, "Obbenix Administration")));
                paper.CloseComponent();
                paper.AddMarkupContent(17, "\r\n        ");

                paper.OpenComponent<MudText>(18);
                paper.AddComponentParameter(19, "Typo", Typo.body2);
                paper.AddComponentParameter(20, "Class", "mb-4");
                paper.AddAttribute(21, "ChildContent", (RenderFragment)(text => text.AddContent(22, "Administrator sign-in.")));
                paper.CloseComponent();
                paper.AddMarkupContent(23, "\r\n\r\n        ");

                paper.OpenComponent<EditForm>(24);
                paper.AddComponentParameter(25, "Model", _model);
                // SignIn is reached only through OnValidSubmit, that is, after the EditForm's
                // validation passes.
                paper.AddComponentParameter(26, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, SignIn));
                paper.AddAttribute(27, "ChildContent", (RenderFragment<EditContext>)(context => form =>
                {
                    form.OpenComponent<MudTextField<string>>(28);
                    form.AddComponentParameter(29, "Label", "User");
                    form.AddComponentParameter(30, "Variant", Variant.Outlined);
                    form.AddComponentParameter(31, "Class", "mb-3");
                    form.AddComponentParameter(32, "Disabled", _busy);
                    form.AddComponentParameter(33, "Value", _model.User);
                    // Value plus ValueChanged form a manual two-way binding; without this
                    // callback, typed text would never reach _model.
                    form.AddComponentParameter(34, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.User = value));
                    form.CloseComponent();
                    form.AddMarkupContent(35, "\r\n            ");

                    form.OpenComponent<MudTextField<string>>(36);
                    form.AddComponentParameter(37, "Label", "Password");
                    form.AddComponentParameter(38, "Variant", Variant.Outlined);
                    form.AddComponentParameter(39, "InputType", InputType.Password);
                    form.AddComponentParameter(40, "Class", "mb-3");
                    form.AddComponentParameter(41, "Disabled", _busy);
                    form.AddComponentParameter(42, "Value", _model.Password);
                    form.AddComponentParameter(43, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.Password = value));
                    form.CloseComponent();

                    if (_error != null)
                    {
                        form.OpenComponent<MudAlert>(44);
                        form.AddComponentParameter(45, "Severity", Severity.Error);
                        form.AddComponentParameter(46, "Class", "mb-3");
                        form.AddAttribute(47, "ChildContent", (RenderFragment)(alert => alert.AddContent(48, _error)));
                        form.CloseComponent();
                    }

                    form.OpenComponent<MudButton>(49);
                    form.AddComponentParameter(50, "ButtonType", ButtonType.Submit);
                    form.AddComponentParameter(51, "Variant", Variant.Filled);
                    form.AddComponentParameter(52, "Color", Color.Primary);
                    form.AddComponentParameter(53, "FullWidth", true);
                    form.AddComponentParameter(54, "Disabled", _busy);
                    form.AddAttribute(55, "ChildContent", (RenderFragment)(button => button.AddContent(56, _busy ? "Signing in…" : "Sign in")));
                    form.CloseComponent();
                }));
                paper.CloseComponent();
            }));
            container.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The error is cleared and _busy set before the first await, so the render during the request
    /// shows the locked form without a stale alert.
    /// </summary>
    private async Task SignIn()
    {
        _busy = true;
        _error = null;

        try
        {
            // The token request goes through a client created without a token; afterwards only the
            // returned access token is used.
            var loginClient = RestClientFactory.Create();
            var token = await loginClient.CreateAuthenticationService().GetToken(_model.User, _model.Password);

            var tokenService = RestClientFactory.Create(token.AccessToken).CreateTokenService();
            // A valid login lacking administrator rights stops here. The return still passes
            // through finally, which clears _busy, and no authentication state is stored.
            if (!tokenService.IsAdministrator)
            {
                _error = "This account is not authorized to use the administration UI.";
                return;
            }

            // One Role claim per role in the token plus a Name claim with the typed user name;
            // roles Administrator and Reader, for example, give three claims.
            var claims = tokenService.GetRoles()
                .Select(role => new Claim(ClaimTypes.Role, role))
                .Append(new Claim(ClaimTypes.Name, _model.User));

            // The non-empty authentication type makes the identity count as authenticated. Naming
            // ClaimTypes.Name and ClaimTypes.Role as the name and role types lets Identity.Name
            // and IsInRole read these claims, which role checks such as the one on /admin rely on.
            var identity = new ClaimsIdentity(claims, "ObbenixAdmin", ClaimTypes.Name, ClaimTypes.Role);
            // The principal and token are stored before the notification. The cast below throws
            // InvalidCastException unless the registered provider is an
            // AdminAuthenticationStateProvider.
            AuthState.SignIn(new ClaimsPrincipal(identity), token.AccessToken);
            ((AdminAuthenticationStateProvider)AuthStateProvider).NotifyAuthenticationStateChanged();

            Navigation.NavigateTo("/admin");
        }
        catch (HttpRequestException)
        {
            // Every HttpRequestException inside the try, whether from the token request or a later
            // call, is reported with this one message.
            _error = "Invalid credentials.";
        }
        finally
        {
            _busy = false;
        }
    }

    /// <summary>
    /// Both strings start empty, so an untouched field is submitted as an empty string rather than
    /// null.
    /// </summary>
    private sealed class LoginModel
    {
        public string User { get; set; } = String.Empty;
        public string Password { get; set; } = String.Empty;
    }
}
