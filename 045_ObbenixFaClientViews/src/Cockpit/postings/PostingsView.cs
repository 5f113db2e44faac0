/*
 * Shows postings in a DevExpress grid and adds a find-and-replace mode for changing many postings
 * at once. Each activation subscribes to the view model's SelectedColumns, Postings, Vats and
 * Format to rebuild columns, bind rows, fill the VAT choices and export, and binds the toolbar
 * buttons to commands. Opening find-and-replace swaps the main toolbar for one of three standalone
 * bars (general, VAT or date), chosen by the column combo. A find value is stored in searchValue
 * and searchColumn, which the cell-style handlers and the up/down row navigation read. Replace
 * collects PostingIds from the ticked rows, or from all postings, and SavePostings picks the save
 * command from the combo text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using ReactiveUI;

using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Postings;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Cockpit.postings;

public partial class PostingsView : XtraUserControl, IViewFor<PostingsViewModel>
{
  /// <summary>
  /// Holds the combo's value as captured in EditValueChanging, so ComboBox_EditValueChanged can put
  /// it back when the chosen column is not in the grid.
  /// </summary>
  private object? previousValue;

  [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public PostingsViewModel? ViewModel { get; set; }
  /// <summary>
  /// The setter uses `as`, so assigning an object of another type sets ViewModel to null rather
  /// than throwing.
  /// </summary>
  object? IViewFor.ViewModel
  {
    get => ViewModel;
    set => ViewModel = value as PostingsViewModel;
  }

  /// <summary>
  /// searchValue and searchColumn are the shared highlight state: HighlightSearchResults writes
  /// them, Close and a combo change clear searchValue, and both RowCellStyle handlers and the
  /// navigation methods read them; an empty value means nothing is highlighted.
  /// </summary>
  private string searchValue = string.Empty;
  private string searchColumn = string.Empty;
  /// <summary>
  /// Last text chosen in the column combo; barButtonFindAndReplace_Click reads it to reopen the
  /// matching bar.
  /// </summary>
  private string curentValue = string.Empty;
  public PostingsView()
  {
    InitializeComponent();

    // In the designer the constructor stops after layout, so the activation wiring, which needs a
    // ViewModel, is never registered.
    if (this.IsInDesignMode())
    {
      return;
    }

    gridControl.BackColor = Color.FromArgb(102, 51, 153); // RebeccaPurple, which .NET Framework lacks

    // OnWhenActivated runs on each activation; subscriptions added to its disposables are dropped
    // on deactivation.
    this.WhenActivated(OnWhenActivated);
  }

  private void OnWhenActivated(CompositeDisposable disposables)
  {
    // Every later subscription and handler relies on ViewModel, so activation without one fails
    // here.
    ArgumentNullException.ThrowIfNull(ViewModel);
    Common.Helpers.ControlHelper.ApplyResources(this, ViewModel);
    ViewModel.SubscribeToInitialize(gridControl);

    ViewModel
      .WhenAnyValue(x => x.SelectedColumns)
      .WhereNotNull()
      .ObserveOn(RxApp.MainThreadScheduler)
      .Subscribe(postingColumns =>
      {
        // BeginUpdate/EndUpdate batch the clear-and-rebuild into one repaint; the finally resumes
        // updates even if adding a column throws.
        gridView.BeginUpdate();
        try
        {
          gridView.Columns.Clear();
          foreach (var column in postingColumns)
          {
            // Each column gets a fixed 160 width, and its FieldName must match a property of the
            // bound rows for values to appear.
            GridColumn gridColumn = new()
            {
              Width = 160,
              Caption = column.Caption,
              Visible = true,
              FieldName = column.FieldName
            };
            gridView.Columns.Add(gridColumn);
          }
        }
        finally
        {
          gridView.EndUpdate();
        }
      })
      .DisposeWith(disposables);

    ViewModel
    .WhenAnyValue(x => x.Postings)
    .WhereNotNull()
    .ObserveOn(RxApp.MainThreadScheduler)
    .Subscribe(records =>
    {

      // Replaces the grid's data source with the new list on the UI thread.
      gridControl.DataSource = records.Postings;
    })
    .DisposeWith(disposables);

    ViewModel
      .WhenAnyValue(x => x.Vats)
      .WhereNotNull()
    .ObserveOn(RxApp.MainThreadScheduler)
    .Subscribe(vats =>
    {
      // Codes are added to whatever the list already holds, inside one update batch.
      repositoryItemReplaceVat.BeginUpdate();
      foreach (var item in vats)
      {
        repositoryItemReplaceVat.Items.Add(item.Code);
      }
      repositoryItemReplaceVat.EndUpdate();

      // Preselects the first code so the VAT replace field starts with a value; an empty list
      // leaves it unset.
      if (repositoryItemReplaceVat.Items.Count > 0)
      {
        cmEditReplaceMassMutationVat.EditValue = repositoryItemReplaceVat.Items[0];
      }

    }).DisposeWith(disposables);

    // This subscription has no ObserveOn, so the dialogs and export run on the thread that sets
    // Format.
    ViewModel
    .WhenAnyValue(x => x.Format)
    .WhereNotNull()
    .Subscribe(format =>
    {
      if (!string.IsNullOrEmpty(format))
      {
        string filePath = string.Empty;

        // Selection sets whether export is limited to selected rows; any other text keeps the
        // current setting, which the designer sets to true.
        if (ViewModel.Selection.Equals("Filtered"))
        {
          this.gridView.OptionsPrint.PrintSelectedRowsOnly = false;
        }
        if (ViewModel.Selection.Equals("Selected"))
        {
          this.gridView.OptionsPrint.PrintSelectedRowsOnly = true;
        }
        if (ViewModel.Format.Equals("CSV"))
        {
          using (SaveFileDialog saveFileDialog = new SaveFileDialog())
          {
            saveFileDialog.Filter = "CSV Files| *.csv";
            saveFileDialog.FilterIndex = 1;

            // Cancelling leaves filePath empty, and the return leaves the handler without
            // exporting.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
              filePath = saveFileDialog.FileName;
            }

            if (filePath == string.Empty)
            {
              return;
            }
          }

          this.gridView.ExportToCsv(filePath);
        }

        // Format is compared exactly and case-sensitively, so text matching neither literal
        // exports nothing.
        if (ViewModel.Format.Equals("XSLX"))
        {
          using (SaveFileDialog saveFileDialog = new SaveFileDialog())
          {
            saveFileDialog.Filter = "Excel Files| *.xlsx";
            saveFileDialog.FilterIndex = 1;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
              filePath = saveFileDialog.FileName;
            }

            if (filePath == string.Empty)
            {
              return;
            }
          }
          this.gridView.ExportToXlsx(filePath);
        }
      }
    }).DisposeWith(disposables);

    // Each removal before an add keeps a handler from being attached twice when the view is
    // activated again.
    repositoryItemFind.EditValueChanging -= CmEditFindMassMutation_EditValueChanged;
    repositoryItemFind.EditValueChanging += CmEditFindMassMutation_EditValueChanged;
    repositoryItemFindDate.EditValueChanging -= CmEditFindMassMutationDate_EditValueChanged;
    repositoryItemFindDate.EditValueChanging += CmEditFindMassMutationDate_EditValueChanged;
    comboBox.EditValueChanging -= ComboBox_EditValueChanging;
    comboBox.EditValueChanging += ComboBox_EditValueChanging;
    // This handler colors the focused row's search cell; HighlightSearchResults attaches the other
    // RowCellStyle handler, so after a search both run for each cell.
    this.gridView.RowCellStyle -= this.gridView_RowCellStyle;
    this.gridView.RowCellStyle += this.gridView_RowCellStyle;

    // BindCommand ties each button's click to its command, and the binding ends on deactivation;
    // Open, Clone and Delete also have designer click handlers that set TransactionId.
    barButtonExport.BindCommand(ViewModel.ExportCommand).DisposeWith(disposables);
    barButtonSettings.BindCommand(ViewModel.SettingsCommand).DisposeWith(disposables);
    barButtonOpen.BindCommand(ViewModel.OpenCommand).DisposeWith(disposables);
    barButtonClone.BindCommand(ViewModel.CloneCommand).DisposeWith(disposables);
    barButtonDelete.BindCommand(ViewModel.DeleteCommand).DisposeWith(disposables);
    barButtonAdd.BindCommand(ViewModel.AddCommand).DisposeWith(disposables);
  }

  private void barButtonFindAndReplace_Click(object sender, EventArgs e)
  {
    if (ViewModel == null)
    {
      return;
    }

    // curentValue stays empty until the combo changes, so the first opening goes to the general
    // bar.
    if (curentValue.Equals("Date"))
    {
      standaloneBarDockControlMassMutationDate.Visible = true;
      standaloneBarDockControlMassMutationVat.Visible = false;
      standaloneBarDockControlMassMutation.Visible = false;
    }
    if (curentValue.Equals("VAT"))
    {
      standaloneBarDockControlMassMutationVat.Visible = true;
      standaloneBarDockControlMassMutation.Visible = false;
      standaloneBarDockControlMassMutationDate.Visible = false;
    }
    if (curentValue.Equals("Date") == false && curentValue.Equals("VAT") == false)
    {
      standaloneBarDockControlMassMutation.Visible = true;
    }

    this.standaloneBarDockControl.Visible = false;
    // Checkbox selection lets the user tick the rows Replace acts on; clearing the selection
    // starts with none ticked.
    this.gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;

    this.gridView.ClearSelection();
  }

  private void BarButtonCloseFindAndReplace_ItemClick(object sender, ItemClickEventArgs e)
  {
    if (ViewModel == null)
    {
      return;
    }

    this.standaloneBarDockControl.Visible = true;
    this.standaloneBarDockControlMassMutation.Visible = false;

    this.gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
    // An empty grid skips the focus reset.
    if (gridView.RowCount > 0)
    {
      gridView.FocusedRowHandle = 0;
      gridView.MakeRowVisible(0);
    }

    // An empty searchValue makes both style handlers stop highlighting; Reset and LayoutChanged
    // repaint the grid without the old colors.
    searchValue = string.Empty;
    cmEditFindMassMutation.EditValue = string.Empty;
    this.gridView.ClearSelection();
    this.gridView.SelectRow(0);
    this.gridView.Appearance.Reset();
    this.gridView.LayoutChanged();
  }

  private void BarButtonReplaceItemClick(object sender, ItemClickEventArgs e)
  {
    if (ViewModel == null)
    {
      return;
    }

    // PostingIds is rebuilt from scratch on each replace.
    ViewModel.PostingIds.Clear();

    var selectedRows = this.gridView.GetSelectedRows();

    if (selectedRows.Count() == 0)
    {
      return;
    }

    for (int i = 0; i < selectedRows.Length; i++)
    {
      // Each ticked row handle maps to its bound Posting; ticking rows 2 and 5 yields two ids in
      // that order.
      var posting = gridView.GetRow(selectedRows[i]) as Obbenix.Fa.Rest.Client.Services.Postings.Posting;
      ViewModel.PostingIds.Add(posting!.PostingId);
    }

    SavePostings();
  }

  private void BarButtonReplaceAllItemClick(object sender, ItemClickEventArgs e)
  {
    if (ViewModel == null)
    {
      return;
    }

    // After a Yes, the ids come from the whole bound Postings list rather than from the grid's
    // visible rows.
    var message = CockpitLocalization.AllReplace_MassMutation_Posting;
    string caption = string.Empty;
    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
    DialogResult result = MessageBox.Show(this, message, caption, buttons);

    if (result == DialogResult.Yes)
    {
      ViewModel.PostingIds.Clear();
      ViewModel.PostingIds.AddRange(ViewModel.Postings!.Postings.Select(s => s.PostingId));
      SavePostings();
    }
  }

  /// <summary>
  /// Runs on EditValueChanging, so highlighting follows each keystroke using the pending
  /// e.NewValue; the combo caption is mapped to a field name, e.g. "Account" to "AccountCode".
  /// </summary>
  private void CmEditFindMassMutation_EditValueChanged(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
  {
    var searchColumnName = cmEditValueListMassMutation.EditValue?.ToString() ?? string.Empty;

    var columnName = GetColumnName(searchColumnName);

    var searchValue = e.NewValue.ToString().ToLower();

    HighlightSearchResults(searchValue, columnName);
  }

  private void CmEditFindMassMutationDate_EditValueChanged(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
  {
    if (e.NewValue is null)
    {
      return;
    }

    // A parsed date is rewritten with the M/d/yyyy pattern and matched as a prefix against
    // DocumentDate cell text; unparseable input shows a warning and keeps the old highlight.
    if (DateTime.TryParse(e.NewValue.ToString().ToLower(), out var searchDate))
    {
      var searchDateFormated = searchDate.ToString("M/d/yyyy");

      HighlightSearchResults(searchDateFormated.ToString(), "DocumentDate");
    }
    else
    {
      MessageBox.Show(CockpitLocalization.Wrong_Date, CockpitLocalization.Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }
  }

  private void ComboBox_EditValueChanging(object? sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
  {
    if (sender is ComboBoxEdit comboBoxEdit)
    {
      // Runs before the change commits, so EditValue still holds the old choice.
      previousValue = comboBoxEdit.EditValue;
    }
  }

  private void ComboBox_EditValueChanged(object? sender, EventArgs e)
  {
    if (sender is ComboBoxEdit comboBoxEdit)
    {
      var newValue = comboBoxEdit.EditValue?.ToString();

      curentValue = comboBoxEdit.EditValue?.ToString()!;

      // Unknown captions map to an empty field name, which matches no column, so they also get the
      // warning.
      if (gridView.Columns.ColumnByFieldName(GetColumnName(newValue!)) == null)
      {
        MessageBox.Show($"'{newValue}' {CockpitLocalization.Column_Not_Found}. {CockpitLocalization.Add_Column}.", CockpitLocalization.Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);

        // Detaching the handler while restoring previousValue stops the restore from re-entering
        // this method and warning again.
        comboBoxEdit.EditValueChanged -= ComboBox_EditValueChanged;
        comboBoxEdit.EditValue = previousValue;
        comboBoxEdit.EditValueChanged += ComboBox_EditValueChanged;
        return;
      }

      // Each caption shows exactly one of the three mass-mutation bars and hides the other two.
      if (newValue!.Equals("VAT"))
      {
        this.standaloneBarDockControlMassMutationVat.Visible = true;
        this.standaloneBarDockControlMassMutation.Visible = false;
        this.standaloneBarDockControlMassMutationDate.Visible = false;
      }

      if (newValue!.Equals("Date"))
      {
        this.standaloneBarDockControlMassMutationDate.Visible = true;
        this.standaloneBarDockControlMassMutationVat.Visible = false;
        this.standaloneBarDockControlMassMutation.Visible = false;
      }

      if (newValue != "VAT" && newValue != "Date")
      {
        this.standaloneBarDockControlMassMutation.Visible = true;
        this.standaloneBarDockControlMassMutationDate.Visible = false;
        this.standaloneBarDockControlMassMutationVat.Visible = false;
      }

      // Switching columns drops the search term and highlight so matches from the old column stop
      // being colored.
      searchValue = string.Empty;
      cmEditFindMassMutation.EditValue = string.Empty;
      this.gridView.ClearSelection();
      this.gridView.Appearance.Reset();
      this.gridView.LayoutChanged();
    }
  }

  private void DeleteItemClick(object sender, ItemClickEventArgs e)
  {
    if (ViewModel is null)
    {
      return;
    }

    // Yes with a selection sets IsDelete and the first selected row's TransactionId; Yes with none
    // selected changes nothing; No sets IsDelete to false.
    var message = CockpitLocalization.Delete_Selected_Row;
    string caption = CockpitLocalization.Attention;
    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
    DialogResult result = MessageBox.Show(this, message, caption, buttons);

    if (result == DialogResult.Yes)
    {
      var selectedRows = this.gridView.GetSelectedRows();

      if (selectedRows.Count() == 0)
      {
        return;
      }

      ViewModel!.IsDelete = true;
      // A row that is not a PostingDto gives Guid.Empty.
      ViewModel!.TransactionId = (this.gridView.GetRow(selectedRows[0]) as Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit.PostingDto)?.TransactionId ?? Guid.Empty;
    }
    else if (result == DialogResult.No)
    {
      ViewModel!.IsDelete = false;
    }
  }

  /// <summary>
  /// Shared by Open and Clone: records the first selected row's TransactionId on the view model.
  /// </summary>
  private void ItemClick(object sender, ItemClickEventArgs e)
  {
    if (ViewModel is null)
    {
      return;
    }

    var selectedRows = this.gridView.GetSelectedRows();

    if (selectedRows.Count() == 0)
    {
      return;
    }

    ViewModel!.TransactionId = (this.gridView.GetRow(selectedRows[0]) as Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit.PostingDto)?.TransactionId ?? Guid.Empty;
  }

  private void GridView_DoubleClick(object? sender, EventArgs e)
  {
    if (ViewModel is null)
    {
      return;
    }

    var selectedRows = this.gridView.GetSelectedRows();

    if (selectedRows.Count() == 0)
    {
      return;
    }

    // Double-click sets the id first and then executes OpenCommand; Subscribe is what starts
    // execution.
    ViewModel!.TransactionId = (this.gridView.GetRow(selectedRows[0]) as Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit.PostingDto)?.TransactionId ?? Guid.Empty;
    ViewModel.OpenCommand?.Execute().Subscribe();
  }

  private void HighlightSearchResults(string searchValue, string columnName)
  {
    if (this.gridView is null)
    {
      return;
    }

    // Removing before adding keeps one subscription; RefreshData repaints so the style handler
    // runs with the new term.
    this.gridView.RowCellStyle -= GridView_RowCellStyle;

    this.searchValue = searchValue;
    this.searchColumn = columnName;

    this.gridView.RowCellStyle += this.GridView_RowCellStyle;
    this.gridView.RefreshData();
  }

  /// <summary>
  /// Maps combo captions to grid field names; any other text, or null, returns an empty string.
  /// </summary>
  private string GetColumnName(String searchColumnName)
  {
    string resultSearchColumnName = string.Empty;

    switch (searchColumnName)
    {
      case "VAT":
        resultSearchColumnName = "Vat";
        break;
      case "Date":
        resultSearchColumnName = "DocumentDate";
        break;
      case "Account":
        resultSearchColumnName = "AccountCode";
        break;
      case "Text":
        resultSearchColumnName = "Text";
        break;
      case "Doc Group":
        resultSearchColumnName = "DocumentGroup";
        break;
    }

    return resultSearchColumnName;
  }

  private void SavePostings()
  {
    // Account, Text and Doc Group share the general replace field and differ only in command; VAT
    // and Date have their own editors.
    var actions = new Dictionary<string, (BarEditItem EditItem, ReactiveCommand<Unit, Unit>? Command)>
    {
      { "VAT", (cmEditReplaceMassMutationVat, ViewModel?.SaveVATCommand) },
      { "Date", (cmEditReplaceMassMutationDate, ViewModel?.SaveDateCommand) },
      { "Account", (cmEditReplaceMassMutation, ViewModel?.SaveAccountCommand) },
      { "Text", (cmEditReplaceMassMutation, ViewModel?.SaveTextCommand) },
      { "Doc Group", (cmEditReplaceMassMutation, ViewModel?.SaveDocumentGroupCommand) }
    };

    // Nothing is saved when the combo holds no string, holds an unmapped caption, or the replace
    // field is empty or whitespace.
    if (cmEditValueListMassMutation.EditValue is string editValueType &&
        actions.TryGetValue(editValueType, out var action))
    {
        var (editItem, command) = action;

        if (editItem?.EditValue is null || string.IsNullOrWhiteSpace(editItem.EditValue?.ToString()))
        {
            return;
        }

        // EditedValue is set before Execute so it is in place when the command runs; PostingIds
        // was filled by the caller.
        ViewModel!.EditedValue = editItem.EditValue.ToString();
        command?.Execute().Subscribe();
    }
  }

  /// <summary>
  /// Colors cells in the search column blue when their text starts with the term, ignoring case:
  /// "40" marks "4000" and "401" but not "1400". Other cells in that column are reset.
  /// </summary>
  private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
  {
    if (string.IsNullOrEmpty(searchValue) || string.IsNullOrEmpty(searchColumn))
    {
      return;
    }

    if (e.Column.FieldName == searchColumn)
    {
      string? cellValue = e.CellValue?.ToString();

      if (!string.IsNullOrEmpty(cellValue) && cellValue.StartsWith(searchValue, StringComparison.OrdinalIgnoreCase))
      {
        e.Appearance.ForeColor = Color.Blue;
      }
      else
      {
        e.Appearance.Reset();
      }
    }
  }

  /// <summary>
  ///   Next Cell..
  /// </summary>
  private void MoveToNextHighlightedRow()
  {
    if (this.gridView is null || string.IsNullOrEmpty(searchValue) || string.IsNullOrEmpty(searchColumn))
    {
      return;
    }

    // Searches from the row after the focused one to the end, then wraps from row 0 up to just
    // before it, so the focused row is never chosen again. With 10 rows, focus on 7 and matches at
    // 2 and 5, focus moves to 2; with no match, focus stays.
    int startRowHandle = this.gridView.FocusedRowHandle;

    // Поиск вперед от текущей ячейки
    for (int i = startRowHandle + 1; i < gridView.RowCount; i++)
    {
      string cellValue = this.gridView.GetRowCellValue(i, searchColumn)?.ToString() ?? string.Empty;
      if (!string.IsNullOrEmpty(cellValue) && cellValue.StartsWith(searchValue, StringComparison.OrdinalIgnoreCase))
      {
        SelectAndScrollToRow(i);
        return;
      }
    }

    //  начало
    for (int i = 0; i < startRowHandle; i++)
    {
      string cellValue = gridView.GetRowCellValue(i, searchColumn)?.ToString() ?? string.Empty;

      if (!string.IsNullOrEmpty(cellValue) && cellValue.StartsWith(searchValue, StringComparison.OrdinalIgnoreCase))
      {
        SelectAndScrollToRow(i);
        return;
      }
    }
  }

  private void BarButtonDownwards_ItemClick(object sender, ItemClickEventArgs e)
  {
    MoveToNextHighlightedRow();
  }

  private void BarButtonUpwards_ItemClick(object sender, ItemClickEventArgs e)
  {
    MoveToPreviousHighlightedRow();
  }

  /// <summary>
  ///   Previous Cell.. 
  /// </summary>
  private void MoveToPreviousHighlightedRow()
  {
    if (this.gridView is null || string.IsNullOrEmpty(searchValue) || string.IsNullOrEmpty(searchColumn))
    {
      return;
    }

    // Mirror of the downward search: it scans up from the focused row, then wraps from the last
    // row down. With focus on 1 and a single match at 9, row 0 fails and the wrap finds 9.
    int startRowHandle = this.gridView.FocusedRowHandle;

    // Поис Up от текущей выбранной ячейки
    for (int i = startRowHandle - 1; i >= 0; i--)
    {
      string cellValue = this.gridView.GetRowCellValue(i, searchColumn)?.ToString() ?? string.Empty;
      if (!string.IsNullOrEmpty(cellValue) && cellValue.StartsWith(searchValue, StringComparison.OrdinalIgnoreCase))
      {
        SelectAndScrollToRow(i);
        return;
      }
    }

    // Конец
    for (int i = gridView.RowCount - 1; i > startRowHandle; i--)
    {
      string cellValue = this.gridView.GetRowCellValue(i, searchColumn)?.ToString() ?? string.Empty;
      if (!string.IsNullOrEmpty(cellValue) && cellValue.StartsWith(searchValue, StringComparison.OrdinalIgnoreCase))
      {
        SelectAndScrollToRow(i);
        return;
      }
    }
  }

  private void SelectAndScrollToRow(int rowHandle)
  {
    this.gridView.FocusedRowHandle = rowHandle;
    this.gridView.MakeRowVisible(rowHandle);
    // RefreshData re-runs cell styling so the newly focused row's search cell gets colored.
    this.gridView.RefreshData();
  }

  /// <summary>
  /// Only the focused row's cell in the search column gets the light blue background; every other
  /// cell, and every cell when no term is set, is reset.
  /// </summary>
  private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
  {
    if (string.IsNullOrEmpty(searchValue))
    {
      e.Appearance.Reset();
      return;
    }

    if (e.RowHandle == this.gridView.FocusedRowHandle && e.Column.FieldName == searchColumn)
    {
      e.Appearance.BackColor = Color.LightBlue;
      e.Appearance.ForeColor = Color.White;
    }
    else
    {
      e.Appearance.Reset();
    }
  }
}
