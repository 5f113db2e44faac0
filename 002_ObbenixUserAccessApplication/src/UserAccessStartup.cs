/*
 * Registers the user-access module. This covers JWT bearer authentication whose signature check
 * defers to the registered authentication service, an administrator role policy, singletons built
 * from caller-supplied factories, validators, and MediatR handlers with three pipeline behaviours.
 * UseUserAccess places the custom middleware ahead of the framework's authentication and
 * authorization, so the middleware may set the user before the JWT handler runs.
 */
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using System.IdentityModel.Tokens.Jwt;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.UserAccess.Application.Behaviour;
using Obbenix.UserAccess.Application.Behaviuor;
using Obbenix.UserAccess.Application.Common.Interfaces;


namespace Obbenix.UserAccess.Application;
public static class UserAccessStartup
{
    public static IMvcBuilder AddUserAccessControllers(this IMvcBuilder mvcBuilder)
    {
        mvcBuilder.AddApplicationPart(typeof(UserAccessStartup).Assembly);
        return mvcBuilder;
    }
    public static IServiceCollection AddUserAccess(this IServiceCollection services, Func<IAuthenticationService> authServiceFactory, Func<ICurrentUserAccountService> permissionServiceFactory,ILogger logger)
    {
        
        // The options resolve IAuthenticationService from the container, which is the singleton
        // registered below from authServiceFactory, so the JWT handler and JwtMiddleware verify
        // tokens through the same instance.
        services.AddOptions<JwtBearerOptions>(JwtBearerDefaults.AuthenticationScheme).Configure<IAuthenticationService>((options, authenticationService) =>
        {
            options.UseSecurityTokenValidators = true;
            options.TokenValidationParameters = new TokenValidationParameters
            {
                ValidateIssuer = false,
                ValidateAudience = false,
                ValidateLifetime = false,
                SignatureValidator = (token, parameters) =>
                {
                    // A null return makes signature validation fail; any
                    // SuccessFullValidateTokenResult is accepted, and the raw string is parsed
                    // into a JwtSecurityToken.
                    var validationResult = authenticationService.VerifyToken(token);
                    if(validationResult is not SuccessFullValidateTokenResult verifyResult)
                        return null;
                    return new JwtSecurityToken(token);
                },
                NameClaimType = System.Security.Claims.ClaimTypes.NameIdentifier
            };
        });

        services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer("Bearer", options =>
        {
            options.Events = new JwtBearerEvents()
            {
                OnMessageReceived = context =>
                {
                    // Clients can pass the token as an access_token query value, but it is taken
                    // only for paths under /hubs; other requests keep the usual header lookup.
                    var accessToken = context.Request.Query["access_token"];
                    var path = context.HttpContext.Request.Path;    

                    if (!string.IsNullOrEmpty(accessToken) && path.StartsWithSegments("/hubs"))
                    {
                        context.Token = accessToken;
                    }

                    return Task.CompletedTask;
                }
            };
        });
        
        services.AddAuthorization(options => {
            options.AddPolicy("AdminOnly", policy => {
                policy.RequireRole("Administrator");
            });
        });
        
        // Each factory runs once, on first resolution, because these services are singletons.
        services.AddSingleton<IAuthenticationService>(_ => authServiceFactory());
        services.AddSingleton(_ => logger);
        services.AddSingleton<IAuthorizationMiddlewareResultHandler, LoggingAuthorizationMiddlewareResultHandler>(); 
        services.AddSingleton<ICurrentUserAccountService>(_ => permissionServiceFactory());
        services.AddValidatorsFromAssembly(typeof(UserAccessStartup).Assembly);

        services.AddMediatR(c => {
            c.RegisterServicesFromAssembly(typeof(UserAccessStartup).Assembly);
            // Behaviours wrap in registration order, so exception handling is outermost, then
            // authorization, then validation, before the handler.
            c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(UnhandledExceptionBehaviour<,>), ServiceLifetime.Transient);
            c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(AuthorizationBehaviour<,>), ServiceLifetime.Transient);
            c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(ValidationBehaviour<,>), ServiceLifetime.Transient);
        });

        return services;
    }


    public static IApplicationBuilder UseUserAccess(this IApplicationBuilder app)
    {
        app.UseMiddleware<JwtMiddleware>();
        app.UseAuthentication();
        app.UseAuthorization();
        return app;
    }
}
