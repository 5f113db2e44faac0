/*
 * Adds an optional Tenant-Id header parameter, with an example GUID value, to every operation in
 * the generated document, creating the parameter list first if the operation has none.
 */
using Microsoft.AspNetCore.Routing;
using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;
using System.Collections.Generic;

namespace Obbenix.Modules.Api.Filters;

public class TenantHeaderFilter : IOperationFilter
{
    public void Apply(OpenApiOperation operation, OperationFilterContext context)
    {
        if (operation.Parameters == null)
            operation.Parameters = new List<OpenApiParameter>();

        operation.Parameters.Add(new OpenApiParameter
        {
            Name = "Tenant-Id",
            In = ParameterLocation.Header,
            Required = false,
            Example = new OpenApiString("9933250E-BD1D-4463-981E-C46714E79EC1")
        });
    }

}
