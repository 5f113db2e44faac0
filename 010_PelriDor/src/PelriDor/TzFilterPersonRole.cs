/*
 * A filter editor for a person-role column, where a combo box offers Journalist and Reporter and
 * the selected role's integer value becomes the single filter value. The selection-mode combo is
 * disabled, so FilteredChanged switches the mode only between Single and None.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	public class TzFilterPersonRole : TzFilterControl 
	{
		#region Selector class
		public class TzPersonRoleSelector
		{
			private TzPersonRole m_personRole;

			public TzPersonRoleSelector(TzPersonRole personRole)
			{
				m_personRole = personRole;
			}

			public override string ToString()
			{
				// Any role other than Journalist or Reporter is shown as the literal "All".
				string strRole = "All";
				switch ( m_personRole )
				{
					case TzPersonRole.Journalist :
						strRole = TzLocalization.GetLocalization((int) TzTranslation.Journalist).Text;
						break;
					case TzPersonRole.Reporter :
						strRole = TzLocalization.GetLocalization((int) TzTranslation.Reporter).Text;
						break;
				}
				return strRole;	
			}

			public int Value
			{
				get
				{
					return (int) m_personRole;
				}
			}

			/// <summary>
			/// If the text ends in a digit, that digit is cast to TzPersonRole and the selector is
			/// replaced. Every occurrence of that digit in the text is then swapped for the role's
			/// display text, so "a1b1" becomes "a", the role text, "b", and the role text again.
			/// Empty, null, or text not ending in a digit is returned unchanged.
			/// </summary>
			public static string ParseToPersonRole(string text, ref TzPersonRoleSelector personRoleSelector )
			{
				if (!string.IsNullOrEmpty(text) )
				{
					char lastChar = text[text.Length-1];
					if ( Char.IsDigit(lastChar) )
					{
						TzPersonRole role = (TzPersonRole) int.Parse(Convert.ToString(lastChar));
						personRoleSelector = new TzPersonRoleSelector(role);
						string str = personRoleSelector.ToString();
						text = text.Replace(Convert.ToString(lastChar), str);
					}
				}
				return text;
			}
		}
		#endregion

		private TzComboBox cmb_To;

		public TzFilterPersonRole()
		{
			InitializeComponent();

			cmb_To.Items.Add(new TzPersonRoleSelector(TzPersonRole.Journalist));
			cmb_To.Items.Add(new TzPersonRoleSelector(TzPersonRole.Reporter));			
			// The selection is set before the handler is attached, so this initial choice does not
			// raise control_From_ValueChanged.
			cmb_To.SelectedIndex = 0;

			cmb_Selection.Enabled= false;

			cmb_To.SelectedIndexChanged+= new EventHandler(control_From_ValueChanged);
		}

		public override object SingleValue
		{
			get
			{
				if (Filtered && cmb_To.SelectedIndex != -1)
				{																	
					// Returns the role as an int, and returns null when filtering is off or
					// nothing is selected.
					return (cmb_To.SelectedItem as TzPersonRoleSelector).Value;										
				}
				return null;
			}
		}

		protected override void FilteredChanged(bool filtered)
		{
			if (filtered)
			{
				SelectionMode = TzSelectionMode.Single;
			}
			else
			{
				SelectionMode = TzSelectionMode.None;
			}
		}

		public override void SetValues(object singleValue, object firstValue, object lastValue, bool isEqual, bool isInvert, bool isEmpty )
		{
			base.SetValues(singleValue, firstValue, lastValue, isEqual, isInvert, isEmpty );
			if (singleValue != null)
			{
				int index = 0;
				// Finds the item whose role value equals singleValue. If no item matches, the
				// current selection is kept.
				foreach(object obj in cmb_To.Items)
				{
					if (((TzPersonRoleSelector)obj).Value == (int) singleValue)
					{
						cmb_To.SelectedIndex = index;
						break;
					}
					index++;
				}
			}
			locker = false;
		}	

		#region Component Designer generated code
		private void InitializeComponent()
		{
			cmb_To = new TzComboBox();
			SuspendLayout();
			// 
			// chb_IsEmpty
			// 
			chb_IsEmpty.Visible = false;
			// 
			// cmb_To
			// 
			cmb_To.DropDownStyle = ComboBoxStyle.DropDownList;
			cmb_To.FlatStyle = FlatStyle.Popup;
			cmb_To.FormattingEnabled = true;
			cmb_To.IsLocalizableItems = true;
			cmb_To.Location = new Point(6, 12);
			cmb_To.Name = "cmb_To";
			cmb_To.Size = new Size(134, 21);
			cmb_To.TabIndex = 13;
			// 
			// TzFilterPersonRole
			// 
			Controls.Add(cmb_To);
			Name = "TzFilterPersonRole";
			Controls.SetChildIndex(lbl_Type, 0);
			Controls.SetChildIndex(chb_Inverted, 0);
			Controls.SetChildIndex(chb_IsEmpty, 0);
			Controls.SetChildIndex(cmb_Selection, 0);
			Controls.SetChildIndex(chb_Filtered, 0);
			Controls.SetChildIndex(cmb_To, 0);
			ResumeLayout(false);
		}
		#endregion
	}
}
