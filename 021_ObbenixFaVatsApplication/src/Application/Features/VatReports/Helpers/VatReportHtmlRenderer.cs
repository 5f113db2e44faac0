/*
 * Fills an HTML VAT report template by visiting every element that has an id attribute and
 * replacing its content. Ids containing the ".var." marker are first rewritten to a concrete group
 * id, using the group-variable mappings valid at the report's end date. The id is then looked up
 * among values built from the tenant and the report's group amounts. A localized resource string
 * is tried only when none of those values matches, and elements matching neither stay unchanged.
 * Both lookups read resources from the assembly chosen at construction.
 */
using HtmlAgilityPack;
using Microsoft.Extensions.Localization;
using System.Globalization;
using System.Net;
using System.Reflection;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.Vats.Application.Application.Features.VatControl.Services;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Services;
using Obbenix.Fa.Vats.Application.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;

internal sealed class VatReportHtmlRenderer : IVatReportHtmlRenderer
{
    private const string VariableMarker = ".var.";

    /// <summary>
    /// Prefixes whose variable ids resolve to a mapping's display group instead of its source
    /// group.
    /// </summary>
    private static readonly HashSet<string> DisplayPlaceholderPrefixes = new()
    {
        "cipher",
        "description"
    };

    /// <summary>
    /// Uses an apostrophe as the group separator and a point as the decimal separator, so
    /// FormatAmount turns 1234567.5 into 1'234'567.50.
    /// </summary>
    private static readonly NumberFormatInfo NumberFormat = new NumberFormatInfo
    {
        NumberGroupSeparator = "'",
        NumberDecimalSeparator = "."
    };

    private readonly Assembly _resourceAssembly;

    public VatReportHtmlRenderer()
        : this(Assembly.GetExecutingAssembly())
    {
    }

    /// <summary>
    /// Lets callers supply the assembly whose resources hold the group-variable mappings; the
    /// public constructor passes the executing assembly.
    /// </summary>
    internal VatReportHtmlRenderer(Assembly resourceAssembly)
    {
        _resourceAssembly = resourceAssembly;
    }

    public string Render(string html, TenantInfo tenant, VatReportDto vatReport, IStringLocalizer localizer, CultureInfo culture)
    {
        var document = new HtmlDocument();
        document.LoadHtml(html);

        var tenantPlaceholders = CreatePlaceholders(tenant, vatReport, _resourceAssembly);
        var groupVariables = ResourceHelper.GetVatReportGroupVariables(vatReport.DateUntil, _resourceAssembly);

        foreach (var node in document.DocumentNode.Descendants())
        {
            if (node.NodeType != HtmlNodeType.Element || !node.HasAttributes)
                continue;

            var idAttribute = node.Attributes["id"];
            if (idAttribute is null)
                continue;

            var placeholderId = ResolveVariablePlaceholder(idAttribute.Value, groupVariables);

            // Computed values take precedence over localized text for the same id. Input elements
            // receive a value attribute and other elements receive HTML-encoded text, whereas
            // localized strings below are inserted as raw markup.
            if (tenantPlaceholders.TryGetValue(placeholderId, out var forcedValue))
            {
                if (node.Name == "input")
                {
                    // in case of <input id="id.value">, set the value attribute
                    node.SetAttributeValue("value", forcedValue);
                }
                else
                {
                    // otherwise set inner html as text
                    node.InnerHtml = WebUtility.HtmlEncode(forcedValue);
                }
            }
            else if (!localizer[placeholderId].ResourceNotFound)
            {
                // set localized value
                node.InnerHtml = localizer[placeholderId];
            }
        }

        return document.DocumentNode.OuterHtml;
    }

    private static string ResolveVariablePlaceholder(
        string placeholderId,
        IReadOnlyDictionary<string, ResourceHelper.VatReportGroupVariableMapping> groupVariables)
    {
        // For example, "cipher.var.x" with a mapping whose display group is g_302 becomes
        // "cipher.g_302"; an id without the marker is returned unchanged.
        var markerIndex = placeholderId.IndexOf(VariableMarker, StringComparison.Ordinal);
        if (markerIndex < 0)
            return placeholderId;

        var prefix = placeholderId[..markerIndex];
        var variableName = placeholderId[(markerIndex + VariableMarker.Length)..];

        // An id naming an unmapped variable aborts the whole render with a ValidationException.
        if (!groupVariables.TryGetValue(variableName, out var mapping))
            throw new ValidationException(variableName, $"Vat report group variable '{variableName}' is not configured.");

        var groupName = DisplayPlaceholderPrefixes.Contains(prefix)
            ? mapping.DisplayGroup
            : mapping.SourceGroup;

        return $"{prefix}.{groupName}";
    }

    private static Dictionary<string, string> CreatePlaceholders(TenantInfo tenant, VatReportDto vatReport, Assembly resourceAssembly)
    {
        var placeholders = new Dictionary<string, string>();

        // Add throws if two groups share a code, while the cipher entry is set by indexer, so a
        // later duplicate or the display-group loop below can overwrite it.
        foreach (var group in vatReport.GroupAmounts)
        {
            placeholders.Add($"amount.{group.Code}", FormatDisplayNetAmount(group.NetAmount)); // Display nettobetrag
            placeholders.Add($"tax_amount.{group.Code}", FormatAmount(group.VatAmount)); // Steuerbetrag
            placeholders.Add($"tax_rate.{group.Code}", FormatTaxRate(group.Rate) + "%"); // Steuersatz
            placeholders[$"cipher.{group.Code}"] = FormatGroupCode(group.Code); // cipher
        }

        // The vat.value and vat.deadline entries both carry this same submission deadline.
        var deadline = VatPeriodRangesService.GetLastSubmissionDateFor(vatReport.Simplified, vatReport.DateUntil);

        placeholders.Add("dateFrom-dateUntil", FormatDate(vatReport.DateFrom) + " - " + FormatDate(vatReport.DateUntil)); // 01.01.1990 - 01.01.1990
        placeholders.Add("vat.value", FormatDate(deadline));
        placeholders.Add("vat.deadline", FormatDate(deadline));

        placeholders.Add("tenant.name", tenant.Name);
        placeholders.Add("tenant.zip.city", tenant.Zip + " " + tenant.City);
        placeholders.Add("tenant.vat.number", tenant.VatNumber);

        // When a group-variable resource applies to the end date, this adds the rate-period start,
        // the day before it, and a cipher label for each distinct display group, even one without
        // an amount row.
        var groupVariables = ResourceHelper.GetVatReportGroupVariablesResource(vatReport.DateUntil, resourceAssembly);
        if (groupVariables is not null)
        {
            placeholders.Add("vat.rate.period.current", FormatDate(groupVariables.DateFrom));
            placeholders.Add("vat.rate.period.previous", FormatDate(groupVariables.DateFrom.AddDays(-1)));

            foreach (var group in groupVariables.GroupVariables.Values.Select(x => x.DisplayGroup).Distinct())
                placeholders[$"cipher.{group}"] = FormatGroupCode(group);
        }

        return placeholders;
    }

    private static string FormatDate(DateOnly date) =>
        date.ToString("dd.MM.yyyy");

    /// <summary>
    /// Removes every "g_" occurrence, so g_302 displays as 302.
    /// </summary>
    private static string FormatGroupCode(string groupCode) =>
        groupCode.Replace("g_", "");

    /// <summary>
    /// Rounds half away from zero before formatting, so 1234567.5 gives 1'234'568 and -0.5 gives
    /// -1.
    /// </summary>
    private static string FormatDisplayNetAmount(decimal amount) =>
        Math.Round(amount, 0, MidpointRounding.AwayFromZero).ToString("#,##0", NumberFormat);

    private static string FormatAmount(decimal amount) =>
        amount.ToString("#,##0.00", NumberFormat);

    /// <summary>
    /// Drops trailing zeros, so 8.10 gives 8.1 and 8.00 gives 8.
    /// </summary>
    private static string FormatTaxRate(decimal amount) =>
        amount.ToString("0.##", NumberFormat);
}
