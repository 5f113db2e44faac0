/*
 * Supplies the caption for a database backup action's setup; all other behavior is inherited from
 * DBSelectionControl.
 */
using System.Windows.Forms;
using System.ComponentModel;
using IxtaVik;

namespace RenvaVex
{
	public class DBBackupSetup : DBSelectionControl
	{
		#region ctor
		public DBBackupSetup()
		{
			InitializeComponent();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Built from TzLocalization.CreateText with text ID 307070 and an English default each
		/// time it is read.
		/// </summary>
		protected override string CaptionString
		{
			get { return TzLocalization.CreateText(307070, "Backup Databases"); }
		} 
		#endregion

		#region Component Designer Generated Methods
		//--------------------------------------------------------------------------
		private System.ComponentModel.IContainer components;

		//--------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// The components container is created in InitializeComponent, so it is disposed here
			// before the base control's cleanup.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//--------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
		#endregion
	}
}
