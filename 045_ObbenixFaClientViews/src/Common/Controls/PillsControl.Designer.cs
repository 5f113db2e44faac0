namespace Obbenix.Fa.Client.Views.Common.Controls;

partial class PillsControl
{
	private System.ComponentModel.IContainer? components = null;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PillsControl));
		htmlContentControl = new DevExpress.XtraEditors.HtmlContentControl();
		xtraScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
		panelDoubleScrollButtons = new DevExpress.XtraEditors.PanelControl();
		verticalLine = new DevExpress.XtraEditors.PanelControl();
		buttonLeft = new DevExpress.XtraEditors.SimpleButton();
		svgImageCollection = new DevExpress.Utils.SvgImageCollection(components);
		buttonRight = new DevExpress.XtraEditors.SimpleButton();
		panelSingleScrollLeft = new DevExpress.XtraEditors.PanelControl();
		btn_SingleScrollLeft = new DevExpress.XtraEditors.SimpleButton();
		panelLeftScrollLine = new DevExpress.XtraEditors.PanelControl();
		panelSingleScrollRight = new DevExpress.XtraEditors.PanelControl();
		btn_SingleScrollRight = new DevExpress.XtraEditors.SimpleButton();
		panelRightScrollLine = new DevExpress.XtraEditors.PanelControl();
		((System.ComponentModel.ISupportInitialize)htmlContentControl).BeginInit();
		xtraScrollableControl.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)panelDoubleScrollButtons).BeginInit();
		panelDoubleScrollButtons.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)verticalLine).BeginInit();
		((System.ComponentModel.ISupportInitialize)svgImageCollection).BeginInit();
		((System.ComponentModel.ISupportInitialize)panelSingleScrollLeft).BeginInit();
		panelSingleScrollLeft.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)panelLeftScrollLine).BeginInit();
		((System.ComponentModel.ISupportInitialize)panelSingleScrollRight).BeginInit();
		panelSingleScrollRight.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)panelRightScrollLine).BeginInit();
		SuspendLayout();
		// 
		// htmlContentControl
		// 
		htmlContentControl.AutoScroll = false;
		htmlContentControl.Dock = System.Windows.Forms.DockStyle.Fill;
		htmlContentControl.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
		htmlContentControl.HtmlTemplate.Styles = resources.GetString("htmlContentControl.HtmlTemplate.Styles");
		htmlContentControl.HtmlTemplate.Template = resources.GetString("htmlContentControl.HtmlTemplate.Template");
		htmlContentControl.Location = new System.Drawing.Point(0, 0);
		htmlContentControl.Name = "htmlContentControl";
		htmlContentControl.Size = new System.Drawing.Size(414, 38);
		htmlContentControl.TabIndex = 0;
		// 
		// xtraScrollableControl
		// 
		xtraScrollableControl.AlwaysScrollActiveControlIntoView = false;
		xtraScrollableControl.Appearance.BackColor = System.Drawing.Color.White;
		xtraScrollableControl.Appearance.Options.UseBackColor = true;
		xtraScrollableControl.Controls.Add(htmlContentControl);
		xtraScrollableControl.Dock = System.Windows.Forms.DockStyle.Fill;
		xtraScrollableControl.Location = new System.Drawing.Point(30, 0);
		xtraScrollableControl.Name = "xtraScrollableControl";
		xtraScrollableControl.Size = new System.Drawing.Size(414, 38);
		xtraScrollableControl.TabIndex = 1;
		// 
		// panelDoubleScrollButtons
		// 
		panelDoubleScrollButtons.Appearance.BackColor = System.Drawing.Color.White;
		panelDoubleScrollButtons.Appearance.Options.UseBackColor = true;
		panelDoubleScrollButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		panelDoubleScrollButtons.Controls.Add(verticalLine);
		panelDoubleScrollButtons.Controls.Add(buttonLeft);
		panelDoubleScrollButtons.Controls.Add(buttonRight);
		panelDoubleScrollButtons.Dock = System.Windows.Forms.DockStyle.Right;
		panelDoubleScrollButtons.Location = new System.Drawing.Point(474, 0);
		panelDoubleScrollButtons.Name = "panelDoubleScrollButtons";
		panelDoubleScrollButtons.Size = new System.Drawing.Size(60, 38);
		panelDoubleScrollButtons.TabIndex = 2;
		// 
		// verticalLine
		// 
		verticalLine.Appearance.BackColor = System.Drawing.Color.LightGray;
		verticalLine.Appearance.Options.UseBackColor = true;
		verticalLine.Dock = System.Windows.Forms.DockStyle.Left;
		verticalLine.Location = new System.Drawing.Point(0, 0);
		verticalLine.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
		verticalLine.Name = "verticalLine";
		verticalLine.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
		verticalLine.Size = new System.Drawing.Size(2, 38);
		verticalLine.TabIndex = 4;
		// 
		// buttonLeft
		// 
		buttonLeft.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		buttonLeft.Cursor = System.Windows.Forms.Cursors.Hand;
		buttonLeft.ImageOptions.ImageIndex = 1;
		buttonLeft.ImageOptions.ImageList = svgImageCollection;
		buttonLeft.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		buttonLeft.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
		buttonLeft.Location = new System.Drawing.Point(7, 3);
		buttonLeft.Name = "buttonLeft";
		buttonLeft.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
		buttonLeft.Size = new System.Drawing.Size(20, 32);
		buttonLeft.TabIndex = 3;
		buttonLeft.Text = "<";
		// 
		// svgImageCollection
		// 
		svgImageCollection.ImageSize = new System.Drawing.Size(20, 20);
		svgImageCollection.Add("ChevronRight", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ChevronRight"));
		svgImageCollection.Add("ChevronLeft", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ChevronLeft"));
		// 
		// buttonRight
		// 
		buttonRight.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		buttonRight.Cursor = System.Windows.Forms.Cursors.Hand;
		buttonRight.ImageOptions.ImageIndex = 0;
		buttonRight.ImageOptions.ImageList = svgImageCollection;
		buttonRight.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		buttonRight.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
		buttonRight.Location = new System.Drawing.Point(31, 3);
		buttonRight.Name = "buttonRight";
		buttonRight.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
		buttonRight.Size = new System.Drawing.Size(20, 32);
		buttonRight.TabIndex = 2;
		buttonRight.Text = ">";
		// 
		// panelSingleScrollLeft
		// 
		panelSingleScrollLeft.Appearance.BackColor = System.Drawing.Color.White;
		panelSingleScrollLeft.Appearance.Options.UseBackColor = true;
		panelSingleScrollLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		panelSingleScrollLeft.Controls.Add(btn_SingleScrollLeft);
		panelSingleScrollLeft.Controls.Add(panelLeftScrollLine);
		panelSingleScrollLeft.Dock = System.Windows.Forms.DockStyle.Left;
		panelSingleScrollLeft.Location = new System.Drawing.Point(0, 0);
		panelSingleScrollLeft.Name = "panelSingleScrollLeft";
		panelSingleScrollLeft.Size = new System.Drawing.Size(30, 38);
		panelSingleScrollLeft.TabIndex = 3;
		// 
		// btn_SingleScrollLeft
		// 
		btn_SingleScrollLeft.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		btn_SingleScrollLeft.Cursor = System.Windows.Forms.Cursors.Hand;
		btn_SingleScrollLeft.ImageOptions.ImageIndex = 1;
		btn_SingleScrollLeft.ImageOptions.ImageList = svgImageCollection;
		btn_SingleScrollLeft.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		btn_SingleScrollLeft.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
		btn_SingleScrollLeft.Location = new System.Drawing.Point(5, 3);
		btn_SingleScrollLeft.Name = "btn_SingleScrollLeft";
		btn_SingleScrollLeft.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
		btn_SingleScrollLeft.Size = new System.Drawing.Size(20, 32);
		btn_SingleScrollLeft.TabIndex = 5;
		btn_SingleScrollLeft.Text = "<";
		// 
		// panelLeftScrollLine
		// 
		panelLeftScrollLine.Appearance.BackColor = System.Drawing.Color.LightGray;
		panelLeftScrollLine.Appearance.Options.UseBackColor = true;
		panelLeftScrollLine.Dock = System.Windows.Forms.DockStyle.Right;
		panelLeftScrollLine.Location = new System.Drawing.Point(28, 0);
		panelLeftScrollLine.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
		panelLeftScrollLine.Name = "panelLeftScrollLine";
		panelLeftScrollLine.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
		panelLeftScrollLine.Size = new System.Drawing.Size(2, 38);
		panelLeftScrollLine.TabIndex = 4;
		// 
		// panelSingleScrollRight
		// 
		panelSingleScrollRight.Appearance.BackColor = System.Drawing.Color.White;
		panelSingleScrollRight.Appearance.Options.UseBackColor = true;
		panelSingleScrollRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		panelSingleScrollRight.Controls.Add(btn_SingleScrollRight);
		panelSingleScrollRight.Controls.Add(panelRightScrollLine);
		panelSingleScrollRight.Dock = System.Windows.Forms.DockStyle.Right;
		panelSingleScrollRight.Location = new System.Drawing.Point(444, 0);
		panelSingleScrollRight.Name = "panelSingleScrollRight";
		panelSingleScrollRight.Size = new System.Drawing.Size(30, 38);
		panelSingleScrollRight.TabIndex = 4;
		// 
		// btn_SingleScrollRight
		// 
		btn_SingleScrollRight.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		btn_SingleScrollRight.Cursor = System.Windows.Forms.Cursors.Hand;
		btn_SingleScrollRight.ImageOptions.ImageIndex = 0;
		btn_SingleScrollRight.ImageOptions.ImageList = svgImageCollection;
		btn_SingleScrollRight.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		btn_SingleScrollRight.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
		btn_SingleScrollRight.Location = new System.Drawing.Point(6, 3);
		btn_SingleScrollRight.Name = "btn_SingleScrollRight";
		btn_SingleScrollRight.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
		btn_SingleScrollRight.Size = new System.Drawing.Size(20, 32);
		btn_SingleScrollRight.TabIndex = 5;
		btn_SingleScrollRight.Text = "<";
		// 
		// panelRightScrollLine
		// 
		panelRightScrollLine.Appearance.BackColor = System.Drawing.Color.LightGray;
		panelRightScrollLine.Appearance.Options.UseBackColor = true;
		panelRightScrollLine.Dock = System.Windows.Forms.DockStyle.Left;
		panelRightScrollLine.Location = new System.Drawing.Point(0, 0);
		panelRightScrollLine.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
		panelRightScrollLine.Name = "panelRightScrollLine";
		panelRightScrollLine.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
		panelRightScrollLine.Size = new System.Drawing.Size(2, 38);
		panelRightScrollLine.TabIndex = 4;
		// 
		// PillsControl
		// 
		Appearance.BackColor = System.Drawing.Color.White;
		Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
		Appearance.Options.UseBackColor = true;
		Appearance.Options.UseFont = true;
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		AutoSize = true;
		Controls.Add(xtraScrollableControl);
		Controls.Add(panelSingleScrollRight);
		Controls.Add(panelSingleScrollLeft);
		Controls.Add(panelDoubleScrollButtons);
		Margin = new System.Windows.Forms.Padding(0);
		Name = "PillsControl";
		Size = new System.Drawing.Size(534, 38);
		((System.ComponentModel.ISupportInitialize)htmlContentControl).EndInit();
		xtraScrollableControl.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)panelDoubleScrollButtons).EndInit();
		panelDoubleScrollButtons.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)verticalLine).EndInit();
		((System.ComponentModel.ISupportInitialize)svgImageCollection).EndInit();
		((System.ComponentModel.ISupportInitialize)panelSingleScrollLeft).EndInit();
		panelSingleScrollLeft.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)panelLeftScrollLine).EndInit();
		((System.ComponentModel.ISupportInitialize)panelSingleScrollRight).EndInit();
		panelSingleScrollRight.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)panelRightScrollLine).EndInit();
		ResumeLayout(false);
	}

	#endregion

	private DevExpress.XtraEditors.HtmlContentControl htmlContentControl;
	private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl;
	private DevExpress.XtraEditors.PanelControl panelDoubleScrollButtons;
	private DevExpress.XtraEditors.SimpleButton buttonLeft;
	private DevExpress.XtraEditors.SimpleButton buttonRight;
	private DevExpress.Utils.SvgImageCollection svgImageCollection;
	private DevExpress.XtraEditors.PanelControl verticalLine;
	private DevExpress.XtraEditors.PanelControl panelSingleScrollLeft;
	private DevExpress.XtraEditors.PanelControl panelLeftScrollLine;
	private DevExpress.XtraEditors.SimpleButton btn_SingleScrollLeft;
	private DevExpress.XtraEditors.PanelControl panelSingleScrollRight;
	private DevExpress.XtraEditors.SimpleButton btn_SingleScrollRight;
	private DevExpress.XtraEditors.PanelControl panelRightScrollLine;
}
