/*
 * Range filter view whose three editors are numeric text boxes that hold decimal amounts and are
 * bound through EditValue by the base view.
 */
using DevExpress.Data.Mask.Internal;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;
using R = Obbenix.Fa.Client.Views.Properties.Resources;
using C = Obbenix.Fa.Client.Framework.Reporting.Common;
using System.ComponentModel;


namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.FilterControls.FilterValues.RangeFilters;

public partial class AmountFilterValueView : RangeFilterValueView, IViewFor<AmountFilterValueViewModel>
{
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new AmountFilterValueViewModel? ViewModel { get => (AmountFilterValueViewModel?)base.ViewModel; set => base.ViewModel = value; }

    protected override Control CreateValueControl()
    {
        var textEdit = new TextEdit();
        textEdit.Properties.MaskSettings
                .Configure<MaskSettings<MaskType>.Numeric>(settings =>
                {
                    // Allows up to twelve integer digits and two optional decimals; the final 0
                    // keeps one digit before the separator, so a value below one shows its leading
                    // zero.
                    settings.MaskExpression
                        = "###########0.##";
                    // Clearing the box yields null instead of zero, so an emptied field differs
                    // from an amount of zero.
                    settings.ValueAfterDelete
                        = DevExpress.Data.Mask.NumericMaskManager.ValueAfterDelete.Null;
                    settings.AutoHideDecimalSeparator
                        = false;
                    settings.HideInsignificantZeros
                        = true;
                    // Makes EditValue carry a decimal rather than text.
                    settings.ValueType
                        = typeof(decimal);
                });
        textEdit.Properties.Mask.MaskType = MaskType.Numeric;

        return textEdit;
    }
    protected override string GetValuePropertyName() => "EditValue";

}
