/*
 * Adds a pair of button editors to the filter control: the left one holds the single value or
 * lower bound, and the right one the upper bound. Their SelectedItemChanged events feed the base
 * handlers, which switch filtering on and widen the mode. FirstValue, LastValue and SingleValue
 * return an editor's text only in modes that use that side. Mode changes clear the unused editor,
 * and that clearing and SetValues run with locker set so the writes do not loop back through the
 * handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	public class TzButtonEditFilter : TzFilterControl
	{	
		public TzButtonEdit be_To;
		public TzButtonEdit be_From;

		/// <summary>
		/// Copies the given editor's setup into both editors, then hooks their change events.
		/// </summary>
		public TzButtonEditFilter(TzButtonEdit edit)
		{
			InitializeComponent();
			edit.CopyTo(this.be_From); 
			edit.CopyTo(this.be_To);
			this.be_From.SelectedItemChanged += new System.EventHandler(control_From_ValueChanged);
			this.be_To.SelectedItemChanged += new System.EventHandler(control_To_ValueChanged);
			
		}

		public TzButtonEditFilter(TableButtonEdit edit)
		{
			InitializeComponent();
			this.be_From.SelectedItemChanged += new System.EventHandler(control_From_ValueChanged);
			this.be_To.SelectedItemChanged += new System.EventHandler(control_To_ValueChanged);	
		}

		public override object SingleValue
		{
			get
			{
				if (this.IsSingle && this.Filtered)
					return this.be_From.EditText;
				return null;
			}
		}

		public override object FirstValue
		{
			get
			{
				if (this.Filtered)
				{
					if (SelectionMode == TzSelectionMode.From || SelectionMode == TzSelectionMode.FromTo || SelectionMode == TzSelectionMode.Greater)
						return this.be_From.EditText;
				}
				return null;
			}
		}

		public override object LastValue
		{
			get
			{
				if (this.Filtered)
				{
					if (SelectionMode == TzSelectionMode.To || SelectionMode == TzSelectionMode.FromTo || SelectionMode == TzSelectionMode.Less)
						return this.be_To.EditText;
				}
				return null;
			}
		}

		/// <summary>
		/// locker is held so that nulling the editors does not re-enter the value handlers, which
		/// would switch filtering back on. The base call sets None when unfiltered; if filtering
		/// turns on with no mode, Single is chosen.
		/// </summary>
		protected override void FilteredChanged(bool filtered)
		{
			locker = true;
			base.FilteredChanged (filtered);
			if (!filtered)
			{
				this.be_From.SelectedItem = null;
				this.be_To.SelectedItem = null;
			}
			else if (this.SelectionMode == TzSelectionMode.None)
				SelectionMode = TzSelectionMode.Single;
			locker = false;
		}

		/// <summary>
		/// Clears whichever editor the new mode does not use; for example, Less keeps only the
		/// right editor, and FromTo keeps both.
		/// </summary>
		protected override void FromToChanged(TzSelectionMode selectionMode)
		{
			locker = true;
			switch (selectionMode)
			{
				case TzSelectionMode.None: this.be_From.SelectedItem = null;this.be_To.SelectedItem = null;break;
				case TzSelectionMode.Single: this.be_To.SelectedItem = null;break;
				case TzSelectionMode.From : this.be_To.SelectedItem = null;break;
				case TzSelectionMode.Greater: this.be_To.SelectedItem = null;break;
				case TzSelectionMode.To : this.be_From.SelectedItem = null;break;
				case TzSelectionMode.Less : this.be_From.SelectedItem = null;break;
			}
			locker = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (be_From != null){be_From.Dispose();be_From = null;}
				if (be_To != null){be_To.Dispose();be_To = null;}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The base call picks the mode and leaves locker true, so the editor writes below cannot
		/// fire the handlers. For example, firstValue "A" with isEqual false gives Greater and
		/// fills only the left editor.
		/// </summary>
		public override void SetValues(object singleValue, object firstValue, object lastValue, bool isEqual, bool isInvert, bool isEmpty)
		{
			base.SetValues (singleValue, firstValue, lastValue, isEqual, isInvert, isEmpty);
			if (singleValue != null)
			{
				be_From.SetValue(singleValue);
			}
			else
			{
				if (firstValue != null)
					be_From.SetValue(firstValue);
				if (lastValue != null)
					be_To.SetValue(lastValue);
			}
			locker = false;
		}
		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.be_From = new TzButtonEdit();
			this.be_To = new TzButtonEdit();
			this.SuspendLayout();
			// 
			// be_From
			// 
			this.be_From.AutoComplete = true;
			this.be_From.ButtonText = "...";
			this.be_From.ButtonWidth = 27;
			this.be_From.ButtonWidthPercent = 20;
			this.be_From.Caption = "TzForm";
			this.be_From.DefaultColumnIndex = -1;
			this.be_From.DefaultValue = null;
			this.be_From.EditStyle = TzButtonEditStyle.ButtonRight;
			this.be_From.EditText = "";
			this.be_From.FixedButton = false;
			this.be_From.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.be_From.Location = new System.Drawing.Point(6, 13);
			this.be_From.Name = "be_From";
			this.be_From.ReadOnly = false;
			this.be_From.SelectedItem = null;
			this.be_From.Size = new System.Drawing.Size(139, 20);
			this.be_From.TabIndex = 11;
			this.be_From.Value = null;

			// 
			// be_To
			// 
			this.be_To.AutoComplete = true;
			this.be_To.ButtonText = "...";
			this.be_To.ButtonWidth = 27;
			this.be_To.ButtonWidthPercent = 20;
			this.be_To.Caption = "TzForm";
			this.be_To.DefaultColumnIndex = -1;
			this.be_To.DefaultValue = null;
			this.be_To.EditStyle = TzButtonEditStyle.ButtonRight;
			this.be_To.EditText = "";
			this.be_To.FixedButton = false;
			this.be_To.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.be_To.Location = new System.Drawing.Point(157, 13);
			this.be_To.Name = "be_To";
			this.be_To.ReadOnly = false;
			this.be_To.SelectedItem = null;
			this.be_To.Size = new System.Drawing.Size(135, 20);
			this.be_To.TabIndex = 12;
			this.be_To.Value = null;
			// 
			// TzButtonEditFilter
			this.Controls.Add(this.be_To);
			this.Controls.Add(this.be_From);
			this.Name = "TzButtonEditFilter";
			this.Controls.SetChildIndex(this.cmb_Selection,0);
			this.Controls.SetChildIndex(this.be_From,0);
			this.Controls.SetChildIndex(this.chb_Filtered,0);
			this.Controls.SetChildIndex(this.be_To,0);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
