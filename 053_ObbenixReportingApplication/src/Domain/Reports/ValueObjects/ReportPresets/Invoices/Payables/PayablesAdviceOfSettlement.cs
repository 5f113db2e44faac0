/*
 * Holds options for a payables advice-of-settlement letter: payment selection, address position
 * and letter texts. OnReset fills the texts from the localization service and selects all
 * payments. OnFinalizeDictionary then edits the flattened property dictionary: it clears the
 * payment list when all payments are chosen and forces WithFrames on.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Payables;

internal class PayablesAdviceOfSettlement : BaseReportPresets
{
    [StructuredJsonPath("filters.paymentIds")] public int[] paymentIDs { get; set; } = [];
    [StructuredJsonPath("filters.onlyNotConfirmed")] public bool OnlyNotConfirmed { get; set; }
    [StructuredJsonPath("paymentId")] public Guid PaymentFID { get; set; }
    [StructuredJsonPath("formatting.isLeftPosition")] public bool IsLeftPosition { get; set; }
    [StructuredJsonPath("text.salutation")] public string Salutation { get; set; } = default!;
    [StructuredJsonPath("text.content")] public string Text { get; set; } = default!;
    [StructuredJsonPath("filters.allPayments")] public bool AllPayments { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        OnlyNotConfirmed = true;
        PaymentFID = Guid.Empty;
        IsLeftPosition = true;
        // Each key is the class name plus a suffix, for example
        // PayablesAdviceOfSettlement.Salutation, so renaming the class changes which entries are
        // looked up.
        Salutation = presetsContext.LocalizationService.GetLocalizationJson(nameof(PayablesAdviceOfSettlement) + ".Salutation");
        Text = presetsContext.LocalizationService.GetLocalizationJson(nameof(PayablesAdviceOfSettlement) + ".Text");
        // Footer is not declared here, so it comes from BaseReportPresets.
        Footer = presetsContext.LocalizationService.GetLocalizationJson(nameof(PayablesAdviceOfSettlement) + ".Footer");

        paymentIDs = [];
        AllPayments = true;
    }

    protected override void OnFinalizeDictionary(IDictionary<String, Object> presetsDictionary)
    {
        // The keys are C# property names written as literals, and the cast requires the entry to
        // exist and to hold a boxed bool. The payment list is emptied before the base call, so
        // base processing gets an empty list whenever AllPayments is true.
        if ((Boolean)presetsDictionary["AllPayments"])
        {
            presetsDictionary["paymentIDs"] = new Int32[] { };
        }

        base.OnFinalizeDictionary(presetsDictionary);

        // Assigned after the base call, so WithFrames is true in the final dictionary whatever the
        // base wrote there.
        presetsDictionary["WithFrames"] = true;
    }
}
