namespace Obbenix.Fa.Client.Views.Cockpit.Postings;

partial class PostingsSettingsView
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PostingsSettingsView));
        this.ce_Text = new DevExpress.XtraEditors.CheckEdit();
        this.ce_Acc = new DevExpress.XtraEditors.CheckEdit();
        this.ce_DGrp = new DevExpress.XtraEditors.CheckEdit();
        this.ce_Doc = new DevExpress.XtraEditors.CheckEdit();
        this.ce_DDate = new DevExpress.XtraEditors.CheckEdit();
        this.ce_Free = new DevExpress.XtraEditors.CheckEdit();
        this.ce_FreeInvNo = new DevExpress.XtraEditors.CheckEdit();
        this.ce_CAcc = new DevExpress.XtraEditors.CheckEdit();
        this.ce_Debit = new DevExpress.XtraEditors.CheckEdit();
        this.ce_Credit = new DevExpress.XtraEditors.CheckEdit();
        this.ce_VATAmount = new DevExpress.XtraEditors.CheckEdit();
        this.ce_CreditFC = new DevExpress.XtraEditors.CheckEdit();
        this.sb_Ok = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton();
        this.horizontalLine = new DevExpress.XtraEditors.LabelControl();
        this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
        this.lbl_Settings = new DevExpress.XtraEditors.LabelControl();
        this.closeButton = new DevExpress.XtraEditors.SimpleButton();
        this.lbl_Name = new DevExpress.XtraEditors.LabelControl();
        this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
        this.ce_Balance = new DevExpress.XtraEditors.CheckEdit();
        this.ce_Link = new DevExpress.XtraEditors.CheckEdit();
        this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
        this.ce_BalanceFC = new DevExpress.XtraEditors.CheckEdit();
        this.ce_CCNo = new DevExpress.XtraEditors.CheckEdit();
        this.ce_Curr = new DevExpress.XtraEditors.CheckEdit();
        this.ce_DebitFC = new DevExpress.XtraEditors.CheckEdit();
        this.ce_ExRate = new DevExpress.XtraEditors.CheckEdit();
        this.ce_FAmount = new DevExpress.XtraEditors.CheckEdit();
        this.ce_VATCode = new DevExpress.XtraEditors.CheckEdit();
        this.ce_PName = new DevExpress.XtraEditors.CheckEdit();
        this.ce_PartyNo = new DevExpress.XtraEditors.CheckEdit();
        this.ce_Timestamp = new DevExpress.XtraEditors.CheckEdit();
        this.ce_User = new DevExpress.XtraEditors.CheckEdit();
        this.ce_VAT = new DevExpress.XtraEditors.CheckEdit();
        this.btn_RestoreDefaults = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton();
        this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
        this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
        this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Text.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Acc.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_DGrp.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Doc.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_DDate.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Free.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_FreeInvNo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_CAcc.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Debit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Credit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_VATAmount.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_CreditFC.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
        this.bottomPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Balance.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Link.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_BalanceFC.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_CCNo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Curr.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_DebitFC.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_ExRate.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_FAmount.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_VATCode.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_PName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_PartyNo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Timestamp.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_User.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_VAT.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // ce_Text
        // 
        this.ce_Text.Properties.Caption = resources.GetString("ce_Text.Properties.Caption");
        this.ce_Text.Location = new System.Drawing.Point(49, 201);
        this.ce_Text.Name = "ce_Text";
        this.ce_Text.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.ce_Text.Properties.Appearance.Options.UseFont = true;
        this.ce_Text.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_Text.Size = new System.Drawing.Size(137, 21);
        this.ce_Text.TabIndex = 24;
        // 
        // ce_Acc
        // 
        this.ce_Acc.Location = new System.Drawing.Point(49, 390);
        this.ce_Acc.Name = "ce_Acc";
        this.ce_Acc.Properties.Caption = resources.GetString("ce_Acc.Properties.Caption");
        this.ce_Acc.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.ce_Acc.Properties.Appearance.Options.UseFont = true;
        this.ce_Acc.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_Acc.Size = new System.Drawing.Size(137, 23);
        this.ce_Acc.TabIndex = 24;
        // 
        // ce_DGrp
        // 
        this.ce_DGrp.Location = new System.Drawing.Point(49, 417);
        this.ce_DGrp.Name = "ce_DGrp";
        this.ce_DGrp.Properties.Caption = resources.GetString("ce_DGrp.Properties.Caption");
        this.ce_DGrp.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.ce_DGrp.Properties.Appearance.Options.UseFont = true;
        this.ce_DGrp.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_DGrp.Size = new System.Drawing.Size(137, 23);
        this.ce_DGrp.TabIndex = 24;
        // 
        // ce_Doc
        // 
        this.ce_Doc.Location = new System.Drawing.Point(49, 147);
        this.ce_Doc.Name = "ce_Doc";
        this.ce_Doc.Properties.Caption = resources.GetString("ce_Doc.Properties.Caption");
        this.ce_Doc.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.ce_Doc.Properties.Appearance.Options.UseFont = true;
        this.ce_Doc.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_Doc.Size = new System.Drawing.Size(137, 23);
        this.ce_Doc.TabIndex = 24;
        // 
        // ce_DDate
        // 
        this.ce_DDate.Properties.Caption = resources.GetString("ce_DDate.Properties.Caption");
        this.ce_DDate.Location = new System.Drawing.Point(49, 174);
        this.ce_DDate.Name = "ce_DDate";
        this.ce_DDate.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.ce_DDate.Properties.Appearance.Options.UseFont = true;
        this.ce_DDate.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_DDate.Size = new System.Drawing.Size(137, 21);
        this.ce_DDate.TabIndex = 24;
        // 
        // ce_Free
        // 
        this.ce_Free.Properties.Caption = resources.GetString("ce_Free.Properties.Caption");
        this.ce_Free.Location = new System.Drawing.Point(235, 336);
        this.ce_Free.Name = "ce_Free";
        this.ce_Free.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_Free.Properties.Appearance.Options.UseFont = true;
        this.ce_Free.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_Free.Size = new System.Drawing.Size(137, 21);
        this.ce_Free.TabIndex = 24;
        // 
        // ce_FreeInvNo
        // 
        this.ce_FreeInvNo.Properties.Caption = resources.GetString("ce_FreeInvNo.Properties.Caption");
        this.ce_FreeInvNo.Location = new System.Drawing.Point(235, 363);
        this.ce_FreeInvNo.Name = "ce_FreeInvNo";
        this.ce_FreeInvNo.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_FreeInvNo.Properties.Appearance.Options.UseFont = true;
        this.ce_FreeInvNo.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_FreeInvNo.Size = new System.Drawing.Size(137, 21);
        this.ce_FreeInvNo.TabIndex = 24;
        // 
        // ce_CAcc
        // 
        this.ce_CAcc.Properties.Caption = resources.GetString("ce_CAcc.Properties.Caption");
        this.ce_CAcc.Location = new System.Drawing.Point(49, 282);
        this.ce_CAcc.Name = "ce_CAcc";
        this.ce_CAcc.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.ce_CAcc.Properties.Appearance.Options.UseFont = true;
        this.ce_CAcc.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_CAcc.Size = new System.Drawing.Size(137, 21);
        this.ce_CAcc.TabIndex = 24;
        // 
        // ce_Debit
        // 
        this.ce_Debit.Properties.Caption = resources.GetString("ce_Debit.Properties.Caption");
        this.ce_Debit.Location = new System.Drawing.Point(49, 228);
        this.ce_Debit.Name = "ce_Debit";
        this.ce_Debit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.ce_Debit.Properties.Appearance.Options.UseFont = true;
        this.ce_Debit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_Debit.Size = new System.Drawing.Size(137, 21);
        this.ce_Debit.TabIndex = 25;
        // 
        // ce_Credit
        // 
        this.ce_Credit.Properties.Caption = resources.GetString("ce_Credit.Properties.Caption");
        this.ce_Credit.Location = new System.Drawing.Point(49, 255);
        this.ce_Credit.Name = "ce_Credit";
        this.ce_Credit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.ce_Credit.Properties.Appearance.Options.UseFont = true;
        this.ce_Credit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_Credit.Size = new System.Drawing.Size(137, 21);
        this.ce_Credit.TabIndex = 26;
        // 
        // ce_VATAmount
        // 
        this.ce_VATAmount.Properties.Caption = resources.GetString("ce_VATAmount.Properties.Caption");
        this.ce_VATAmount.Location = new System.Drawing.Point(49, 309);
        this.ce_VATAmount.Name = "ce_VATAmount";
        this.ce_VATAmount.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.ce_VATAmount.Properties.Appearance.Options.UseFont = true;
        this.ce_VATAmount.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_VATAmount.Size = new System.Drawing.Size(137, 21);
        this.ce_VATAmount.TabIndex = 27;
        // 
        // ce_CreditFC
        // 
        this.ce_CreditFC.Properties.Caption = resources.GetString("ce_CreditFC.Properties.Caption");
        this.ce_CreditFC.Location = new System.Drawing.Point(235, 201);
        this.ce_CreditFC.Name = "ce_CreditFC";
        this.ce_CreditFC.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_CreditFC.Properties.Appearance.Options.UseFont = true;
        this.ce_CreditFC.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_CreditFC.Size = new System.Drawing.Size(106, 21);
        this.ce_CreditFC.TabIndex = 28;
        // 
        // sb_Ok
        // 
        this.sb_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.sb_Ok.Appearance.BackColor = Obbenix.Fa.Client.Views.Common.Style.AppColors.BrandBackground.Color;
        this.sb_Ok.Appearance.Options.UseBackColor = true;
        this.sb_Ok.Location = new System.Drawing.Point(1, 2);
        this.sb_Ok.Name = "sb_Ok";
        this.sb_Ok.Size = new System.Drawing.Size(100, 32);
        this.sb_Ok.TabIndex = 26;
        this.sb_Ok.Text = "Ok";
        this.sb_Ok.Click += new System.EventHandler(this.sb_Ok_Click);
        // 
        // horizontalLine
        // 
        this.horizontalLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.horizontalLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.horizontalLine.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
        this.horizontalLine.LineVisible = true;
        this.horizontalLine.Location = new System.Drawing.Point(24, 518);
        this.horizontalLine.Name = "horizontalLine";
        this.horizontalLine.Size = new System.Drawing.Size(532, 12);
        this.horizontalLine.TabIndex = 29;
        // 
        // bottomPanel
        // 
        this.bottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.bottomPanel.Controls.Add(this.sb_Ok);
        this.bottomPanel.Location = new System.Drawing.Point(24, 539);
        this.bottomPanel.Margin = new System.Windows.Forms.Padding(0);
        this.bottomPanel.Name = "bottomPanel";
        this.bottomPanel.Size = new System.Drawing.Size(532, 35);
        this.bottomPanel.TabIndex = 30;
        // 
        // lbl_Settings
        // 
        resources.ApplyResources(this.lbl_Settings, "lbl_Settings");
        this.lbl_Settings.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbl_Settings.Appearance.Options.UseFont = true;
        this.lbl_Settings.Location = new System.Drawing.Point(24, 24);
        this.lbl_Settings.Name = "lbl_Settings";
        this.lbl_Settings.Size = new System.Drawing.Size(88, 32);
        this.lbl_Settings.TabIndex = 10;
        // 
        // closeButton
        // 
        this.closeButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
        this.closeButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("closeButton.ImageOptions.SvgImage")));
        this.closeButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        this.closeButton.Location = new System.Drawing.Point(515, 26);
        this.closeButton.Name = "closeButton";
        this.closeButton.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
        this.closeButton.Size = new System.Drawing.Size(34, 30);
        this.closeButton.TabIndex = 11;
        // 
        // lbl_Name
        // 
        this.lbl_Name.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.lbl_Name.Appearance.Options.UseFont = true;
        this.lbl_Name.Location = new System.Drawing.Point(24, 58);
        this.lbl_Name.Name = "lbl_Name";
        this.lbl_Name.Size = new System.Drawing.Size(48, 15);
        this.lbl_Name.TabIndex = 12;
        this.lbl_Name.Text = "Columns";
        // 
        // labelControl1
        // 
        this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl1.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
        this.labelControl1.LineVisible = true;
        this.labelControl1.Location = new System.Drawing.Point(22, 79);
        this.labelControl1.Name = "labelControl1";
        this.labelControl1.Size = new System.Drawing.Size(524, 12);
        this.labelControl1.TabIndex = 31;
        // 
        // ce_Balance
        // 
        this.ce_Balance.Properties.Caption = resources.GetString("ce_Balance.Properties.Caption");
        this.ce_Balance.Location = new System.Drawing.Point(49, 336);
        this.ce_Balance.Name = "ce_Balance";
        this.ce_Balance.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.ce_Balance.Properties.Appearance.Options.UseFont = true;
        this.ce_Balance.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_Balance.Size = new System.Drawing.Size(137, 21);
        this.ce_Balance.TabIndex = 32;
        // 
        // ce_Link
        // 
        this.ce_Link.Properties.Caption = resources.GetString("ce_Link.Properties.Caption");
        this.ce_Link.Location = new System.Drawing.Point(49, 363);
        this.ce_Link.Name = "ce_Link";
        this.ce_Link.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.ce_Link.Properties.Appearance.Options.UseFont = true;
        this.ce_Link.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_Link.Size = new System.Drawing.Size(137, 21);
        this.ce_Link.TabIndex = 33;
        // 
        // labelControl2
        // 
        this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.labelControl2.Appearance.Options.UseFont = true;
        this.labelControl2.Location = new System.Drawing.Point(24, 98);
        this.labelControl2.Name = "labelControl2";
        this.labelControl2.Size = new System.Drawing.Size(95, 21);
        this.labelControl2.TabIndex = 34;
        this.labelControl2.Text = "Edit Columns";
        // 
        // ce_BalanceFC
        // 
        this.ce_BalanceFC.Properties.Caption = resources.GetString("ce_BalanceFC.Properties.Caption");
        this.ce_BalanceFC.Location = new System.Drawing.Point(235, 147);
        this.ce_BalanceFC.Name = "ce_BalanceFC";
        this.ce_BalanceFC.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_BalanceFC.Properties.Appearance.Options.UseFont = true;
        this.ce_BalanceFC.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_BalanceFC.Size = new System.Drawing.Size(137, 21);
        this.ce_BalanceFC.TabIndex = 35;
        // 
        // ce_CCNo
        // 
        this.ce_CCNo.Properties.Caption = resources.GetString("ce_CCNo.Properties.Caption");
        this.ce_CCNo.Location = new System.Drawing.Point(235, 228);
        this.ce_CCNo.Name = "ce_CCNo";
        this.ce_CCNo.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_CCNo.Properties.Appearance.Options.UseFont = true;
        this.ce_CCNo.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_CCNo.Size = new System.Drawing.Size(137, 21);
        this.ce_CCNo.TabIndex = 36;
        // 
        // ce_Curr
        // 
        this.ce_Curr.Properties.Caption = resources.GetString("ce_Curr.Properties.Caption");
        this.ce_Curr.Location = new System.Drawing.Point(235, 174);
        this.ce_Curr.Name = "ce_Curr";
        this.ce_Curr.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_Curr.Properties.Appearance.Options.UseFont = true;
        this.ce_Curr.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_Curr.Size = new System.Drawing.Size(87, 21);
        this.ce_Curr.TabIndex = 37;
        // 
        // ce_DebitFC
        // 
        this.ce_DebitFC.Properties.Caption = resources.GetString("ce_DebitFC.Properties.Caption");
        this.ce_DebitFC.Location = new System.Drawing.Point(235, 256);
        this.ce_DebitFC.Name = "ce_DebitFC";
        this.ce_DebitFC.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_DebitFC.Properties.Appearance.Options.UseFont = true;
        this.ce_DebitFC.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_DebitFC.Size = new System.Drawing.Size(137, 21);
        this.ce_DebitFC.TabIndex = 39;
        // 
        // ce_ExRate
        // 
        this.ce_ExRate.Properties.Caption = resources.GetString("ce_ExRate.Properties.Caption");
        this.ce_ExRate.Location = new System.Drawing.Point(235, 282);
        this.ce_ExRate.Name = "ce_ExRate";
        this.ce_ExRate.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_ExRate.Properties.Appearance.Options.UseFont = true;
        this.ce_ExRate.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_ExRate.Size = new System.Drawing.Size(87, 21);
        this.ce_ExRate.TabIndex = 40;
        // 
        // ce_FAmount
        // 
        this.ce_FAmount.Properties.Caption = resources.GetString("ce_FAmount.Properties.Caption");
        this.ce_FAmount.Location = new System.Drawing.Point(235, 309);
        this.ce_FAmount.Name = "ce_FAmount";
        this.ce_FAmount.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_FAmount.Properties.Appearance.Options.UseFont = true;
        this.ce_FAmount.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_FAmount.Size = new System.Drawing.Size(137, 21);
        this.ce_FAmount.TabIndex = 41;
        // 
        // ce_VATCode
        // 
        this.ce_VATCode.Properties.Caption = resources.GetString("ce_VATCode.Properties.Caption");
        this.ce_VATCode.Location = new System.Drawing.Point(409, 282);
        this.ce_VATCode.Name = "ce_VATCode";
        this.ce_VATCode.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_VATCode.Properties.Appearance.Options.UseFont = true;
        this.ce_VATCode.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_VATCode.Size = new System.Drawing.Size(115, 21);
        this.ce_VATCode.TabIndex = 38;
        // 
        // ce_PName
        // 
        this.ce_PName.Properties.Caption = resources.GetString("ce_PName.Properties.Caption");
        this.ce_PName.Location = new System.Drawing.Point(409, 147);
        this.ce_PName.Name = "ce_PName";
        this.ce_PName.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_PName.Properties.Appearance.Options.UseFont = true;
        this.ce_PName.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_PName.Size = new System.Drawing.Size(137, 21);
        this.ce_PName.TabIndex = 44;
        // 
        // ce_PartyNo
        // 
        this.ce_PartyNo.Properties.Caption = resources.GetString("ce_PartyNo.Properties.Caption");
        this.ce_PartyNo.Location = new System.Drawing.Point(409, 174);
        this.ce_PartyNo.Name = "ce_PartyNo";
        this.ce_PartyNo.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_PartyNo.Properties.Appearance.Options.UseFont = true;
        this.ce_PartyNo.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_PartyNo.Size = new System.Drawing.Size(137, 21);
        this.ce_PartyNo.TabIndex = 45;
        // 
        // ce_Timestamp
        // 
        this.ce_Timestamp.Properties.Caption = resources.GetString("ce_Timestamp.Properties.Caption");
        this.ce_Timestamp.Location = new System.Drawing.Point(409, 201);
        this.ce_Timestamp.Name = "ce_Timestamp";
        this.ce_Timestamp.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_Timestamp.Properties.Appearance.Options.UseFont = true;
        this.ce_Timestamp.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_Timestamp.Size = new System.Drawing.Size(137, 21);
        this.ce_Timestamp.TabIndex = 46;
        // 
        // ce_User
        // 
        this.ce_User.Properties.Caption = resources.GetString("ce_User.Properties.Caption");
        this.ce_User.Location = new System.Drawing.Point(409, 228);
        this.ce_User.Name = "ce_User";
        this.ce_User.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_User.Properties.Appearance.Options.UseFont = true;
        this.ce_User.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_User.Size = new System.Drawing.Size(137, 21);
        this.ce_User.TabIndex = 42;
        // 
        // ce_VAT
        // 
        this.ce_VAT.Properties.Caption = resources.GetString("ce_VAT.Properties.Caption");
        this.ce_VAT.Location = new System.Drawing.Point(409, 255);
        this.ce_VAT.Name = "ce_VAT";
        this.ce_VAT.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.ce_VAT.Properties.Appearance.Options.UseFont = true;
        this.ce_VAT.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.ce_VAT.Size = new System.Drawing.Size(137, 21);
        this.ce_VAT.TabIndex = 43;
        // 
        // btn_RestoreDefaults
        // 
        resources.ApplyResources(this.btn_RestoreDefaults, "btn_RestoreDefaults");
        this.btn_RestoreDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btn_RestoreDefaults.Location = new System.Drawing.Point(443, 541);
        this.btn_RestoreDefaults.Name = "btn_RestoreDefaults";
        this.btn_RestoreDefaults.Size = new System.Drawing.Size(100, 32);
        this.btn_RestoreDefaults.TabIndex = 47;
        this.btn_RestoreDefaults.Click += new System.EventHandler(this.Btn_RestoreDefaults_Click);
        // 
        // labelControl3
        // 
        this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl3.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
        this.labelControl3.LineVisible = true;
        this.labelControl3.Location = new System.Drawing.Point(9, 149);
        this.labelControl3.Name = "labelControl3";
        this.labelControl3.Size = new System.Drawing.Size(25, 300);
        this.labelControl3.TabIndex = 48;
        // 
        // labelControl4
        // 
        this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl4.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
        this.labelControl4.LineVisible = true;
        this.labelControl4.Location = new System.Drawing.Point(195, 149);
        this.labelControl4.Name = "labelControl4";
        this.labelControl4.Size = new System.Drawing.Size(25, 250);
        this.labelControl4.TabIndex = 49;
        // 
        // labelControl5
        // 
        this.labelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl5.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
        this.labelControl5.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
        this.labelControl5.LineVisible = true;
        this.labelControl5.Location = new System.Drawing.Point(369, 149);
        this.labelControl5.Name = "labelControl5";
        this.labelControl5.Size = new System.Drawing.Size(25, 250);
        this.labelControl5.TabIndex = 50;
        // 
        // PostingsSettingsView
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.labelControl5);
        this.Controls.Add(this.labelControl4);
        this.Controls.Add(this.labelControl3);
        this.Controls.Add(this.btn_RestoreDefaults);
        this.Controls.Add(this.ce_PName);
        this.Controls.Add(this.ce_PartyNo);
        this.Controls.Add(this.ce_Timestamp);
        this.Controls.Add(this.ce_User);
        this.Controls.Add(this.ce_VAT);
        this.Controls.Add(this.ce_DebitFC);
        this.Controls.Add(this.ce_ExRate);
        this.Controls.Add(this.ce_FAmount);
        this.Controls.Add(this.ce_VATCode);
        this.Controls.Add(this.ce_BalanceFC);
        this.Controls.Add(this.ce_CCNo);
        this.Controls.Add(this.ce_Curr);
        this.Controls.Add(this.labelControl2);
        this.Controls.Add(this.ce_Link);
        this.Controls.Add(this.ce_Balance);
        this.Controls.Add(this.labelControl1);
        this.Controls.Add(this.lbl_Name);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.horizontalLine);
        this.Controls.Add(this.ce_Doc);
        this.Controls.Add(this.ce_DDate);
        this.Controls.Add(this.ce_Free);
        this.Controls.Add(this.ce_FreeInvNo);
        this.Controls.Add(this.ce_CAcc);
        this.Controls.Add(this.ce_Acc);
        this.Controls.Add(this.ce_DGrp);
        this.Controls.Add(this.ce_Text);
        this.Controls.Add(this.ce_Debit);
        this.Controls.Add(this.ce_Credit);
        this.Controls.Add(this.ce_VATAmount);
        this.Controls.Add(this.ce_CreditFC);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.lbl_Settings);
        this.Name = "PostingsSettingsView";
        this.Size = new System.Drawing.Size(570, 593);
        ((System.ComponentModel.ISupportInitialize)(this.ce_Text.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Acc.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_DGrp.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Doc.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_DDate.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Free.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_FreeInvNo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_CAcc.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Debit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Credit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_VATAmount.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_CreditFC.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
        this.bottomPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ce_Balance.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Link.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_BalanceFC.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_CCNo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Curr.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_DebitFC.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_ExRate.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_FAmount.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_VATCode.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_PName.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_PartyNo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_Timestamp.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_User.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ce_VAT.Properties)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private DevExpress.XtraEditors.CheckEdit ce_DocText;
    private DevExpress.XtraEditors.SimpleButton closeButton;
    private DevExpress.XtraEditors.CheckEdit ce_DGrp;
    private DevExpress.XtraEditors.CheckEdit ce_Acc;
    private DevExpress.XtraEditors.CheckEdit ce_Text;
    private DevExpress.XtraEditors.CheckEdit ce_Doc;
    private DevExpress.XtraEditors.CheckEdit ce_DDate;
    private DevExpress.XtraEditors.CheckEdit ce_Free;
    private DevExpress.XtraEditors.CheckEdit ce_FreeInvNo;
    private DevExpress.XtraEditors.CheckEdit ce_CAcc;
    private DevExpress.XtraEditors.CheckEdit ce_Debit;
    private DevExpress.XtraEditors.CheckEdit ce_Credit;
    private DevExpress.XtraEditors.CheckEdit ce_VATAmount;
    private DevExpress.XtraEditors.CheckEdit ce_CreditFC;
    private DevExpress.XtraEditors.SimpleButton sb_RestoreDefaults;
    private Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton sb_Ok;
    private DevExpress.XtraEditors.LabelControl horizontalLine;
    private DevExpress.XtraEditors.PanelControl bottomPanel;
    private DevExpress.XtraEditors.LabelControl lbl_Settings;
    private DevExpress.XtraEditors.LabelControl lbl_Name;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.SimpleButton simpleButton1;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.CheckEdit ce_Balance;
    private DevExpress.XtraEditors.CheckEdit ce_Link;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.CheckEdit ce_BalanceFC;
    private DevExpress.XtraEditors.CheckEdit ce_CCNo;
    private DevExpress.XtraEditors.CheckEdit ce_Curr;
    private DevExpress.XtraEditors.CheckEdit ce_DebitFC;
    private DevExpress.XtraEditors.CheckEdit ce_ExRate;
    private DevExpress.XtraEditors.CheckEdit ce_FAmount;
    private DevExpress.XtraEditors.CheckEdit ce_VATCode;
    private DevExpress.XtraEditors.CheckEdit ce_PName;
    private DevExpress.XtraEditors.CheckEdit ce_PartyNo;
    private DevExpress.XtraEditors.CheckEdit ce_Timestamp;
    private DevExpress.XtraEditors.CheckEdit ce_User;
    private DevExpress.XtraEditors.CheckEdit ce_VAT;
    private Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton btn_RestoreDefaults;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.LabelControl labelControl5;
}
