/*
 * Turns the shared filter control into a three-state boolean filter. The combo keeps only the base
 * equal-to entry, relabelled "Inclusive", at index 0 and adds "Only" and "Exclusive" after it.
 * Filtered and SelectionMode are read from the combo index rather than the hidden check box.
 * SingleValue maps the chosen entry to true, false or null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;
namespace PelriDor
{
	/// <summary>
	/// Summary description for TzBoolFilter.
	/// </summary>
	public class TzBoolFilter : TzFilterControl
	{
		private TzLocalizationString str_True;
		private TzLocalizationString str_False;

		/// <summary>
		/// The base constructor has already built all six mode entries, so the five removals below
		/// leave the equal-to entry at index 0, then Only at 1 and Exclusive at 2.
		/// </summary>
		public TzBoolFilter()
		{
			InitializeComponent();
			str_True = new TzLocalizationString(520034,"Only");
			str_False = new TzLocalizationString(520035,"Exclusive");
			str_equalTo.Text = "Inclusive";
			str_equalTo.LocalizationID = 520036;
			this.lbl_Type.TextID = 520033;
			this.cmb_Selection.Items.Remove(str_from);
			this.cmb_Selection.Items.Remove(str_fromTo);
			this.cmb_Selection.Items.Remove(str_to);
			this.cmb_Selection.Items.Remove(str_greaterThan);
			this.cmb_Selection.Items.Remove(str_lessThan);
			this.cmb_Selection.Items.Add(str_True);
			this.cmb_Selection.Items.Add(str_False);

		}

		public override bool Filtered
		{
			get
			{
				return (cmb_Selection.SelectedIndex != 0);
			}
			// Filtered follows the combo index alone, so assignments such as the one made by the
			// base combo handler change nothing.
			set
			{
			}
		}
		
		public override object SingleValue
		{
			get
			{
				if (cmb_Selection.SelectedItem == str_True)
					return true;
				else if (cmb_Selection.SelectedItem == str_False)
					return false;
				return null;
			}
		}

		protected override TzSelectionMode SelectionMode
		{
			get
			{
				switch (this.cmb_Selection.SelectedIndex)
				{

					case 0: return TzFilterControl.TzSelectionMode.None; break;
					default : return TzFilterControl.TzSelectionMode.Single; break;
				}
			}
			set
			{
				switch (value)
				{
					// Single maps to index 1, the Only entry, so FilteredChanged(true) selects the
					// true state.
					case TzFilterControl.TzSelectionMode.Single: this.cmb_Selection.SelectedIndex = 1; break;
					default : this.cmb_Selection.SelectedIndex = 0; break;
				}
			}
		}

		protected override void FilteredChanged(bool filtered)
		{
			if (filtered)
				SelectionMode = TzSelectionMode.Single;
			else
				SelectionMode = TzSelectionMode.None;
		}

		public override void SetValues(object singleValue, object firstValue, object lastValue, bool isEqual, bool isInvert, bool isEmpty)
		{
			// Convert.ToBoolean picks the entry: 1 or "True" selects Only, and 0 or "False"
			// selects Exclusive. Null selects Inclusive. Unlike the base SetValues, no check boxes
			// are touched.
			if (singleValue != null)
			{
				if (Convert.ToBoolean(singleValue))
					cmb_Selection.SelectedItem = str_True;
				else cmb_Selection.SelectedItem = str_False;
			}
			else
				cmb_Selection.SelectedItem = str_equalTo;
			locker = false;
		}

		public override void DoneControl()
		{
			base.DoneControl();
			if (str_True != null){str_True.Dispose();str_True = null;}
			if (str_False != null){str_False.Dispose();str_False = null;}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// chb_Filtered
			// 
			this.chb_Filtered.Visible = false;
			// 
			// cmb_Selection
			// 
			this.cmb_Selection.Location = new System.Drawing.Point(73, 23);
			this.cmb_Selection.Size = new System.Drawing.Size(193, 21);
			// 
			// lbl_Type
			// 
			this.lbl_Type.Location = new System.Drawing.Point(3, 22);
			this.lbl_Type.Size = new System.Drawing.Size(64, 20);
			// 
			// chb_IsEmpty
			// 
			this.chb_IsEmpty.Visible = false;
			// 
			// chb_Inverted
			// 
			this.chb_Inverted.Visible = false;
			// 
			// TzBoolFilter
			// 
			this.Name = "TzBoolFilter";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
