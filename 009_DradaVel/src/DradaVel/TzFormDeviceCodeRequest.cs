/*
 * Shows a device-code sign-in prompt: a read-only verification code and link, a button that copies
 * the code to the clipboard, and a button that opens the link. Callers fill Code and Link, show
 * the dialog, and call Complete once sign-in succeeds, which ends it with OK. Any other close,
 * including the Cancel button, goes through OnClosing and HandleClose, which ask the user to
 * confirm abandoning authentication.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;

namespace DradaVel
 {
    /// <summary>
    /// 
    /// </summary>
    public class TzFormDeviceCodeRequest : TzForm
    {
        private IContainer components;

        private TzLabel     lbl_Message;

        private TzTextBox   tb_Code;

        private TzButton    btn_Cancel;

        private TzTextBox   tb_Link;

        private TzLabel     lbl_Code;

        private TzLabel     lbl_Url;

        private TzPanel     pnl_Code;

        private TzPanel     pnl_Link;

        private TzButton    btn_Copy;

        private TzButton    btn_OpenLibk;
        /// <summary>
        /// 
        /// </summary>
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
        public string   Code
            {
            // Reads and writes tb_Code directly, so the value is exactly what the read-only box
            // shows; the Hidden attribute keeps the designer from serializing it into
            // InitializeComponent.
            get { return this.tb_Code.Text; }
            set { this.tb_Code.Text = value; }
            }
        /// <summary>
        /// 
        /// </summary>
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
        public string   Link
            {
            get { return this.tb_Link.Text; }
            set { this.tb_Link.Text = value; }
            }

        protected override void InitForm()
            {
            base.InitForm ();

            InitializeComponent ();
            }

        protected override void Localization()
            {
            base.Localization ();

            Text                = TzLocalization.Localize ("ID_DEVICE_CODE_REQUEST_TITLE");
            TzWindowsLocalizationHelper.Localize (lbl_Message, "ID_DEVICE_CODE_REQUEST_MESSAGE");
            TzWindowsLocalizationHelper.Localize (lbl_Code, "ID_DEVICE_CODE_REQUEST_VERIFICATION_CODE");
            TzWindowsLocalizationHelper.Localize (lbl_Url, "ID_DEVICE_CODE_REQUEST_VERIFICATION_LINK");
            TzWindowsLocalizationHelper.Localize (btn_Copy, "ID_DEVICE_CODE_REQUEST_COPY");
            btn_Cancel.TextID   = TzLocStrings.BTN_CANCEL;
            }
        protected override void OnClosing(CancelEventArgs e)
            {
            // Trace: the Cancel button sets DialogResult to Cancel, so the confirmation still
            // runs; "Yes" leaves Cancel and the close proceeds, while "No" resets the result to
            // None and e.Cancel keeps the dialog open.
            if (base.DialogResult is not DialogResult.OK)
                {
                this.HandleClose ();

                if (base.DialogResult is not DialogResult.Cancel)
                    {
                    e.Cancel    = true;
                    }
                }
            

            base.OnClosing (e);
            }
        private void HandleClose()
            {
            string text     = TzLocalization.Localize ("ID_DEVICE_CODE_REQUEST_CANCELLATION_QUESTION");
            string caption  = TzLocalization.Localize ("ID_DEVICE_CODE_REQUEST_CANCEL_AUTHENTICATION");
            
            // The answer is turned into the form's DialogResult so that OnClosing can decide from
            // it whether to cancel the close.
            if (MessageBox.Show (text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                this.DialogResult   = DialogResult.Cancel;
                }
            else
                {
                this.DialogResult   = DialogResult.None;
                }
            }

        /// <summary>
        /// Setting OK closes a modal dialog, and OnClosing then skips the confirmation because the
        /// result is OK.
        /// </summary>
        public void  Complete()
            {
            this.DialogResult   = DialogResult.OK;
            }
        
        private void btn_Copy_Click(object sender, EventArgs e)
            {
            // Clipboard.SetText throws on an empty string, so Code must be set before the user can
            // click Copy.
            Clipboard.SetText (tb_Code.Text);
            }

        private void btn_OpenLibk_Click(object sender, EventArgs e)
            {
            // UseShellExecute makes the shell open the link with its default handler instead of
            // treating the text as an executable path; on .NET Core the default is false.
            ProcessStartInfo    args    = new ProcessStartInfo (tb_Link.Text)
                                        {
                                        UseShellExecute = true
                                        };
            Process.Start (args);
            }

        protected override void Dispose(bool disposing)
            {
            if (disposing && components is not null)
                {
                components.Dispose();
                }

            base.Dispose(disposing);
            }

        private void InitializeComponent()
            {
            this.lbl_Message    = new TzLabel();
            this.tb_Code        = new TzTextBox();
            this.btn_Cancel     = new TzButton();
            this.tb_Link        = new TzTextBox();
            this.lbl_Code       = new TzLabel();
            this.lbl_Url        = new TzLabel();
            this.pnl_Code = new TzPanel();
            this.btn_Copy = new TzButton();
            this.pnl_Link = new TzPanel();
            this.btn_OpenLibk = new TzButton();
            this.pnl_Code.SuspendLayout();
            this.pnl_Link.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_Message
            // 
            this.lbl_Message.AutoEllipsis = true;
            this.lbl_Message.AutoSize = true;
            this.lbl_Message.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_Message.Location = new System.Drawing.Point(12, 12);
            this.lbl_Message.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.Size = new System.Drawing.Size(290, 13);
            this.lbl_Message.TabIndex = 1;
            this.lbl_Message.Text = "Copy verification code, open link and apply code on request";
            this.lbl_Message.TextID = 0;
            this.lbl_Message.TooltipText = "";
            // 
            // tb_Code
            // 
            this.tb_Code.AllowPaste = true;
            this.tb_Code.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_Code.Location = new System.Drawing.Point(0, 1);
            this.tb_Code.Margin = new System.Windows.Forms.Padding(0);
            this.tb_Code.MaxLength = 4000;
            this.tb_Code.Name = "tb_Code";
            this.tb_Code.ReadOnly = true;
            this.tb_Code.Size = new System.Drawing.Size(335, 20);
            this.tb_Code.TabIndex = 2;
            this.tb_Code.TabStop = false;
            this.tb_Code.WithTooltip = true;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(360, 158);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.TextID = 0;
            this.btn_Cancel.TooltipText = "";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            // 
            // tb_Link
            // 
            this.tb_Link.AllowPaste = true;
            this.tb_Link.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_Link.Location = new System.Drawing.Point(0, 1);
            this.tb_Link.MaxLength = 4000;
            this.tb_Link.Name = "tb_Link";
            this.tb_Link.ReadOnly = true;
            this.tb_Link.Size = new System.Drawing.Size(335, 20);
            this.tb_Link.TabIndex = 4;
            this.tb_Link.TabStop = false;
            this.tb_Link.WithTooltip = true;
            // 
            // lbl_Code
            // 
            this.lbl_Code.AutoEllipsis = true;
            this.lbl_Code.AutoSize = true;
            this.lbl_Code.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_Code.Location = new System.Drawing.Point(12, 25);
            this.lbl_Code.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_Code.Name = "lbl_Code";
            this.lbl_Code.Padding = new System.Windows.Forms.Padding(0, 12, 0, 4);
            this.lbl_Code.Size = new System.Drawing.Size(87, 29);
            this.lbl_Code.TabIndex = 5;
            this.lbl_Code.Text = "Verification Code";
            this.lbl_Code.TextID = 0;
            this.lbl_Code.TooltipText = "";
            // 
            // lbl_Url
            // 
            this.lbl_Url.AutoEllipsis = true;
            this.lbl_Url.AutoSize = true;
            this.lbl_Url.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_Url.Location = new System.Drawing.Point(12, 77);
            this.lbl_Url.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_Url.Name = "lbl_Url";
            this.lbl_Url.Padding = new System.Windows.Forms.Padding(0, 12, 0, 4);
            this.lbl_Url.Size = new System.Drawing.Size(80, 29);
            this.lbl_Url.TabIndex = 6;
            this.lbl_Url.Text = "Verfication Link";
            this.lbl_Url.TextID = 0;
            this.lbl_Url.TooltipText = "";
            // 
            // pnl_Code
            // 
            this.pnl_Code.Controls.Add(this.btn_Copy);
            this.pnl_Code.Controls.Add(this.tb_Code);
            this.pnl_Code.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Code.Location = new System.Drawing.Point(12, 54);
            this.pnl_Code.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_Code.Name = "pnl_Code";
            this.pnl_Code.Size = new System.Drawing.Size(422, 23);
            this.pnl_Code.TabIndex = 7;
            // 
            // btn_Copy
            // 
            this.btn_Copy.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Copy.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_Copy.Location = new System.Drawing.Point(347, 0);
            this.btn_Copy.Name = "btn_Copy";
            this.btn_Copy.Size = new System.Drawing.Size(75, 23);
            this.btn_Copy.TabIndex = 3;
            this.btn_Copy.Text = "Copy";
            this.btn_Copy.TextID = 0;
            this.btn_Copy.TooltipText = "";
            this.btn_Copy.UseVisualStyleBackColor = false;
            this.btn_Copy.Click += new System.EventHandler(this.btn_Copy_Click);
            // 
            // pnl_Link
            // 
            this.pnl_Link.Controls.Add(this.btn_OpenLibk);
            this.pnl_Link.Controls.Add(this.tb_Link);
            this.pnl_Link.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Link.Location = new System.Drawing.Point(12, 106);
            this.pnl_Link.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_Link.Name = "pnl_Link";
            this.pnl_Link.Size = new System.Drawing.Size(422, 23);
            this.pnl_Link.TabIndex = 8;
            // 
            // btn_OpenLibk
            // 
            this.btn_OpenLibk.BackColor = System.Drawing.SystemColors.Control;
            this.btn_OpenLibk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_OpenLibk.Location = new System.Drawing.Point(347, 0);
            this.btn_OpenLibk.Name = "btn_OpenLibk";
            this.btn_OpenLibk.Size = new System.Drawing.Size(75, 23);
            this.btn_OpenLibk.TabIndex = 5;
            this.btn_OpenLibk.Text = "Open";
            this.btn_OpenLibk.TextID = 0;
            this.btn_OpenLibk.TooltipText = "";
            this.btn_OpenLibk.UseVisualStyleBackColor = false;
            this.btn_OpenLibk.Click += new System.EventHandler(this.btn_OpenLibk_Click);
            // 
            // TzFormDeviceCodeRequest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 194);
            this.Controls.Add(this.pnl_Link);
            this.Controls.Add(this.lbl_Url);
            this.Controls.Add(this.pnl_Code);
            this.Controls.Add(this.lbl_Code);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.lbl_Message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(462, 233);
            this.Name = "TzFormDeviceCodeRequest";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Device code login";
            this.pnl_Code.ResumeLayout(false);
            this.pnl_Code.PerformLayout();
            this.pnl_Link.ResumeLayout(false);
            this.pnl_Link.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
            }
        }
    }
