/*
 * Provides the caption for a rebuild-indexes action's setup; everything else comes from
 * DBSelectionControl.
 */
using System.Windows.Forms;
using System.ComponentModel;
using IxtaVik;

namespace RenvaVex
{
	public class DBRebuildIndexesSetup : DBSelectionControl
	{
		#region ctor
		public DBRebuildIndexesSetup()
		{
			InitializeComponent();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Read each time from TzLocalization.CreateText with text ID 307066 and an English
		/// default.
		/// </summary>
		protected override string CaptionString
		{
			get { return TzLocalization.CreateText(307066, "Rebuild DB indexes"); }
		} 
		#endregion

		#region Component Designer Generated Methods
		//--------------------------------------------------------------------------
		private System.ComponentModel.IContainer components;

		//--------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// Since the constructor's InitializeComponent creates components, a disposing call
			// always releases it before the base cleanup runs.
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
