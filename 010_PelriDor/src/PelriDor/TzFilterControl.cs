/*
 * Base filter editor: a combo of comparison modes plus check boxes for filtered, inverted and
 * empty, with virtual value properties that subclasses fill from their own editors. SelectionMode
 * maps combo indexes 0 to 5 to Single, Greater, Less, FromTo, From and To, and index -1 to None.
 * Picking a combo entry switches filtering on and calls FromToChanged, and toggling the filtered
 * box calls FilteredChanged. Subclasses wire their editors to the two value handlers, which raise
 * ValueChanged unless locker is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;
namespace PelriDor
{
	/// <summary>
	/// Summary description for TzFilterControl.
	/// </summary>
	public class TzFilterControl : System.Windows.Forms.UserControl
	{
		protected TzCheckBox chb_Filtered;
		private System.String columnText = string.Empty;
		protected TzComboBox cmb_Selection;
		/// <summary>
		/// When true, the editor value handlers return at once. SetValues sets it and leaves it
		/// set, and the overrides shown clear it after loading their editors.
		/// </summary>
		protected bool locker = false;
		protected TzLabel lbl_Type;
		protected TzLocalizationString str_equalTo;
		protected TzLocalizationString str_fromTo;
		protected TzLocalizationString str_from;
		protected TzLocalizationString str_to;
		protected TzLocalizationString str_greaterThan;
		protected TzLocalizationString str_lessThan;
		protected TzCheckBox chb_IsEmpty;
		protected TzCheckBox chb_Inverted;

		public TzFilterControl()
		{
			InitControl();
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool OnlySingle
		{
			get{return false;}
			set{}
		}

		public bool IsSingle
		{
			get{return SelectionMode == TzSelectionMode.Single;}
		}

		/// <summary>
		/// Index order follows the entries added by InitControl. Writing None sets index -1, which
		/// empties the combo.
		/// </summary>
		protected virtual TzSelectionMode SelectionMode
		{
			get
			{
				switch (cmb_Selection.SelectedIndex)
				{
					case 0: return TzSelectionMode.Single;break;
					case 1: return TzSelectionMode.Greater; break;
					case 2: return TzSelectionMode.Less; break;
					case 3: return TzSelectionMode.FromTo;break;
					case 4: return TzSelectionMode.From;break;
					case 5: return TzSelectionMode.To;break;
					default: return TzSelectionMode.None;
				}
			}
			set
			{
				switch (value)
				{
					case TzSelectionMode.Single: this.cmb_Selection.SelectedIndex = 0; break;
					case TzSelectionMode.Greater: this.cmb_Selection.SelectedIndex = 1; break;
					case TzSelectionMode.Less: this.cmb_Selection.SelectedIndex = 2; break;
					case TzSelectionMode.FromTo: this.cmb_Selection.SelectedIndex = 3; break;
					case TzSelectionMode.From: this.cmb_Selection.SelectedIndex = 4; break;
					case TzSelectionMode.To: this.cmb_Selection.SelectedIndex = 5; break;
					default: this.cmb_Selection.SelectedIndex = -1;break;
				}
			}
		}

		public virtual object SingleValue
		{
			get{return null;}
		}

		public virtual object FirstValue
		{
			get{return null;}
		}

		public virtual object LastValue
		{
			get{return null;}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ColumnText
		{
			get{return columnText;}
			set{this.columnText = value;}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual bool Filtered
		{
			get{return chb_Filtered.Checked;}
			set{chb_Filtered.Checked = value;}
		}
		
		/// <summary>
		/// True for the inclusive entries (equal, from, to, from-to); Greater, Less and an empty
		/// selection give false.
		/// </summary>
		public virtual bool IsEqual
		{
			get{return cmb_Selection.SelectedItem == str_equalTo || cmb_Selection.SelectedItem == str_from || cmb_Selection.SelectedItem == str_to || cmb_Selection.SelectedItem == str_fromTo;}
		}	
		
		public virtual bool IsInverted
		{
			get{return chb_Inverted.Checked;}
		}

		public virtual bool IsEmpty
		{
			get{return chb_IsEmpty.Checked;}
		}

		/// <summary>
		/// Restores a saved filter. If there are no values and isEmpty is false, filtering is
		/// switched off. isEmpty takes precedence over any value and gives None. Otherwise a single
		/// value gives Single and two bounds give FromTo. One bound gives From or To when isEqual
		/// is set, else Greater or Less. For example, firstValue 10, lastValue null and isEqual
		/// false give Greater, index 1.
		/// </summary>
		public virtual void SetValues(object singleValue,object firstValue,object lastValue,bool isEqual,bool isInvert,bool isEmpty)
		{
			locker = true;
			chb_Inverted.Checked = isInvert;
			chb_IsEmpty.Checked = isEmpty;
			if (singleValue == null && firstValue == null && lastValue == null && !isEmpty)
			{
				// If the check box actually changes, FilteredChanged runs, which in the base
				// clears the mode.
				Filtered = false;
				return;
			}
			this.Filtered = true;
			if (isEmpty)
			{
				SelectionMode = TzSelectionMode.None;
				return;
			}
			if (singleValue != null)
			{
				SelectionMode = TzSelectionMode.Single;
				return;
			}
			if (firstValue != null && lastValue != null)
			{
				SelectionMode = TzSelectionMode.FromTo;
				return;
			}
			if (firstValue == null && lastValue != null && isEqual)
			{
				SelectionMode = TzSelectionMode.To;
				return;
			}
			if (firstValue != null && lastValue == null && !isEqual)
			{
				SelectionMode = TzSelectionMode.Greater;
				return;
			}
			if (firstValue == null && lastValue != null && !isEqual)
			{
				SelectionMode = TzSelectionMode.Less;
				return;
			}
			if (firstValue != null && lastValue == null && isEqual)
			{
				SelectionMode = TzSelectionMode.From;
				return;
			}		
			
		}

		public virtual void InitControl()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer,true);
			str_from = new TzLocalizationString(520016,"From");
			str_fromTo = new TzLocalizationString(520017,"From To");
			str_to = new TzLocalizationString(520018,"To");
			str_equalTo = new TzLocalizationString(520057,"Equal to");
			str_greaterThan = new TzLocalizationString(520058,"Greater than");
			str_lessThan = new TzLocalizationString(520059,"Less than");
			// Removes the designer's placeholder items so that SelectionMode's index mapping
			// matches the six entries added next.
			this.cmb_Selection.Items.Clear();
			this.cmb_Selection.Items.Add(str_equalTo);
			this.cmb_Selection.Items.Add(str_greaterThan);
			this.cmb_Selection.Items.Add(str_lessThan);
			this.cmb_Selection.Items.Add(str_fromTo);
			this.cmb_Selection.Items.Add(str_from);
			this.cmb_Selection.Items.Add(str_to);
			this.lbl_Type.TextID = 520021;
			this.chb_Filtered.TextID = 520022;
			this.chb_Inverted.TextID = 520056;
			this.chb_IsEmpty.TextID = 520107;
		}

		/// <summary>
		/// Dispose calls this; the override shown calls it first and then releases its own strings.
		/// </summary>
		public virtual void DoneControl()
		{
			if (str_from != null){str_from.Dispose();str_from = null;}
			if (str_fromTo != null){str_fromTo.Dispose();str_fromTo = null;}
			if (str_to != null){str_to.Dispose();str_to = null;}
			if (str_equalTo != null){str_equalTo.Dispose();str_equalTo = null;}
			if (str_lessThan != null){str_lessThan.Dispose();str_lessThan = null;}
			if (str_greaterThan != null){str_greaterThan.Dispose();str_greaterThan = null;}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				DoneControl();
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Index -1 empties the combo. The handler then leaves Filtered unchanged and still calls
		/// FromToChanged with None.
		/// </summary>
		public void Clear()
		{
			SelectionMode = TzSelectionMode.None;
		}
		protected virtual void FilteredChanged(bool filtered)
		{
			if (!filtered) SelectionMode = TzSelectionMode.None;
		}
		protected virtual void FromToChanged(TzSelectionMode selectionMode)
		{}
		
		/// <summary>
		/// A new lower value turns filtering on and widens the mode: None becomes Single, and To or
		/// Less becomes FromTo (index 3). Other modes stay as they are.
		/// </summary>
		protected void control_From_ValueChanged(object sender,EventArgs e)
		{
			if (locker)
				return;
			if (!Filtered)
				Filtered = true;
			if (SelectionMode == TzSelectionMode.None)
				SelectionMode = TzSelectionMode.Single;
			else if (SelectionMode == TzSelectionMode.To || SelectionMode == TzSelectionMode.Less)
				SelectionMode = TzSelectionMode.FromTo;
			if (ValueChanged != null)
				ValueChanged(this,EventArgs.Empty);
		}

		/// <summary>
		/// Mirrors the lower handler: None becomes To, and From, Single or Greater become FromTo,
		/// since an upper bound now exists.
		/// </summary>
		protected void control_To_ValueChanged(object sender,EventArgs e)
		{
			if (locker)
				return;
			if (!Filtered)
				Filtered = true;
			if (SelectionMode == TzSelectionMode.None)
				SelectionMode = TzSelectionMode.To;
			else if (SelectionMode == TzSelectionMode.From || SelectionMode == TzSelectionMode.Single || SelectionMode == TzSelectionMode.Greater)
				SelectionMode = TzSelectionMode.FromTo;
			if (ValueChanged != null)
				ValueChanged(this,EventArgs.Empty);
		}

		/// <summary>
		/// Declaration order differs from the combo order; SelectionMode does the mapping, so
		/// reordering either one means updating both.
		/// </summary>
		protected enum TzSelectionMode
		{
			None,
			Single,
			FromTo,
			From,
			To,
			Greater,
			Less
		}

		private void chb_Filtered_CheckedChanged(object sender, System.EventArgs e)
		{
			this.FilteredChanged(chb_Filtered.Checked);
		}

		/// <summary>
		/// Any entry switches filtering on; index -1, which is set for None, does not.
		/// </summary>
		private void cmb_Selection_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!this.Filtered && this.cmb_Selection.SelectedIndex > -1)
				this.Filtered = true;
			FromToChanged(this.SelectionMode);
		}
		public event System.EventHandler ValueChanged;

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chb_IsEmpty = new TzCheckBox();
			this.chb_Inverted = new TzCheckBox();
			this.lbl_Type = new TzLabel();
			this.cmb_Selection = new TzComboBox();
			this.chb_Filtered = new TzCheckBox();
			this.SuspendLayout();
			// 
			// chb_IsEmpty
			// 
			this.chb_IsEmpty.Location = new System.Drawing.Point(201, 77);
			this.chb_IsEmpty.Name = "chb_IsEmpty";
			this.chb_IsEmpty.Size = new System.Drawing.Size(96, 24);
			this.chb_IsEmpty.TabIndex = 60;
			this.chb_IsEmpty.TabStop = false;
			this.chb_IsEmpty.Text = "Empty";
			this.chb_IsEmpty.TextID = 0;
			this.chb_IsEmpty.CheckedChanged += new System.EventHandler(this.chb_IsEmpty_CheckedChanged);
			// 
			// chb_Inverted
			// 
			this.chb_Inverted.Location = new System.Drawing.Point(201, 56);
			this.chb_Inverted.Name = "chb_Inverted";
			this.chb_Inverted.Size = new System.Drawing.Size(96, 24);
			this.chb_Inverted.TabIndex = 59;
			this.chb_Inverted.TabStop = false;
			this.chb_Inverted.Text = "Invert";
			this.chb_Inverted.TextID = 0;
			// 
			// lbl_Type
			// 
			this.lbl_Type.AutoEllipsis = true;
			this.lbl_Type.Location = new System.Drawing.Point(3, 40);
			this.lbl_Type.Name = "lbl_Type";
			this.lbl_Type.Size = new System.Drawing.Size(47, 20);
			this.lbl_Type.TabIndex = 57;
			this.lbl_Type.Text = "Type";
			this.lbl_Type.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbl_Type.TextID = 0;
			this.lbl_Type.TooltipText = "";
			// 
			// cmb_Selection
			// 
			this.cmb_Selection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_Selection.FormattingEnabled = true;
			this.cmb_Selection.IsLocalizableItems = true;
			this.cmb_Selection.Items.AddRange(new object[] {
            "Single",
            "From To",
            "From",
            "To"});
			this.cmb_Selection.Location = new System.Drawing.Point(56, 39);
			this.cmb_Selection.Name = "cmb_Selection";
			this.cmb_Selection.Size = new System.Drawing.Size(136, 21);
			this.cmb_Selection.TabIndex = 10;
			this.cmb_Selection.SelectedIndexChanged += new System.EventHandler(this.cmb_Selection_SelectedIndexChanged);
			// 
			// chb_Filtered
			// 
			this.chb_Filtered.Checked = true;
			this.chb_Filtered.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chb_Filtered.Location = new System.Drawing.Point(201, 36);
			this.chb_Filtered.Name = "chb_Filtered";
			this.chb_Filtered.Size = new System.Drawing.Size(91, 24);
			this.chb_Filtered.TabIndex = 9;
			this.chb_Filtered.TabStop = false;
			this.chb_Filtered.Text = "Filtered";
			this.chb_Filtered.TextID = 0;
			this.chb_Filtered.Visible = false;
			this.chb_Filtered.CheckedChanged += new System.EventHandler(this.chb_Filtered_CheckedChanged);
			// 
			// TzFilterControl
			// 
			this.Controls.Add(this.chb_IsEmpty);
			this.Controls.Add(this.chb_Inverted);
			this.Controls.Add(this.lbl_Type);
			this.Controls.Add(this.cmb_Selection);
			this.Controls.Add(this.chb_Filtered);
			this.Name = "TzFilterControl";
			this.Size = new System.Drawing.Size(300, 96);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Ticking Empty forces filtering on; ValueChanged fires both when it is ticked and when it
		/// is cleared.
		/// </summary>
		private void chb_IsEmpty_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.chb_IsEmpty.Checked && !this.chb_Filtered.Checked)
				this.chb_Filtered.Checked = true;
			if (ValueChanged != null)
				ValueChanged(this,EventArgs.Empty);
		}
	}
}
