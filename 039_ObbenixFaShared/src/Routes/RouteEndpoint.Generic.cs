/*
 * Subclasses of RouteEndpoint for routes with one, two or three typed parameters. Each hides the
 * parameterless Client with an overload that fails compilation, so callers must use the argument
 * overload, which Render escapes and fills into the template.
 */
using System;

namespace Obbenix.Fa.Shared.Routes;

public sealed class RouteEndpoint<T>(string fullPathTemplate) : RouteEndpoint(fullPathTemplate)
{
    /// <summary>
    /// Because this hides the base Client rather than overriding it, a call through a RouteEndpoint
    /// reference still returns the raw template.
    /// </summary>
    [Obsolete("This endpoint has a route parameter; call Client(arg) instead.", error: true)]
    public new string Client() => throw new NotSupportedException();

    /// <summary>
    /// Each argument fills the next positional placeholder in order.
    /// </summary>
    public string Client(T arg) => Render(arg!);
}

public sealed class RouteEndpoint<T1, T2>(string fullPathTemplate) : RouteEndpoint(fullPathTemplate)
{
    [Obsolete("This endpoint has route parameters; call Client(a, b) instead.", error: true)]
    public new string Client() => throw new NotSupportedException();

    public string Client(T1 a, T2 b) => Render(a!, b!);
}

public sealed class RouteEndpoint<T1, T2, T3>(string fullPathTemplate) : RouteEndpoint(fullPathTemplate)
{
    [Obsolete("This endpoint has route parameters; call Client(a, b, c) instead.", error: true)]
    public new string Client() => throw new NotSupportedException();

    public string Client(T1 a, T2 b, T3 c) => Render(a!, b!, c!);
}
