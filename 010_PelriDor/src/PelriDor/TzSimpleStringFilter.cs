/*
 * A string filter editor with two text boxes. In single mode only tb_From is shown, its label
 * reads "Like", and its text is the single value. In range mode tb_To is shown and the selection
 * mode decides which box feeds FirstValue and LastValue. Text changes in the boxes go to the
 * base-class handlers, and locker is held true while the boxes are cleared by code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	public class TzSimpleStringFilter : TzFilterControl
	{
		private bool assigned = false;
		/// <summary>
		/// The assigned flag keeps tb_To.TextChanged attached at most once. It is attached only in
		/// range mode and detached again when switching back to single mode.
		/// </summary>
		public override bool OnlySingle
		{
			get
			{
				return single;
			}
			set
			{
				single = value;
				tb_To.Visible = !single;
				cmb_Selection.Enabled = !single;
				if (!single)
				{
					if ( !assigned )
					{
						tb_To.TextChanged+=new EventHandler(control_To_ValueChanged);
						assigned = true;
					}
					
					str_equalTo.Text= "Equal to";
					str_equalTo.LocalizationID = (int) TzTranslation.EqualTo;
				}
				else
				{
					if ( assigned )
					{
						tb_To.TextChanged-=new EventHandler(control_To_ValueChanged);
						assigned = false;
					}
					str_equalTo.Text= "Like";
					str_equalTo.LocalizationID = (int) TzTranslation.Like;
				}
			}
		}
		/// <summary>
		/// Starts as true, so tb_To's handler is not attached until OnlySingle is set to false.
		/// </summary>
		private bool single = true;

		private TzTextBox tb_To;
		private TzTextBox tb_From;
		
		public TzSimpleStringFilter()
		{
			InitializeComponent();			
			tb_From.TextChanged+= new EventHandler(control_From_ValueChanged);			
		}

		public override void InitControl()
		{
			base.InitControl();
		}

		public override object SingleValue
		{
			get
			{
				if (IsSingle && Filtered)
				{
					return tb_From.Text;
				}
				return null;
			}
		}

		/// <summary>
		/// In range mode, FromTo returns both boxes, From and Greater return only tb_From, and To
		/// and Less (in LastValue) return only tb_To.
		/// </summary>
		public override object FirstValue
		{
			get
			{
				if (!single && Filtered)
				{
					switch (SelectionMode)
					{
						case TzSelectionMode.From:
						case TzSelectionMode.FromTo:
						case TzSelectionMode.Greater:
							return tb_From.Text;
					}
				}
				return null;
			}
		}

		public override object LastValue
		{
			get
			{
				if (!single && Filtered)
				{
					switch (SelectionMode)
					{
						case TzSelectionMode.To:
						case TzSelectionMode.FromTo:
						case TzSelectionMode.Less:
							return tb_To.Text;
					}
				}
				return null;
			}
		}

		protected override void FilteredChanged(bool filtered)
		{
			if (single)
			{
				if ( filtered)
				{
					SelectionMode = TzSelectionMode.Single;
				}
				else
				{
					SelectionMode = TzSelectionMode.None;
				}
			}
			else
			{
				locker = true;
				if ( !filtered )
				{
					tb_From.Text = string.Empty;	
					tb_To.Text = string.Empty;	
				}			
				locker = false;
			}
		}

		/// <summary>
		/// Clears the box the new mode does not use. Single, From and Greater clear tb_To, while
		/// None, To and Less clear tb_From.
		/// </summary>
		protected override void FromToChanged(TzSelectionMode selectionMode)
		{
			locker = true;
			switch (selectionMode)
			{
				case TzSelectionMode.None:
					tb_From.Text = string.Empty;
					break;
				case TzSelectionMode.Single:
				case TzSelectionMode.From :
				case TzSelectionMode.Greater :
					tb_To.Text = string.Empty;
					break;
				case TzSelectionMode.To :
				case TzSelectionMode.Less :
					tb_From.Text = string.Empty;
					break;
			}
			locker = false;
		}

		public override void SetValues(object singleValue, object firstValue, object lastValue, bool isEqual, bool isInvert, bool isEmpty )
		{
			// Setting Text moves the caret, so each box's caret position is saved here and
			// restored after the values are written.
			int tb_From_Start = tb_From.SelectionStart;
			int tb_To_Start = tb_To.SelectionStart;
			base.SetValues(singleValue, firstValue, lastValue, isEqual, isInvert, isEmpty );
			if (singleValue != null)
			{
				tb_From.Text = Convert.ToString(singleValue);
			}
			else
			{
				// Range values are written only when they are not null, so a null bound leaves
				// that box's existing text in place.
				if (firstValue != null )
				{
					tb_From.Text = Convert.ToString(firstValue);
				}
				if (lastValue != null )
				{
					tb_To.Text = Convert.ToString(lastValue);
				}
			}
			tb_From.SelectionStart = tb_From_Start;
			tb_To.SelectionStart = tb_To_Start;
			locker = false;
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			tb_From = new PelriDor.TzTextBox();
			tb_To = new PelriDor.TzTextBox();
			SuspendLayout();
			// 
			// tb_From
			// 
			tb_From.Location = new Point(6, 10);
			tb_From.Name = "tb_From";
			tb_From.Size = new Size(134, 20);
			tb_From.TabIndex = 11;
			// 
			// tb_To
			// 
			tb_To.Location = new Point(158, 10);
			tb_To.Name = "tb_To";
			tb_To.Size = new Size(134, 20);
			tb_To.TabIndex = 58;
			// 
			// TzSimpleStringFilter
			// 
			Controls.Add(tb_To);
			Controls.Add(tb_From);
			Name = "TzSimpleStringFilter";
			Controls.SetChildIndex(lbl_Type, 0);
			Controls.SetChildIndex(cmb_Selection, 0);
			Controls.SetChildIndex(tb_From, 0);
			Controls.SetChildIndex(chb_Filtered, 0);
			Controls.SetChildIndex(tb_To, 0);
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
