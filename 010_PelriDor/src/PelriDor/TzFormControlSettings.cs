/*
 * Shows a list of control settings items in a grid so the user can reorder them, toggle their
 * visibility and tab stop, and set three option checkboxes. FillItems loads the items: each row's
 * Tag holds the item object itself, and FillRow copies its fields into the cells. Moving a row, by
 * button or Ctrl+arrow, swaps items between neighbouring rows. Cell edits are written back to the
 * item and applied at once. The simple CC and split text difference checkboxes exclude each other,
 * and allowSimpleCCApproach remembers whether simple CC may be enabled at all. Save and Cancel set
 * DialogResult and close.
 */
namespace PelriDor;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

public class TzFormControlSettings : TzForm
{
    private IContainer  components;
    private TzGrid      grid;
    private TzButton    btn_Up;
    private TzButton    btn_Down;
    private TzButton    btn_Save;
    private TzButton    btn_Cancel;
    private TzGridNumberEdit    gnum_TabOrder;
    private TzGridCheckBox      gchb_Visible;
    private TzCheckBox          chb_Tab;
    private Line line1;
    private TzCheckBox          chb_SimpleCCApproach;
    private TzGridCheckBox      gchb_TabStop;
    private TzCheckBox chb_SplitTextDifference;
    /// <summary>
    /// Kept apart from the checkbox's Enabled flag because that flag is also turned off while split
    /// text difference is checked. This value is what gets restored when split is cleared.
    /// </summary>
    private bool allowSimpleCCApproach = true;

    public  TzFormControlSettings()
    {
    }

    [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public  bool    UseTabing
    {
        get {return   chb_Tab.Checked;}
        // Writes are ignored while the checkbox is disabled, so a disallowed tabbing option stays
        // at the false that AllowUseTabing left.
        set
        {
            if  (chb_Tab.Enabled)
                chb_Tab.Checked = value;
        }
    }

    [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public  bool    AllowUseTabing
    {
        get {return chb_Tab.Enabled;}
        // Always clears the check, even when enabling, so set UseTabing after this property, not
        // before.
        set
        {
            chb_Tab.Enabled = value;
            chb_Tab.Checked = false;
        }
    }

    [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public  bool    AllowSimpleCCApproach
    {
        // Reads the checkbox's Enabled flag, not the field, so it also returns false while split
        // text difference is checked, even when allowed.
        get {return chb_SimpleCCApproach.Enabled;}
        set
        {
            allowSimpleCCApproach = value;
            chb_SimpleCCApproach.Enabled = value;
            chb_SimpleCCApproach.Checked = false;
        }
    }

    [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public  bool    SimpleCCApproach
    {
        get {return chb_SimpleCCApproach.Checked;}
        set
        {
            // Setting true raises CheckedChanged, which clears and disables split text difference.
            chb_SimpleCCApproach.Checked = value;
        }
    }

    [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public  bool    SplitTextDifference
    {
        get {return chb_SplitTextDifference.Checked;}
        set
        {
            // Setting true raises CheckedChanged, which clears simple CC and disables it.
            chb_SplitTextDifference.Checked = value;
        }
    }

    /// <summary>
    /// row.Tag must hold a TzControlSettingsItem. A mandatory item gets a read-only visible cell,
    /// so it cannot be hidden from the grid.
    /// </summary>
    private void    FillRow(TzRow row)
    {
        var item        = (TzControlSettingsItem)row.Tag;
        row["tabOrder"].Value   = item.tabOrder;
        row["control"].Value    = item.text;
        row["visible"].Editable = !item.mandatory;
        row["visible"].Value    = item.visible;
        row["tabStop"].Value    = item.tabStop;
    }

    private void    UpDown(bool up)
    {
        // Stays None on every early return, so EndUpdate only asks for a full redraw after a swap.
        // With 5 rows and index 4, moving down returns at once, while moving up swaps with row 3
        // and selects it.
        TzGridRedrawObjectType  type    = TzGridRedrawObjectType.None;
        try
        {
            grid.BeginUpdate();

            var r1  = grid.SelectedRow;
            TzRow?  r2  = null;

            if  (r1 == null)
                return;

            var nIndex  = grid.Rows.IndexOf(r1);

            if  (up)
            {
                if  (nIndex <= 0)
                    return;   // can't move first row up.
                r2  = grid.Rows[nIndex-1];
            }
            else
            {
                if  (nIndex >= grid.Rows.Count-1)
                    return;   // can't move last row down.
                r2  = grid.Rows[nIndex+1];
            }
            SwapRows(r1, r2);
            // Selection follows the moved item, which now sits in r2.
            grid.SelectedRow    = r2;
            type    = TzGridRedrawObjectType.All;
        }
        finally
        {
            grid.EndUpdate(type);
        }
    }

    /// <summary>
    /// The rows stay in place while their items and tabOrder values trade places, so the tab order
    /// column keeps the same numbers top to bottom. If row A holds X with tabOrder 2 and row B
    /// holds Y with 3, afterwards A holds Y with 2 and B holds X with 3.
    /// </summary>
    private void SwapRows(TzRow copyFrom, TzRow copyTo)
    {
        var from    = (TzControlSettingsItem)copyFrom.Tag;
        var to      = (TzControlSettingsItem)copyTo.Tag;

        var tabOrder    = from.tabOrder;
        from.tabOrder   = to.tabOrder;
        to.tabOrder     = tabOrder;

        copyFrom.Tag    = to;
        copyTo.Tag      = from;

        FillRow(copyFrom);
        FillRow(copyTo);
    }


    /// <summary>
    /// Replaces every row. The checkbox states are reconciled afterwards because the properties may
    /// have checked both options before loading, and setting Checked directly can leave Enabled out
    /// of step.
    /// </summary>
    public void FillItems(List<TzControlSettingsItem> items)
    {
        grid.BeginUpdate();
        grid.Rows.Clear();

        var rows    = new ArrayList(items.Count);
        foreach (var item in items)
        {
            var row    = grid.NewRow();
            row.Tag    = item;
            FillRow(row);
            rows.Add(row);
        }
        grid.Rows.AddRange(rows);
        grid.EndUpdate();

        // When both are checked, simple CC wins: split is cleared and disabled.
        if (chb_SimpleCCApproach.Checked)
        {
            if (chb_SplitTextDifference.Checked)
            {
                chb_SplitTextDifference.Checked = false;
            }

            chb_SplitTextDifference.Enabled = false;
            return;
        }

        if (chb_SplitTextDifference.Checked)
        {
            if (chb_SimpleCCApproach.Checked)
            {
                chb_SimpleCCApproach.Checked = false;
            }

            chb_SimpleCCApproach.Enabled = false;
            return;
        }

        // Neither checked: split is enabled, and simple CC only if allowed.
        chb_SimpleCCApproach.Enabled = allowSimpleCCApproach;
        chb_SplitTextDifference.Enabled = true;
    }

    #region Overrides

    /// <summary>
    /// InitializeComponent must run first because it creates the grid. The column keys must match
    /// the names used by FillRow and grid_AfterRowEdited, and only visible and tabStop are
    /// editable.
    /// </summary>
    protected override void InitForm()
    {
        base.InitForm();

        InitializeComponent();

    	gnum_TabOrder = new TzGridNumberEdit();
        gnum_TabOrder.InputType  = TzInputType.Numeric;

        var cTabOrder    = new TzColumn("tabOrder", "Tab Order");
        cTabOrder.Width      = 40;
        cTabOrder.AllowEdit  = false;
        cTabOrder.AllowSort  = false;
        cTabOrder.EditControl = gnum_TabOrder;
        cTabOrder.CaptionID  = 281600;
        grid.Columns.Add(cTabOrder, -1);

        // control
        var cControl    = new TzColumn("control", "Control");
        cControl.Width      = 140;
        cControl.AllowEdit  = false;
        cControl.AllowSort  = false;
        cControl.CaptionID  = 281601;
        grid.Columns.Add(cControl, -1);

        gchb_Visible = new TzGridCheckBox();

        var cVisible    = new TzColumn("visible", "Visible");
        cVisible.Width      = 50;
        cVisible.AllowEdit  = true;
        cVisible.AllowSort  = false;
        cVisible.EditControl= gchb_Visible;
        cVisible.CaptionID  = 281602;
        grid.Columns.Add(cVisible, -1);

        gchb_TabStop = new TzGridCheckBox();

        var cTabStop    = new TzColumn("tabStop", "TabStop");
        cTabStop.Width      = 50;
        cTabStop.AllowEdit  = true;
        cTabStop.AllowSort  = false;
        cTabStop.EditControl= gchb_TabStop;
        cTabStop.CaptionID  = 281603;
        grid.Columns.Add(cTabStop, -1);
    }

    /// <summary>
    /// Each field is set to null after disposal, so a second call skips it.
    /// </summary>
    protected override void DoneForm()
    {
        base.DoneForm();
        if  (grid != null)
        {
            grid.Dispose();
            grid = null;
        }
        if (gnum_TabOrder != null)
        {
            gnum_TabOrder.Dispose();
            gnum_TabOrder = null;
        }
        if (gchb_Visible != null)
        {
            gchb_Visible.Dispose();
            gchb_Visible = null;
        }
        if (gchb_TabStop != null)
        {
            gchb_TabStop.Dispose();
            gchb_TabStop = null;
        }
    }

    /// <summary>
    /// Ctrl+Up and Ctrl+Down work even when the arrow buttons are disabled, because UpDown checks
    /// the bounds itself. Return and Escape go through the buttons so their click handlers set
    /// DialogResult.
    /// </summary>
    protected override bool ProcessCmdKey(ref  System.Windows.Forms.Message msg, Keys keyData)
    {
        switch (keyData)
        {
            case Keys.Control | Keys.Up:
                UpDown(true);
                return true;
            case Keys.Control | Keys.Down:
                UpDown(false);
                return true;
            case Keys.Return:
                btn_Save.Focus();
                btn_Save.PerformClick();
                return true;
            case Keys.Escape:
                btn_Cancel.Focus();
                btn_Cancel.PerformClick();
                return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Localization

    /// <summary>
    /// Replaces the designer's default texts with localized ones.
    /// </summary>
    protected override void Localization()
    {
        base.Localization();

        TextID = 520045;

        btn_Cancel.TextID  = TzLocStrings.BTN_CANCEL;
        btn_Save.TextID    = TzLocStrings.BTN_SAVE;

        chb_Tab.TextID     = 520051;
        chb_SimpleCCApproach.TextID     = 520103;
        TzWindowsLocalizationHelper.Localize(chb_SplitTextDifference, "ID_SPLIT_TEXT_DIFFERENCE", null, false);
    }

    #endregion

    #endregion

    #region Component designer generated code

    private void InitializeComponent() {
		this.grid = new TzGrid();
		this.btn_Save = new TzButton();
		this.btn_Cancel = new TzButton();
		this.btn_Down = new TzButton();
		this.btn_Up = new TzButton();
		this.chb_Tab = new TzCheckBox();
		this.line1 = new Line();
		this.chb_SimpleCCApproach = new TzCheckBox();
		this.chb_SplitTextDifference = new TzCheckBox();
		((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
		this.SuspendLayout();
		// 
		// grid
		// 
		this.grid.ActivateFirstCellOnEnter = true;
		this.grid.AllowDelete = false;
		this.grid.AllowDrop = true;
		this.grid.AllowFiltering = false;
		this.grid.AllowMultiSelect = false;
		this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.grid.BackColor = System.Drawing.Color.White;
		this.grid.BorderColor = System.Drawing.Color.Black;
		this.grid.CanAddNewRow = false;
		this.grid.CanSearch = false;
		this.grid.ColumnBackColor = System.Drawing.Color.LightGray;
		this.grid.ConfigActive = true;
		this.grid.ConfirmDelete = false;
		this.grid.CopyCellVisibleWhenCreateNewRow = false;
		this.grid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
		this.grid.DoNotShowCaptionCreateNewRow = false;
		this.grid.FirstVisibleRowNumber = 0;
		this.grid.LineColor = System.Drawing.Color.LightGray;
		this.grid.Location = new System.Drawing.Point(8, 8);
		this.grid.Name = "grid";
		this.grid.ReadOnly = false;
		this.grid.RowsCount = 0;
		this.grid.RowsCountToSendRequest = 5;
		this.grid.ShowExportExcel = true;
		this.grid.Size = new System.Drawing.Size(336, 256);
		this.grid.Sortable = true;
		this.grid.TabIndex = 0;
		this.grid.UnFocusedSelectedColor = System.Drawing.Color.Gray;
		this.grid.VirtualSorting = false;
		this.grid.AfterRowEdited += new RowAfterEditedEventHandler(this.grid_AfterRowEdited);
		this.grid.SelectedIndexChanged += new RowEventHandler(this.grid_SelectedIndexChanged);
		// 
		// btn_Save
		// 
		this.btn_Save.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.btn_Save.BackColor = System.Drawing.SystemColors.Control;
		this.btn_Save.Location = new System.Drawing.Point(180, 374);
		this.btn_Save.Name = "btn_Save";
		this.btn_Save.Size = new System.Drawing.Size(96, 23);
		this.btn_Save.TabIndex = 6;
		this.btn_Save.Text = "Save";
		this.btn_Save.TextID = 0;
		this.btn_Save.TooltipText = "";
		this.btn_Save.UseVisualStyleBackColor = true;
		this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
		// 
		// btn_Cancel
		// 
		this.btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
		this.btn_Cancel.DialogResult = DialogResult.Cancel;
		this.btn_Cancel.Location = new System.Drawing.Point(282, 374);
		this.btn_Cancel.Name = "btn_Cancel";
		this.btn_Cancel.Size = new System.Drawing.Size(96, 23);
		this.btn_Cancel.TabIndex = 7;
		this.btn_Cancel.Text = "Cancel";
		this.btn_Cancel.TextID = 0;
		this.btn_Cancel.TooltipText = "";
		this.btn_Cancel.UseVisualStyleBackColor = true;
		this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
		// 
		// btn_Down
		// 
		this.btn_Down.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.btn_Down.BackColor = System.Drawing.SystemColors.Control;
		this.btn_Down.Enabled = false;
		this.btn_Down.Image = global::TelbeNix.Properties.Resources.downArrow;
		this.btn_Down.Location = new System.Drawing.Point(352, 211);
		this.btn_Down.Name = "btn_Down";
		this.btn_Down.Size = new System.Drawing.Size(26, 54);
		this.btn_Down.TabIndex = 2;
		this.btn_Down.TextID = 0;
		this.btn_Down.TooltipText = "";
		this.btn_Down.UseVisualStyleBackColor = true;
		this.btn_Down.Click += new System.EventHandler(this.btn_Down_Click);
		// 
		// btn_Up
		// 
		this.btn_Up.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.btn_Up.BackColor = System.Drawing.SystemColors.Control;
		this.btn_Up.Enabled = false;
		this.btn_Up.Image = global::TelbeNix.Properties.Resources.upArrow;
		this.btn_Up.Location = new System.Drawing.Point(352, 8);
		this.btn_Up.Name = "btn_Up";
		this.btn_Up.Size = new System.Drawing.Size(26, 54);
		this.btn_Up.TabIndex = 1;
		this.btn_Up.TextID = 0;
		this.btn_Up.TooltipText = "";
		this.btn_Up.UseVisualStyleBackColor = true;
		this.btn_Up.Click += new System.EventHandler(this.btn_Up_Click);
		// 
		// chb_Tab
		// 
		this.chb_Tab.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.chb_Tab.Checked = true;
		this.chb_Tab.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chb_Tab.Location = new System.Drawing.Point(12, 325);
		this.chb_Tab.Name = "chb_Tab";
		this.chb_Tab.Size = new System.Drawing.Size(336, 24);
		this.chb_Tab.TabIndex = 5;
		this.chb_Tab.TabStop = false;
		this.chb_Tab.Text = "Use / and * for tabing";
		this.chb_Tab.TextID = 0;
		this.chb_Tab.UseVisualStyleBackColor = true;
		// 
		// line1
		// 
		this.line1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.line1.Caption = "";
		this.line1.LineColor = System.Drawing.Color.DarkGray;
		this.line1.LineOrientation = LineOrientation.Horizontal;
		this.line1.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
		this.line1.LineWidth = 1;
		this.line1.Location = new System.Drawing.Point(7, 355);
		this.line1.Name = "line1";
		this.line1.Size = new System.Drawing.Size(371, 10);
		this.line1.TextID = 0;
		// 
		// chb_SimpleCCApproach
		// 
		this.chb_SimpleCCApproach.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.chb_SimpleCCApproach.Location = new System.Drawing.Point(12, 275);
		this.chb_SimpleCCApproach.Name = "chb_SimpleCCApproach";
		this.chb_SimpleCCApproach.Size = new System.Drawing.Size(336, 24);
		this.chb_SimpleCCApproach.TabIndex = 3;
		this.chb_SimpleCCApproach.TabStop = false;
		this.chb_SimpleCCApproach.Text = "Simple CC approach";
		this.chb_SimpleCCApproach.TextID = 0;
		this.chb_SimpleCCApproach.UseVisualStyleBackColor = true;
		this.chb_SimpleCCApproach.CheckedChanged += new System.EventHandler(this.chb_SimpleCCApproach_CheckedChanged);
		// 
		// chb_SplitTextDifference
		// 
		this.chb_SplitTextDifference.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.chb_SplitTextDifference.Checked = true;
		this.chb_SplitTextDifference.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chb_SplitTextDifference.Location = new System.Drawing.Point(12, 299);
		this.chb_SplitTextDifference.Name = "chb_SplitTextDifference";
		this.chb_SplitTextDifference.Size = new System.Drawing.Size(336, 24);
		this.chb_SplitTextDifference.TabIndex = 4;
		this.chb_SplitTextDifference.TabStop = false;
		this.chb_SplitTextDifference.Text = "Split for text difference";
		this.chb_SplitTextDifference.TextID = 0;
		this.chb_SplitTextDifference.UseVisualStyleBackColor = true;
		this.chb_SplitTextDifference.CheckedChanged += new System.EventHandler(this.chb_SplitTextDifference_CheckedChanged);
		// 
		// TzFormControlSettings
		// 
		this.AcceptButton = this.btn_Save;
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.btn_Cancel;
		this.ClientSize = new System.Drawing.Size(384, 405);
		this.Controls.Add(this.chb_SplitTextDifference);
		this.Controls.Add(this.chb_SimpleCCApproach);
		this.Controls.Add(this.line1);
		this.Controls.Add(this.chb_Tab);
		this.Controls.Add(this.btn_Cancel);
		this.Controls.Add(this.btn_Save);
		this.Controls.Add(this.btn_Down);
		this.Controls.Add(this.btn_Up);
		this.Controls.Add(this.grid);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
		this.MinimumSize = new System.Drawing.Size(400, 400);
		this.Name = "TzFormControlSettings";
		this.Text = "Control Settings";
		((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
		this.ResumeLayout(false);

	}
    #endregion

    #region Move events

    private void btn_Up_Click(object sender, EventArgs e)
    {
        UpDown(true);
    }

    private void btn_Down_Click(object sender, EventArgs e)
    {
        UpDown(false);
    }

    #endregion

    #region Grid events

    /// <summary>
    /// Turning tab stop on also forces visible on, in both the cell and the item. Turning tab stop
    /// off leaves visibility unchanged.
    /// </summary>
    private void grid_AfterRowEdited(TzRow row, string columnName)
    {
        var item    = (TzControlSettingsItem)row.Tag;
        if (columnName == "tabStop")
        {
            item.tabStop    = row["tabStop"].BoolValue;
            item.ApplyTabStop();
            if (item.tabStop)
            {
                row["visible"].Value    = item.visible = true;
                item.ApplyVisible();
            }
        }

        if (columnName == "visible")
        {
            item.visible    = row["visible"].BoolValue;
            item.ApplyVisible();
        }
    }



    /// <summary>
    /// The first-row check comes before the last-row check. With a single row, index 0 therefore
    /// enables Down, and UpDown then returns without moving anything.
    /// </summary>
    private void grid_SelectedIndexChanged(TzRow row)
    {
        int index   = grid.Rows.IndexOf(row);
        int count   = grid.Rows.Count;

        if (index == -1)   // none
        {
            btn_Up.Enabled = btn_Down.Enabled = false;
            return;
        }
        if (index == 0)    // first
        {
            btn_Up.Enabled = false;
            btn_Down.Enabled = true;
            return;
        }
        if (index == count-1) // last
        {
            btn_Up.Enabled = true;
            btn_Down.Enabled = false;
            return;
        }

        btn_Up.Enabled = true;
        btn_Down.Enabled = true;
        return;
    }

    #endregion

    #region Buttons clicked

    /// <summary>
    /// The caller reads the result and the option properties after the form closes.
    /// </summary>
    private void btn_Save_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void btn_Cancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    /// <summary>
    /// Keeps the two options exclusive. Unchecking simple CC re-enables split.
    /// </summary>
    private void chb_SimpleCCApproach_CheckedChanged(object sender, EventArgs e)
    {
        if (chb_SimpleCCApproach.Checked)
        {
            if (chb_SplitTextDifference.Checked)
            {
                chb_SplitTextDifference.Checked = false;
            }

            chb_SplitTextDifference.Enabled = false;
            return;
        }

        chb_SplitTextDifference.Enabled = true;
    }

    /// <summary>
    /// On uncheck, simple CC is re-enabled only if allowSimpleCCApproach permits it, not
    /// unconditionally.
    /// </summary>
    private void chb_SplitTextDifference_CheckedChanged(object sender, EventArgs e)
    {
        if (chb_SplitTextDifference.Checked)
        {
            if (chb_SimpleCCApproach.Checked)
            {
                chb_SimpleCCApproach.Checked = false;
            }

            chb_SimpleCCApproach.Enabled = false;
            return;
        }

        chb_SimpleCCApproach.Enabled = allowSimpleCCApproach;
    }

    #endregion
}
