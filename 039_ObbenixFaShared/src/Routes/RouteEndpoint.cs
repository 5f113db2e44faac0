using System;
using System.Text.RegularExpressions;

namespace Obbenix.Fa.Shared.Routes;

/// <summary>
/// Read-only view of a typed route, shared by the client and server.
/// Build the <see cref="ClientTemplate"/> straight from the route string by stripping
/// the shared API prefix and replacing each named placeholder with a positional one.
/// </summary>
public class RouteEndpoint
{
    private const string ApiPrefix = "/api/finance/v1/";
    /// <summary>
    /// Matches each {name} placeholder. Numbering follows order of appearance, so arguments must be
    /// passed in the order the values appear in the route.
    /// </summary>
    private static readonly Regex Placeholder = new("{[^}]+}", RegexOptions.Compiled);

    public string Server { get; }
    protected string ClientTemplate { get; }

    public RouteEndpoint(string fullPath)
    {
        Server = fullPath;
        ClientTemplate = ToClientTemplate(fullPath);
    }

    /// <summary>The relative route, with placeholders made positional.</summary>
    public virtual string Client() => ClientTemplate;

    /// <summary>
    /// Invariant culture makes numbers and dates in the address format the same whatever the
    /// client's culture.
    /// </summary>
    protected string Render(params object[] args) =>
        string.Format(System.Globalization.CultureInfo.InvariantCulture, ClientTemplate,
            Array.ConvertAll<object, object>(args, EscapeSegment));

    private static object EscapeSegment(object arg) => Uri.EscapeDataString(arg switch
    {
        DateTime d => d.ToString("o", System.Globalization.CultureInfo.InvariantCulture),
        DateTimeOffset d => d.ToString("o", System.Globalization.CultureInfo.InvariantCulture),
        _ => Convert.ToString(arg, System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty
    });

    private static string ToClientTemplate(string server)
    {
        // "/api/finance/v1/reports/year/{year}" -> "reports/year/{0}"
        var rest = server.StartsWith(ApiPrefix, StringComparison.Ordinal)
            ? server[ApiPrefix.Length..]
            : server.TrimStart('/');

        // The counter is local to each call, so every template numbers its placeholders from 0,
        // e.g. "a/{x}/b/{y}" becomes "a/{0}/b/{1}".
        var index = 0;
        return Placeholder.Replace(rest, _ => "{" + index++ + "}");
    }
}
