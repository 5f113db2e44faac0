/*
 * Base for API controllers that resolves ITenantsModule from the request's service provider on
 * first access, caches it per controller, and throws if it is unregistered.
 */
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Tenants.Application.Application.Interfaces;

namespace Obbenix.Fa.Tenants.Application.Application.Common;

[ApiController]
public class ApiControllerBase : ControllerBase
{
    private ITenantsModule? _module;

    protected ITenantsModule Module =>
        _module ??= HttpContext.RequestServices.GetService(typeof(ITenantsModule)) as ITenantsModule ??
                    throw new InvalidOperationException("ITenantsModule not registered");
}
