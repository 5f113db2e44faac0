/*
 * Holds the preset settings shared by capital statement reports, plus a subclass that adds a
 * free-text title, with reset defaults drawn from the current fiscal year.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Special;

internal abstract class BaseCapitalStatement : BaseReportPresets
{
    public int PartnerFID { get; set; }
    public bool InclAccountCode { get; set; }

    /// <summary>
    /// The new modifier hides any inherited member with this name, so code reading DateFrom through
    /// a base-type reference gets the inherited member, not this one.
    /// </summary>
    [StructuredJsonPath("period.dateFrom")]
    public new DateOnly DateFrom { get; set; }
    
    [StructuredJsonPath("period.dateTo")]
    public new DateOnly DateUntil { get; set; }
    
    /// <summary>
    /// The base reset runs first so these values win over anything it assigns. The period is reset
    /// to span the whole current fiscal year, and PartnerFID is reset to -1.
    /// </summary>
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        PartnerFID = -1;
        InclAccountCode = true;
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
    }
}

internal class CapitalStatement : BaseCapitalStatement
{
    [StructuredJsonPath("additionalTitle")]
    public string AdditionalTitle { get; set; }
    
    /// <summary>
    /// Runs the shared capital statement reset first, then clears the title to an empty string.
    /// </summary>
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        AdditionalTitle = string.Empty;
    }
}
