/*
 * Holds the editable options of the payables advice of settlement report for creditors: three
 * localized texts, a position flag, and a nested payment run selection view model built from this
 * instance and the creditor role. Loading reads the texts and flag from the Options store after
 * the base load. Saving writes them back as serialized values before the base save. Options keeps
 * the inverse of the flag under isLeftPosition.
 */
using System;
using System.Collections.Generic;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using PersonRole = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.PersonRole;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;

/// <summary>
/// This class handles the view model for the payables advice of settlement report.
/// </summary>
public class PayablesAdviceOfSettlementViewModel : BaseReportOptionsViewModel
{
    #region Properties

    /// <summary>
    /// Gets the person role option to be sent to ReportOptionsWindow.axaml.cs as an option.
    /// </summary>
    public PersonRole PersonRole => PersonRole.Creditor;

    /// <inheritdoc />
    public override DataViewType DataViewType => DataViewType.PayablesInvoice;

    public PaymentRunSelectionViewModel PaymentRunWindowViewModel { get; }

    [Reactive] public LocalizedString Text { get; set; }

    [Reactive] public LocalizedString Salutation { get; set; }

    [Reactive] public LocalizedString Footer { get; set; }

    [Reactive] public bool IsRightPosition { get; set; }
    #endregion
    #region Constructors

    public PayablesAdviceOfSettlementViewModel()
    {
        Text = string.Empty;
        Salutation = string.Empty;
        Footer = string.Empty;
        // WhenAnyValue emits the current value on subscribe, so with the default false the stored
        // isLeftPosition becomes true at once; every later change to the flag rewrites that key as
        // its negation.
        this.WhenAnyValue(x => x.IsRightPosition)
            .Subscribe(_ => Options["isLeftPosition"] = !IsRightPosition);
        PaymentRunWindowViewModel = this.CreateViewModel(() => new PaymentRunSelectionViewModel(this, PersonRole));
    }
    #endregion
    #region Methods

    protected override void OnLoadOptions()
    {
        base.OnLoadOptions();
        Text = (string?)Options["text"] ?? string.Empty;
        Salutation = (string?)Options["salutation"] ?? string.Empty;
        Footer = (string?)Options["footer"] ?? string.Empty;
        // A missing key yields null, negation keeps null, and the fallback gives false: stored
        // true gives false, stored false gives true, absent gives false.
        IsRightPosition = !(bool?)Options["isLeftPosition"] ?? false;
    }

    protected override void OnSaveOptions()
    {
        Options["text"] = Text.Serialize();
        Options["salutation"] = Salutation.Serialize();
        Options["footer"] = Footer.Serialize();
        Options["isLeftPosition"] = !IsRightPosition;
        base.OnSaveOptions();
    }

    /// <summary>
    /// Returns an empty list without calling the base, so this report contributes no common options
    /// at all.
    /// </summary>
    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        return [];
    }
    #endregion
}
