/*
 * Registers the API explorer and the Swagger generator with a single v1 document, whose
 * description includes the build's file version. It adds the enum and Tenant-Id filters, declares
 * a JWT bearer scheme and applies it to every operation, groups operations by group or controller
 * name, and leaves out health endpoints.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;
using System;
using System.Linq;
using Obbenix.Modules.Api.Filters;
using Microsoft.AspNetCore.Mvc.Controllers;
namespace Obbenix.Modules.Api.StartupExtensions;

public static class ConfigureSwagger
{
    public static IServiceCollection AddSwagger(this IServiceCollection services)
    {
        services.AddEndpointsApiExplorer();

        services.AddSwaggerGen(options =>
        {
            // Schema ids use the full type name with the nested-type "+" turned into ".", so
            // Outer+Inner becomes Namespace.Outer.Inner and same-named types in different
            // namespaces do not collide.
            options.CustomSchemaIds(type => type.ToString().Replace("+", "."));

            // Document enums as integers in swagger using descriptive names
            options.SchemaFilter<EnumDocumentationSchemaFilter>();

            options.SwaggerDoc("v1", new OpenApiInfo
            {
                Title = "Obbenix.Accounting.Api",
                Version = "v1",
                Description = $"Obbenix Financials Service HTTP API (build {Fa.BuildingBlocks.Application.Helpers.Utils.GetFileVersion()})",
                TermsOfService = new Uri("https://accounting.example"),
            });

            options.OperationFilter<TenantHeaderFilter>();

            options.AddSecurityDefinition("Bearer", new OpenApiSecurityScheme
            {
                Name = "Bearer",
                Type = SecuritySchemeType.Http,
                BearerFormat = "JWT",
                In = ParameterLocation.Header,
                Scheme = "bearer",
                Description = "Please insert JWT token into field"
            });

            // The empty scope list applies the Bearer scheme to all operations without requiring
            // scopes.
            options.AddSecurityRequirement(new OpenApiSecurityRequirement
                    {
                        {   new OpenApiSecurityScheme {
                                Reference = new OpenApiReference { Type = ReferenceType.SecurityScheme, Id = "Bearer" }
                            },
                        Array.Empty<string>() }

                    });

            options.TagActionsBy(api =>
            {
                if (api.GroupName != null)
                {
                    return [api.GroupName];
                }

                if (api.ActionDescriptor is ControllerActionDescriptor controllerActionDescriptor)
                {
                    return [controllerActionDescriptor.ControllerName];
                }

                // An endpoint with neither a group name nor a controller, such as an ungrouped
                // minimal API, makes document generation throw.
                throw new InvalidOperationException("Unable to determine tag for endpoint.");
            });
            // The document name is ignored here. The Contains test is case-sensitive and matches
            // "health" anywhere in the path.
            options.DocInclusionPredicate((name, api) => string.IsNullOrEmpty(api.RelativePath) || !api.RelativePath.Contains("health"));
        });
        return services;
    }
}
