using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
public class TzDateTimeJokerForm : TzForm
{
    #region Status 
    public TzDateTimeJockerManager _jokerManager;    
    #endregion

    #region Designer
    private System.Windows.Forms.Panel pnl_Main;    
    private TzDateTimePicker dtp_Preview;
    public TzDateTimeJokerForm(TzDateTimeJockerManager jokerManager)
    {
        _jokerManager = jokerManager;
        InitGrid();
    }
    private TzButton btn_Cancel;
    private TzButton btn_OK;
    private TzGrid grid;
    private TzTextBox tb_Joker;
    private TzLabel lbl_Joker;
    private TzLabel lbl_Preview;
    private TzLabel tzLabel4;
    private TzLabel lbl_Predefined;
    private System.Windows.Forms.Panel pnl_Bottom;
    #endregion

    #region Properties
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Joker
    {
        get { return tb_Joker.Text; }
        set { tb_Joker.Text = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DateTime Value
	{
		get { return dtp_Preview.Value; }
        set { dtp_Preview.Value = value;}
	}
    #endregion

    #region Inheritance

    protected override void InitForm()
    {
        base.InitForm();
        InitializeComponent();
    }

    protected override void Localization()
    {
        base.Localization();

        TextID = 274500;            //Select Date...
        lbl_Joker.TextID = 274501;  //Joker
        lbl_Predefined.TextID = 274502; //Predefined
        lbl_Preview.TextID = 274503;    //Preview
        tzLabel4.TextID = 274504;   //Description...( joker format is  DD/MM/YYYY or DD/MM/YY
        btn_OK.TextID = 520000;
        btn_Cancel.TextID = 520001;       
    }
    #endregion

    
#region Init Form
    private void InitGrid()
    {
        TzColumn C_Description = new TzColumn("Description", "Description");
        C_Description.CaptionID = 274505;
        TzColumn C_Text = new TzColumn("Text", "Text");
        C_Text.CaptionID = 274506;
        C_Description.Width = 200;
        grid.Columns.Add(C_Description);
        C_Text.Width = 70;
        grid.Columns.Add(C_Text);

        string sDescription;
        string sText;

        //Row
        TzRow R_Row = grid.NewRow();
        sDescription = "Strong date";
        sText = System.DateTime.Today.ToString("d");
        R_Row[C_Description.Name].Value = TzLocalization.CreateText(274507, sDescription);
        R_Row[C_Text.Name].Value = sText;
        R_Row.Tag = sText;
        grid.Rows.Add(R_Row);

        //Row
        R_Row = grid.NewRow();
        sDescription = "Current Day";
        sText = "//";
        R_Row[C_Description.Name].Value = TzLocalization.CreateText(274508, sDescription);
        R_Row[C_Text.Name].Value = sText;
        R_Row.Tag = sText;
        grid.Rows.Add(R_Row);

        //Row
        R_Row = grid.NewRow();
        sDescription = "First day of current month";
        sText = "1//";
        R_Row[C_Description.Name].Value = TzLocalization.CreateText(274509, sDescription);
        R_Row[C_Text.Name].Value = sText;
        R_Row.Tag = sText;
        grid.Rows.Add(R_Row);

        //Row
        R_Row = grid.NewRow();
        sDescription = "Last day of current month";
        sText = "31//";
        R_Row[C_Description.Name].Value = TzLocalization.CreateText(274510, sDescription);
        R_Row[C_Text.Name].Value = sText;
        R_Row.Tag = sText;
        grid.Rows.Add(R_Row);

        //Row
        R_Row = grid.NewRow();
        sDescription = "Last day of previous month";
        sText = "31/-1/";
        R_Row[C_Description.Name].Value = TzLocalization.CreateText(274511, sDescription);
        R_Row[C_Text.Name].Value = sText;
        R_Row.Tag = sText;
        grid.Rows.Add(R_Row);

        //Row
        R_Row = grid.NewRow();
        sDescription = "First day of previous month";
        sText = "1/-1/";
        R_Row[C_Description.Name].Value = TzLocalization.CreateText(274512, sDescription);
        R_Row[C_Text.Name].Value = sText;
        R_Row.Tag = sText;
        grid.Rows.Add(R_Row);

        //Row
        R_Row = grid.NewRow();
        sDescription = "Lower bound of the fiscal year";
        sText = "</</<";
        R_Row[C_Description.Name].Value = TzLocalization.CreateText(274513, sDescription);
        R_Row[C_Text.Name].Value = sText;
        R_Row.Tag = sText;
        grid.Rows.Add(R_Row);

        //Row
        R_Row = grid.NewRow();
        sDescription = "Upper bound of the fiscal year";
        sText = ">/>/>";
        R_Row[C_Description.Name].Value = TzLocalization.CreateText(274514, sDescription);
        R_Row[C_Text.Name].Value = sText;
        R_Row.Tag = sText;
        grid.Rows.Add(R_Row);

        grid.SelectedIndexChanged += new RowEventHandler(grid_SelectedIndexChanged);
    }
#endregion

    private void grid_SelectedIndexChanged(TzRow row)
    {
        if (row != null)
        {
            Joker = row["Text"].Value.ToString();
        }
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.pnl_Bottom = new System.Windows.Forms.Panel();
        this.tzLabel4 = new PelriDor.TzLabel();
        this.lbl_Joker = new PelriDor.TzLabel();
        this.lbl_Preview = new PelriDor.TzLabel();
        this.tb_Joker = new PelriDor.TzTextBox();
        this.dtp_Preview = new PelriDor.TzDateTimePicker();
        this.btn_Cancel = new PelriDor.TzButton();
        this.btn_OK = new PelriDor.TzButton();
        this.pnl_Main = new System.Windows.Forms.Panel();
        this.lbl_Predefined = new PelriDor.TzLabel();
        this.grid = new PelriDor.TzGrid();
        this.pnl_Bottom.SuspendLayout();
        this.pnl_Main.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnl_Bottom
        // 
        this.pnl_Bottom.Controls.Add(this.tzLabel4);
        this.pnl_Bottom.Controls.Add(this.lbl_Joker);
        this.pnl_Bottom.Controls.Add(this.lbl_Preview);
        this.pnl_Bottom.Controls.Add(this.tb_Joker);
        this.pnl_Bottom.Controls.Add(this.dtp_Preview);
        this.pnl_Bottom.Controls.Add(this.btn_Cancel);
        this.pnl_Bottom.Controls.Add(this.btn_OK);
        this.pnl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnl_Bottom.Location = new System.Drawing.Point(0, 246);
        this.pnl_Bottom.Name = "pnl_Bottom";
        this.pnl_Bottom.Size = new System.Drawing.Size(330, 158);
        this.pnl_Bottom.TabIndex = 0;
        // 
        // tzLabel4
        // 
        this.tzLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.tzLabel4.AutoEllipsis = true;
        this.tzLabel4.Location = new System.Drawing.Point(7, 13);
        this.tzLabel4.Name = "tzLabel4";
        this.tzLabel4.Size = new System.Drawing.Size(311, 37);
        this.tzLabel4.TabIndex = 2;
        this.tzLabel4.Text = "Description...( joker format is  DD/MM/YYYY or DD/MM/YY )";
        this.tzLabel4.TextID = 0;
        this.tzLabel4.TooltipText = "";
        // 
        // lbl_Joker
        // 
        this.lbl_Joker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.lbl_Joker.AutoEllipsis = true;
        this.lbl_Joker.Location = new System.Drawing.Point(7, 62);
        this.lbl_Joker.Name = "lbl_Joker";
        this.lbl_Joker.Size = new System.Drawing.Size(171, 23);
        this.lbl_Joker.TabIndex = 5;
        this.lbl_Joker.Text = "Joker";
        this.lbl_Joker.TextID = 0;
        this.lbl_Joker.TooltipText = "";
        // 
        // lbl_Preview
        // 
        this.lbl_Preview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.lbl_Preview.AutoEllipsis = true;
        this.lbl_Preview.Location = new System.Drawing.Point(187, 63);
        this.lbl_Preview.Name = "lbl_Preview";
        this.lbl_Preview.Size = new System.Drawing.Size(129, 22);
        this.lbl_Preview.TabIndex = 4;
        this.lbl_Preview.Text = "Preview";
        this.lbl_Preview.TextID = 0;
        this.lbl_Preview.TooltipText = "";
        // 
        // tb_Joker
        // 
        this.tb_Joker.AllowPaste = true;
        this.tb_Joker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.tb_Joker.Location = new System.Drawing.Point(10, 89);
        this.tb_Joker.Name = "tb_Joker";
        this.tb_Joker.Size = new System.Drawing.Size(171, 20);
        this.tb_Joker.TabIndex = 3;
        this.tb_Joker.TextChanged += new System.EventHandler(this.tb_Joker_TextChanged);
        // 
        // dtp_Preview
        // 
        this.dtp_Preview.AllowSetValueBeyondMinimumMaximumValues = false;
        this.dtp_Preview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.dtp_Preview.Enabled = false;
        this.dtp_Preview.Location = new System.Drawing.Point(187, 88);
        this.dtp_Preview.MaxValue = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
        this.dtp_Preview.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
        this.dtp_Preview.Name = "dtp_Preview";
        this.dtp_Preview.ReadOnly = false;
        this.dtp_Preview.Size = new System.Drawing.Size(129, 20);
        this.dtp_Preview.TabIndex = 2;
        this.dtp_Preview.Value = new System.DateTime(2006, 5, 2, 16, 2, 35, 873);
        // 
        // btn_Cancel
        // 
        this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
        this.btn_Cancel.Location = new System.Drawing.Point(243, 123);
        this.btn_Cancel.Name = "btn_Cancel";
        this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
        this.btn_Cancel.TabIndex = 1;
        this.btn_Cancel.Text = "Cancel";
        this.btn_Cancel.TextID = 0;
        this.btn_Cancel.TooltipText = "";
        this.btn_Cancel.UseVisualStyleBackColor = true;
        this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
        // 
        // btn_OK
        // 
        this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btn_OK.BackColor = System.Drawing.SystemColors.Control;
        this.btn_OK.Location = new System.Drawing.Point(162, 123);
        this.btn_OK.Name = "btn_OK";
        this.btn_OK.Size = new System.Drawing.Size(75, 23);
        this.btn_OK.TabIndex = 0;
        this.btn_OK.Text = "OK";
        this.btn_OK.TextID = 0;
        this.btn_OK.TooltipText = "";
        this.btn_OK.UseVisualStyleBackColor = true;
        this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
        // 
        // pnl_Main
        // 
        this.pnl_Main.Controls.Add(this.lbl_Predefined);
        this.pnl_Main.Controls.Add(this.grid);
        this.pnl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnl_Main.Location = new System.Drawing.Point(0, 0);
        this.pnl_Main.Name = "pnl_Main";
        this.pnl_Main.Size = new System.Drawing.Size(330, 246);
        this.pnl_Main.TabIndex = 1;
        // 
        // lbl_Predefined
        // 
        this.lbl_Predefined.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.lbl_Predefined.AutoEllipsis = true;
        this.lbl_Predefined.Location = new System.Drawing.Point(10, 9);
        this.lbl_Predefined.Name = "lbl_Predefined";
        this.lbl_Predefined.Size = new System.Drawing.Size(308, 23);
        this.lbl_Predefined.TabIndex = 1;
        this.lbl_Predefined.Text = "Choose Predefined Joker";
        this.lbl_Predefined.TextID = 0;
        this.lbl_Predefined.TooltipText = "";
        // 
        // grid
        // 
        this.grid.ActivateFirstCellOnEnter = false;
        this.grid.AllowDelete = false;
        this.grid.AllowDrop = true;
        this.grid.AllowFiltering = false;
        this.grid.AllowMultiSelect = false;
        this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.grid.BackColor = System.Drawing.Color.White;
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
        this.grid.Location = new System.Drawing.Point(10, 35);
        this.grid.Name = "grid";
        this.grid.ReadOnly = true;
        this.grid.RowsCount = 0;
        this.grid.RowsCountToSendRequest = 5;
        this.grid.ShowExportExcel = true;
        this.grid.Size = new System.Drawing.Size(308, 205);
        this.grid.Sortable = true;
        this.grid.TabIndex = 0;
        this.grid.UnFocusedSelectedColor = System.Drawing.Color.Gray;
        this.grid.VirtualSorting = false;
        // 
        // TzDateTimeJokerForm
        // 
        this.ClientSize = new System.Drawing.Size(330, 404);
        this.Controls.Add(this.pnl_Main);
        this.Controls.Add(this.pnl_Bottom);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.MinimumSize = new System.Drawing.Size(300, 300);
        this.Name = "TzDateTimeJokerForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Set Joker Value for Date";
        this.pnl_Bottom.ResumeLayout(false);
        this.pnl_Bottom.PerformLayout();
        this.pnl_Main.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion


    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if (grid != null)
        {
            grid.Dispose();
            grid = null;
        }
        if (dtp_Preview != null)
        {
            dtp_Preview.Dispose();
            dtp_Preview = null;
        }
        base.Dispose( disposing );
    }

    private void btn_Cancel_Click(object sender, System.EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    private void btn_OK_Click(object sender, System.EventArgs e)
    {
        DialogResult = DialogResult.OK;
    }

    private void tb_Joker_TextChanged(object sender, EventArgs e)
    {
        DateTime currentDate = dtp_Preview.Value;
        bool b = _jokerManager.GetDate(tb_Joker.Text, out currentDate);

        dtp_Preview.ForeColor = b ? SystemColors.ControlText : Color.Red;
        dtp_Preview.Value = currentDate;
    }
}
}
