/*
 * Shows one check box per postings column and keeps the view model's SelectedColumns list in step
 * with them. On activation it ticks the box for each column found in SelectedColumns and binds the
 * Ok and close buttons to the view model's commands. Clicking Ok rebuilds SelectedColumns from the
 * ticked boxes. Restoring defaults ticks eleven fixed boxes, clears the other fifteen, and writes
 * those eleven columns into SelectedColumns. Both click handlers stop before writing when
 * SelectedColumns is null, so the view model must supply a list first.
 */
using DevExpress.XtraEditors;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Postings;
using Obbenix.Fa.Client.Framework.ViewModels;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Rest.Client.Services.Cockpits;

namespace Obbenix.Fa.Client.Views.Cockpit.Postings;

public partial class PostingsSettingsView : XtraUserControl, IViewFor<PostingsSettingsViewModel>
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PostingsSettingsViewModel? ViewModel { get; set; }

    /// <summary>
    /// ReactiveUI reads and writes the view model through this untyped property.
    /// </summary>
    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // The `as` cast means a value of any other type leaves ViewModel null rather than
        // throwing.
        set => ViewModel = value as PostingsSettingsViewModel;
    }
    public PostingsSettingsView()
    {
        InitializeComponent();

        //Cap Form
        MinimumSize = new System.Drawing.Size(Width, 0);

        // In design mode it returns before WhenActivated, so the designer never runs the
        // activation code, which needs a view model.
        if (this.IsInDesignMode())
        {
            return;
        }
        this.WhenActivated(OnWhenActivated);
    }

    protected void OnWhenActivated(CompositeDisposable disposables)
    {
        // The view model must be assigned before the view is activated; otherwise activation
        // throws here.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        // This only ever ticks boxes and never clears them, so a box that is not in the list keeps
        // its current state. The subscription also fires again whenever the Ok or restore handlers
        // assign SelectedColumns.
        ViewModel
            .WhenAnyValue(x => x.SelectedColumns)
            .WhereNotNull()
            .Subscribe(columns =>
            {
                foreach (var item in columns)
                {
                    // The switch result is discarded, and only its side effect matters. A NameId
                    // that matches no case yields the fallback string and leaves every box
                    // unchanged.
                    var result = item.NameId switch
                    {
                        (int)PostingColumnsTypes.DocNumber => ce_Doc.EditValue = true,
                        (int)PostingColumnsTypes.DocDate => ce_DDate.EditValue = true,
                        (int)PostingColumnsTypes.Text => ce_Text.EditValue = true,
                        (int)PostingColumnsTypes.Debit => ce_Debit.EditValue = true,
                        (int)PostingColumnsTypes.DGrp => ce_DGrp.EditValue = true,
                        (int)PostingColumnsTypes.Acc => ce_Acc.EditValue = true,
                        (int)PostingColumnsTypes.Credit => ce_Credit.EditValue = true,
                        (int)PostingColumnsTypes.CAcc => ce_CAcc.EditValue = true,
                        (int)PostingColumnsTypes.VATAmount => ce_VATAmount.EditValue = true,
                        (int)PostingColumnsTypes.Balance => ce_Balance.EditValue = true,
                        (int)PostingColumnsTypes.Link => ce_Link.EditValue = true,
                        (int)PostingColumnsTypes.BalanceFC => ce_BalanceFC.EditValue = true,
                        (int)PostingColumnsTypes.CCNo => ce_CCNo.EditValue = true,
                        (int)PostingColumnsTypes.CreditFC => ce_CreditFC.EditValue = true,
                        (int)PostingColumnsTypes.Curr => ce_Curr.EditValue = true,
                        (int)PostingColumnsTypes.DebitFC => ce_DebitFC.EditValue = true,
                        (int)PostingColumnsTypes.ExRate => ce_ExRate.EditValue = true,
                        (int)PostingColumnsTypes.FAmount => ce_FAmount.EditValue = true,
                        (int)PostingColumnsTypes.Free => ce_Free.EditValue = true,
                        (int)PostingColumnsTypes.FreeInvNo => ce_FreeInvNo.EditValue = true,
                        (int)PostingColumnsTypes.PName => ce_PName.EditValue = true,
                        (int)PostingColumnsTypes.PartyNo => ce_PartyNo.EditValue = true,
                        (int)PostingColumnsTypes.Timestamp => ce_Timestamp.EditValue = true,
                        (int)PostingColumnsTypes.User => ce_User.EditValue = true,
                        (int)PostingColumnsTypes.VAT => ce_VAT.EditValue = true,
                        (int)PostingColumnsTypes.VATCode => ce_VATCode.EditValue = true,
                        _ => "Not item found !"
                    };
                }
            })
            .DisposeWith(disposables);

        // Both command bindings are disposed with the activation scope, so they are released when
        // the view deactivates.
        sb_Ok
            .BindCommand(ViewModel.OkCommand)
            .DisposeWith(disposables);

        closeButton
            .BindCommand(ViewModel.CloseCommand)
            .DisposeWith(disposables);
    }
    /// <summary>
    /// Ok also has this designer Click handler, which updates SelectedColumns from the boxes.
    /// </summary>
    private void sb_Ok_Click(object sender, EventArgs e)
    {
        if (ViewModel?.SelectedColumns == null)
        {
            return;
        }

        // The array order fixes the order of the resulting list. For example, with only ce_Doc and
        // ce_Text ticked, the list holds two items: DocNumber first, then Text. This order differs
        // from the one in the restore handler.
        List<PostingsColumnsSettingsItemModel> selected = [.. (from item in new[]{ (ce_Doc, PostingColumnsTypes.DocNumber, "DocumentNumber"),
                (ce_DDate, PostingColumnsTypes.DocDate, "DocumentDate"),
                (ce_DGrp, PostingColumnsTypes.DGrp, "DocumentGroup"),
                (ce_Acc, PostingColumnsTypes.Acc, "AccountCode"),
                (ce_Text, PostingColumnsTypes.Text, "Text"),
                (ce_Debit, PostingColumnsTypes.Debit, "Debit"),
                (ce_Credit, PostingColumnsTypes.Credit, "Credit"),
                (ce_CAcc, PostingColumnsTypes.CAcc, "ContraAccountCode"),
                (ce_VATAmount, PostingColumnsTypes.VATAmount, "VatAmount"),
                (ce_Balance, PostingColumnsTypes.Balance, "Balance"),
                (ce_Link, PostingColumnsTypes.Link, "Link"),
                (ce_BalanceFC, PostingColumnsTypes.BalanceFC, "BalanceFC"),
                (ce_CCNo, PostingColumnsTypes.CCNo, "CostCenterCode"),
                (ce_CreditFC, PostingColumnsTypes.CreditFC, "CreditFC"),
                (ce_Curr, PostingColumnsTypes.Curr, "Curr"),
                (ce_DebitFC, PostingColumnsTypes.DebitFC, "DebitFC"),
                (ce_ExRate, PostingColumnsTypes.ExRate, "ExRate"),
                (ce_FAmount, PostingColumnsTypes.FAmount, "FAmount"),
                (ce_Free, PostingColumnsTypes.Free, "Free"),
                (ce_FreeInvNo, PostingColumnsTypes.FreeInvNo, "FreeInvNo"),
                (ce_PName, PostingColumnsTypes.PName, "PName"),
                (ce_PartyNo, PostingColumnsTypes.PartyNo, "PartyNo"),
                (ce_Timestamp, PostingColumnsTypes.Timestamp, "Timestamp"),
                (ce_User, PostingColumnsTypes.User, "User"),
                (ce_VAT, PostingColumnsTypes.VAT, "Vat"),
                (ce_VATCode, PostingColumnsTypes.VATCode, "VatCode") }
                select new PostingsColumnsSettingsItemModel()
                    {
                        // The caption comes from the check box's resource caption. A box counts as
                        // selected only when its EditValue is the boolean true, so a null or
                        // non-bool value is treated as unticked.
                        Caption = item.Item1.Properties.Caption, 
                        NameId = (int)item.Item2, FieldName = item.Item3,
                        IsSelected = item.Item1.EditValue is bool b && b
                    } into m where m.IsSelected select m)];

        // Assigning here triggers the WhenAnyValue subscription, which re-ticks the same boxes and
        // has no further effect.
        ViewModel.SelectedColumns = selected;
    }

    private void Btn_RestoreDefaults_Click(object sender, EventArgs e)
    {
        // Covers all 26 boxes: eleven set to true and fifteen to false. A key repeated in this
        // initializer would throw ArgumentException when the dictionary is built.
        var d = new Dictionary<CheckEdit, bool>() {
            { ce_Doc, true },
            { ce_DDate, true },
            { ce_Text, true },
            { ce_Debit, true },
            { ce_DGrp, true },
            { ce_Acc, true },
            { ce_Credit, true },
            { ce_CAcc, true },
            { ce_VATAmount, true },
            { ce_Balance, true },
            { ce_Link, true },

            { ce_BalanceFC, false },
            { ce_CCNo, false },
            { ce_CreditFC, false},
            { ce_Curr, false },
            { ce_DebitFC, false },
            { ce_ExRate, false },
            { ce_FAmount, false },
            { ce_Free, false },
            { ce_FreeInvNo, false },
            { ce_PName, false },
            { ce_PartyNo, false },
            { ce_Timestamp, false  },
            { ce_User, false },
            { ce_VAT, false },
            { ce_VATCode, false },
        };

        foreach (var item in d)
        {
            item.Key.EditValue = item.Value;
        }

        // The boxes have already been reset by this point; only the view model update is skipped
        // when the list is null.
        if (ViewModel?.SelectedColumns == null)
        {
            return;
        }
        // These eleven entries must match the boxes set to true above. A column added to one list
        // but not the other would leave the grid and the check boxes out of step.
        var ar = new[] {(ce_Doc, PostingColumnsTypes.DocNumber, "DocumentNumber"),
                (ce_DDate, PostingColumnsTypes.DocDate, "DocumentDate"),
                (ce_Text, PostingColumnsTypes.Text, "Text"), 
                (ce_Debit, PostingColumnsTypes.Debit, "Debit"),
                (ce_DGrp, PostingColumnsTypes.DGrp, "DocumentGroup"),
                (ce_Acc, PostingColumnsTypes.Acc, "AccountCode"),
                (ce_Credit, PostingColumnsTypes.Credit, "Credit"),
                (ce_CAcc, PostingColumnsTypes.CAcc, "ContraAccountCode"),
                (ce_VATAmount, PostingColumnsTypes.VATAmount, "VatAmount"),
                (ce_Balance, PostingColumnsTypes.Balance, "Balance"),
                (ce_Link, PostingColumnsTypes.Link, "Link") };

        // The list is built straight from the array with IsSelected set to true, without reading
        // the boxes back. Its order (Text before DGrp) differs from the order the Ok handler uses.
        ViewModel.SelectedColumns = [.. ar.Select(item => new PostingsColumnsSettingsItemModel()
        {
            Caption = item.Item1.Properties.Caption,
            NameId = (int)item.Item2,
            FieldName = item.Item3,
            IsSelected = true
        })];
    }
}
