/*
 * Displays a message next to an icon with OK and Cancel buttons, and fits the form height to the
 * text. Whenever the label's size or the options panel's enabled state changes, ResizeForm
 * recomputes the panel heights. It then locks the form to the result by setting equal minimum and
 * maximum heights. The options panel is hidden while disabled, and both InitForm and OnShown
 * disable it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelriDor;

namespace IxtaVik
{
	public class TzFormMbox : TzForm
	{
		public override bool IsConfigActive
		{
			get { return false; }
		}

		/// <summary>	Gets or sets the message. </summary>
		///
		/// <value> The message. </value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Message { get; set; }

		/// <summary>	The panel 2 height. </summary>
		private int panel2Height;
		/// <summary>	True to allow, false to deny resize. </summary>
		private bool allowResize;

		public TzFormMbox() : base()
		{
		}

		protected override void InitForm()
		{
			base.InitForm();
			InitializeComponent();

			// Records the height below the text panel, covering the buttons, the options panel and
			// the window chrome, as the base for later resizes.
			panel2Height = Height - panelText.Height;

			// Resizing stays off until this point because the label's SizeChanged can fire while
			// InitializeComponent lays it out, before panel2Height is known.
			allowResize = true;

			tlp_Options.EnabledChanged += gb_Options_EnabledChanged;
			tlp_Options.Enabled = false;
		}

		protected override void Localization()
		{
			base.Localization();
			TextID = 0;
			btn_OK.TextID = TzLocStrings.BTN_OK;
			btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;
		}

		protected override void OnShown(System.EventArgs e)
		{
			base.OnShown(e);
			// Setting the text resizes the auto-sized label, and its SizeChanged handler then
			// refits the form.
			tb_Text.Text = Message;
			tlp_Options.Enabled = false;
		}

		private void ResizeForm()
		{
			if (!allowResize)
				return;

            SuspendLayout();

			tlp_Options.Visible = tlp_Options.Enabled;

			panelText.Height = tb_Text.Height + 8;
			// Without options the lower panel loses the options row; if panel2Height were 106, the
			// 32-pixel options panel would leave 74.
			panel2.Height = tlp_Options.Enabled ? panel2Height : panel2Height - tlp_Options.Height;

			// Equal minimum and maximum heights pin the form at this height while keeping its
			// current width.
			int newFormHeight = panelText.Height + panel2.Height;
			MinimumSize = new Size(Width, newFormHeight);
			MaximumSize = new Size(Width, newFormHeight);
			Size = new Size(Width, newFormHeight);

			ResumeLayout(true);
		}


		private void tb_Text_SizeChanged(object sender, System.EventArgs e)
		{
			ResizeForm();
		}

		private void gb_Options_EnabledChanged(object sender, System.EventArgs e)
		{
			ResizeForm();
		}

        #region Disposed & InitializeComponent

        /// <summary>	Releases the unmanaged resources used by the TzFormMbox and optionally releases the
		/// 			managed resources. </summary>
        ///
        /// <param name="disposing">	True to release both managed and unmanaged resources; false to
		/// 							release only unmanaged resources. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>	The components. </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>	The btn OK. </summary>
		private TzButton btn_OK;
		/// <summary>	The btn cancel. </summary>
		private TzButton btn_Cancel;
		/// <summary>	The tb text. </summary>
		private Label tb_Text;
		/// <summary>	The picture box 1. </summary>
		private PictureBox pictureBox1;
		/// <summary>	The panel text. </summary>
		private Panel panelText;
		/// <summary>	The panel 2. </summary>
		private Panel panel2;
		/// <summary>	The gb options. </summary>
		private TableLayoutPanel tlp_Options;

		/// <summary>   A method to initialize the component. </summary>
		private void InitializeComponent()
		{
			this.btn_OK = new TzButton();
			this.btn_Cancel = new TzButton();
			this.tb_Text = new Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelText = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.tlp_Options = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelText.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btn_OK.BackColor = System.Drawing.SystemColors.Control;
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_OK.Location = new System.Drawing.Point(203, 38);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(80, 24);
			this.btn_OK.TabIndex = 2;
			this.btn_OK.Text = "OK";
			this.btn_OK.TextID = 0;
			this.btn_OK.TooltipText = "";
			this.btn_OK.UseVisualStyleBackColor = false;
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(289, 38);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(80, 24);
			this.btn_Cancel.TabIndex = 3;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.TextID = 0;
			this.btn_Cancel.TooltipText = "";
			this.btn_Cancel.UseVisualStyleBackColor = false;
			// 
			// tb_Text
			// 
			this.tb_Text.AutoSize = true;
			this.tb_Text.Location = new System.Drawing.Point(41, 3);
			this.tb_Text.MaximumSize = new System.Drawing.Size(344, 200);
			this.tb_Text.MinimumSize = new System.Drawing.Size(0, 24);
			this.tb_Text.Name = "tb_Text";
			this.tb_Text.Size = new System.Drawing.Size(193, 24);
			this.tb_Text.TabIndex = 0;
			this.tb_Text.Text = "Do you really want to delete the client ?";
			this.tb_Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tb_Text.SizeChanged += new System.EventHandler(this.tb_Text_SizeChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.pictureBox1.Image = global::TelbeNix.Properties.Resources.Question;
			this.pictureBox1.Location = new System.Drawing.Point(1, 1);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(36, 36);
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// panelText
			// 
			this.panelText.Controls.Add(this.tb_Text);
			this.panelText.Controls.Add(this.pictureBox1);
			this.panelText.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelText.Location = new System.Drawing.Point(4, 4);
			this.panelText.Name = "panelText";
			this.panelText.Size = new System.Drawing.Size(376, 38);
			this.panelText.TabIndex = 5;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.tlp_Options);
			this.panel2.Controls.Add(this.btn_Cancel);
			this.panel2.Controls.Add(this.btn_OK);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(4, 42);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(376, 64);
			this.panel2.TabIndex = 6;
			// 
			// tlp_Options
			// 
			this.tlp_Options.ColumnCount = 1;
			this.tlp_Options.ColumnStyles.Add((new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F)));
			this.tlp_Options.Location = new System.Drawing.Point(40, 0);
			this.tlp_Options.Name = "gb_Options";
			this.tlp_Options.RowCount = 1;
			this.tlp_Options.RowStyles.Add((new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F)));
			this.tlp_Options.Size = new System.Drawing.Size(328, 32);
			this.tlp_Options.TabIndex = 4;
			// 
			// TzFormMbox
			// 
			this.AcceptButton = this.btn_OK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(384, 110);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panelText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximumSize = new System.Drawing.Size(400, 800);
			this.MinimumSize = new System.Drawing.Size(400, 144);
			this.Name = "TzFormMbox";
			this.Padding = new System.Windows.Forms.Padding(4);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Message";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelText.ResumeLayout(false);
			this.panelText.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        #endregion
	}
}
