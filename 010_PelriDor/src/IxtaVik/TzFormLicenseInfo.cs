/*
 * Hosts a license-information control that fills the whole form, hands it the query manager and,
 * once the form is shown, asks it to display the given license text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PelriDor;

namespace IxtaVik
{
	/// <summary>	Form for viewing the license information.  </summary>
	public class TzFormLicenseInfo : TzForm
	{
		private TzControlLicenseInfo control_LicenseInfo;
		private string license;

		public TzFormLicenseInfo(IQueryManager manager = null, string license = null) : base(false, true)
		{
			this.license = license;
			InitForm();
			// Window chrome is the total size minus the client size; adding it to the control's
			// 560x320 minimum keeps the form from shrinking below what the control needs.
			int formEmpty_Width = Size.Width - ClientSize.Width;
			int formEmpty_Height = Size.Height - ClientSize.Height;
			MinimumSize = new Size(control_LicenseInfo.MinimumSize.Width + formEmpty_Width, control_LicenseInfo.MinimumSize.Height + formEmpty_Height);
			control_LicenseInfo.manager = manager;
		}

  
        protected override void InitForm()
		{
			base.InitForm();
			InitializeComponent();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			control_LicenseInfo.ShowLicenseInfo(license);
		}

		protected override void Localization()
		{
			base.Localization();
			TextID = 262500;
		}

		private void InitializeComponent()
		{
			this.control_LicenseInfo = new TzControlLicenseInfo();
			this.SuspendLayout();
			// 
			// control_LicenseInfo
			// 
			this.control_LicenseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.control_LicenseInfo.Location = new System.Drawing.Point(0, 0);
			this.control_LicenseInfo.MinimumSize = new System.Drawing.Size(560, 320);
			this.control_LicenseInfo.Name = "control_LicenseInfo";
			this.control_LicenseInfo.Size = new System.Drawing.Size(566, 386);
			this.control_LicenseInfo.TabIndex = 1;
			// 
			// TzFormLicenseInfo
			// 
			this.ClientSize = new System.Drawing.Size(566, 386);
			this.Controls.Add(this.control_LicenseInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "TzFormLicenseInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Obbenix license";
			this.ResumeLayout(false);

        }
	}
}
