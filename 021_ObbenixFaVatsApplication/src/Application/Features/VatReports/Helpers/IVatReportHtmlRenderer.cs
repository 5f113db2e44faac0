using System.Globalization;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.Vats.Application.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;

/// <summary>Renders the dynamic VAT HTML overlay for one report.</summary>
internal interface IVatReportHtmlRenderer
{
    /// <summary>Renders the dynamic VAT HTML overlay for one report.</summary>
    public string Render(string html, TenantInfo tenant, VatReportDto vatReport, IStringLocalizer localizer, CultureInfo culture);
}
