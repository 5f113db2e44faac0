/*
 * Shows a dialog grid of clients with a checkbox column. FillData needs the selected, code and
 * name columns that InitForm adds, and it tags each row with its Client and pre-checks it from
 * LinkDocuments. SelectedClients rereads the checkboxes on each access, and CheckState enables OK
 * only while at least one row is checked, both when the dialog is shown and after each row edit.
 * Clicking OK writes every row's checkbox back into its client's LinkDocuments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DradaVel;
using PelriDor;
using IxtaVik;

namespace TelbeNix;

public class TzFormClientSelection : TzForm
{
	private IContainer components;
	private TzButton btn_OK;
	private TzButton btn_Cancel;
	private TzGrid gridClientSelect;
	public TzFormClientSelection()
	{
	}
	/// <summary>
	/// Builds a new list on every read by scanning all rows, so it reflects the current checkboxes,
	/// in grid row order.
	/// </summary>
	public List<Client> SelectedClients
	{
		get
		{
			List<Client> list = new();
			foreach (TzRow row in gridClientSelect.Rows)
				if (row["selected"].BoolValue)
					list.Add(row.Tag as Client);
			return list;
		}
	}
	protected override void InitForm()
	{
		base.InitForm();
		InitializeComponent();
		TzColumn col = new() { Name = "selected", Caption = "", Width = 24, AllowEdit = true, EditControl = new TzGridCheckBox(), CaptionID = -1 };
		gridClientSelect.Columns.Add(col);
		col = new() { Name = "code", Caption = "Client#", Width = 100, AllowEdit = false, CaptionID = 3000 };
		gridClientSelect.Columns.Add(col);
		col = new() { Name = "name", Caption = "Name", Width = 200, AllowEdit = false, CaptionID = 3001 };
		gridClientSelect.Columns.Add(col);

		gridClientSelect.AfterRowEdited += gridClientSelect_AfterRowEdited;
	}
	protected override void Localization()
	{
		base.Localization();
		TextID = 304000;
		btn_OK.TextID = 252005;
		btn_Cancel.TextID = 252006;
	}
	protected override void OnShown(EventArgs e)
	{
		base.OnShown(e);
		CheckState();
		gridClientSelect.Focus();
	}
	/// <summary>
	/// F3 activates the name cell of the grid's search row and returns true, so the key is not
	/// processed further.
	/// </summary>
	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		if (keyData == Keys.F3)
		{
			gridClientSelect.ActivateCell(gridClientSelect.RowSearch["name"]);
			return true;
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}
	public void FillData(List<Client> clients)
	{
		gridClientSelect.BeginUpdate();
		gridClientSelect.ClearRows();
		List<TzRow> rows = new();
		foreach (Client client in clients)
		{
			TzRow row = gridClientSelect.NewRow();
			row.Tag = client;
			// Rows start checked when the client already has LinkDocuments set, so OK can be
			// enabled on show without any user edit.
			row["selected"].Value = client[TzClientFrnFilter.LinkDocuments].BooleanValue;
			row["selected"].Editable = true;

			row["code"].Value = client[TzClientFilter.ClientCode].StringTrimValue;
			row["code"].Editable = false;

			row["name"].Value = client[TzClientFilter.CompanyName].StringTrimValue;
			row["name"].Editable = false;
			rows.Add(row);
		}
		gridClientSelect.Rows.AddRange(rows);
		gridClientSelect.EndUpdate();
		if (gridClientSelect.Rows.Count > 0)
			gridClientSelect.SelectedRow = gridClientSelect.Rows[0];
	}
	private void CheckState()
	{
		btn_OK.Enabled = SelectedClients.Count > 0;
	}
	private void gridClientSelect_AfterRowEdited(TzRow row, string columnName)
	{
		CheckState();
	}
	private void btn_OK_Click(object sender, EventArgs e)
	{
		// Writes back every row, checked or not, so unchecking a row clears LinkDocuments on that
		// client; btn_OK's DialogResult then closes the dialog.
		foreach (TzRow row in gridClientSelect.Rows)
			(row.Tag as Client)[TzClientFrnFilter.LinkDocuments].Value = row["selected"].BoolValue;
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		btn_OK = new TzButton();
		btn_Cancel = new TzButton();
		gridClientSelect = new TzGrid();
		SuspendLayout();
		// btn_OK
		btn_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btn_OK.BackColor = SystemColors.Control;
		btn_OK.DialogResult = DialogResult.OK;
		btn_OK.Enabled = false;
		btn_OK.Location = new Point(352, 342);
		btn_OK.Name = "btn_OK";
		btn_OK.Size = new Size(112, 24);
		btn_OK.TabIndex = 1;
		btn_OK.Text = "OK";
		btn_OK.TextID = 0;
		btn_OK.TooltipText = "";
		btn_OK.UseVisualStyleBackColor = false;
		btn_OK.Click += btn_OK_Click;
		// btn_Cancel
		btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btn_Cancel.BackColor = SystemColors.Control;
		btn_Cancel.DialogResult = DialogResult.Cancel;
		btn_Cancel.Location = new Point(470, 342);
		btn_Cancel.Name = "btn_Cancel";
		btn_Cancel.Size = new Size(112, 24);
		btn_Cancel.TabIndex = 2;
		btn_Cancel.Text = "Cancel";
		btn_Cancel.TextID = 0;
		btn_Cancel.TooltipText = "";
		btn_Cancel.UseVisualStyleBackColor = false;
		// gridClientSelect
		gridClientSelect.ActivateFirstCellOnEnter = false;
		gridClientSelect.AllowDelete = false;
		gridClientSelect.AllowDrop = true;
		gridClientSelect.AllowFiltering = true;
		gridClientSelect.AllowMultiSelect = true;
		gridClientSelect.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		gridClientSelect.BackColor = Color.White;
		gridClientSelect.BorderStyle = BorderStyle.FixedSingle;
		gridClientSelect.CanAddNewRow = false;
		gridClientSelect.CanSearch = true;
		gridClientSelect.ColumnBackColor = Color.LightGray;
		gridClientSelect.ConfigActive = true;
		gridClientSelect.ConfirmDelete = true;
		gridClientSelect.CopyCellVisibleWhenCreateNewRow = false;
		gridClientSelect.DashStyle = DashStyle.Dot;
		gridClientSelect.DoNotShowCaptionCreateNewRow = false;
		gridClientSelect.FirstVisibleRowNumber = 0;
		gridClientSelect.LineColor = Color.LightGray;
		gridClientSelect.Location = new Point(12, 3);
		gridClientSelect.Name = "gridClientSelect";
		gridClientSelect.ReadOnly = false;
		gridClientSelect.RowsCount = 0;
		gridClientSelect.RowsCountToSendRequest = 5;
		gridClientSelect.ShowExportExcel = true;
		gridClientSelect.Size = new Size(570, 331);
		gridClientSelect.Sortable = true;
		gridClientSelect.TabIndex = 0;
		gridClientSelect.UnFocusedSelectedColor = Color.Gray;
		gridClientSelect.VirtualSorting = false;
		// TzFormClientSelection
		AcceptButton = btn_OK;
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = btn_Cancel;
		ClientSize = new Size(594, 376);
		Controls.Add(gridClientSelect);
		Controls.Add(btn_OK);
		Controls.Add(btn_Cancel);
		FormBorderStyle = FormBorderStyle.SizableToolWindow;
		Name = "TzFormClientSelection";
		StartPosition = FormStartPosition.CenterScreen;
		Text = "Client Selection";
		ResumeLayout(false);
	}
}
