#region Using


using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


#endregion

namespace PelriDor
{
	/// <summary>
	/// item selection control.
	/// </summary>
	public class ComboEditBox : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		private ComboEditBoxItems m_Items;
		private TzComboBox m_ComboBox;
		private TzTextBox m_TextBox;	
		private bool m_ReadOnly;

		public event System.EventHandler OnSelectedIndexChanged;

		public ComboEditBox()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitControl();
			// InitControl runs first so the child controls exist before InitializeComponent sets
			// Size and Name; both setters reach into m_ComboBox and m_TextBox.
			InitializeComponent();
		}

		/// <summary>
		/// collection of combobox items.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ComboEditBoxItems Items
		{
			get { return m_Items; }
		}

		/// <summary>
		/// gets and sets the selected index.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int SelectedIndex
		{
			// Reads the hidden combo box even while the text box is shown, so with one item this
			// returns 0 and with none it returns -1.
			get { return m_ComboBox.SelectedIndex; }
			set { m_ComboBox.SelectedIndex = value; }
		}

		/// <summary>
		/// gets and sets the selected item.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public object SelectedItem
		{
			get { return m_ComboBox.SelectedItem; }
			set { m_ComboBox.SelectedItem = value; }
		}

		/// <summary>
		/// gets and sets readonly property. when is true cannot be changed selection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ReadOnly
		{
			get { return m_ReadOnly; }
			set
			{
				if(m_ReadOnly!=value)
				{
					m_ReadOnly = value;
					// The text box always stays display-only; the combo box is switched so the
					// selection cannot be changed while read-only.
					m_TextBox.ReadOnly = true;
					m_ComboBox.Enabled = !value;
				}
			}
		}
		
		/// <summary>
		/// gets and sets the control name.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new string Name
		{
			get	{ return base.Name;	}
			set	
			{ 
				base.Name = value; 
				// Child names follow the outer name, e.g. "Picker" gives "Picker_ComboBox" and
				// "Picker_TextBox".
				m_ComboBox.Name = value + "_ComboBox";
				m_TextBox.Name = value + "_TextBox";
			}
		}
	
		/// <summary>
		/// gets focused.
		/// </summary>
		public override bool Focused
		{
			// Either child holding focus counts as the whole control being focused.
			get { return m_ComboBox.Focused || m_TextBox.Focused; }
		}

		/// <summary>
		/// init control elements.
		/// </summary>
		private void InitControl()
		{
			m_Items = new ComboEditBoxItems();
			m_Items.OnClearItems+=new ComboEditBoxClearItemsHandler(m_Items_OnClearItems);
			m_Items.OnAddItem+=new ComboEditBoxAddItemHandler(m_Items_OnAddItem);
			m_Items.OnUpdateItem+=new ComboEditBoxAddItemHandler(m_Items_OnUpdateItem);
			m_Items.OnRemoveItem+=new ComboEditBoxRemoveItemHandler(m_Items_OnRemoveItem);

			m_ComboBox = new TzComboBox();
			m_ComboBox.Location = System.Drawing.Point.Empty;
			m_ComboBox.Visible = false;
			m_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_ComboBox.SelectedIndexChanged+=new System.EventHandler(m_ComboBox_SelectedIndexChanged);
			m_ComboBox.Leave+=new EventHandler(m_ComboBox_Leave);
			
			m_TextBox = new TzTextBox();
			m_TextBox.AutoSize = false;
			m_TextBox.Location = System.Drawing.Point.Empty;
			m_TextBox.Visible = true;
			m_TextBox.ReadOnly = true;
			m_TextBox.DoubleClick+=new System.EventHandler(m_TextBox_DoubleClick);

			// Children start at the control's current size; later size changes arrive through the
			// Resize handler wired in InitializeComponent.
			OnResize();

			this.Controls.Add(m_ComboBox);
			this.Controls.Add(m_TextBox);


			// Goes through the Name override so the children get their derived names too.
			this.Name = "ComboEditBox";						
		}

		/// <summary>
		/// choise of control.
		/// </summary>
		private void ChoiceControl()
		{
			int i = m_Items.Count;
			// No item or one item shows the read-only text box; two or more show the drop-down
			// list.
			bool bTextBox = (i==0 || i==1);
			m_TextBox.Visible = bTextBox;
			m_ComboBox.Visible = !bTextBox;

			if(i==0)
			{
				// Setting the index here raises SelectedIndexChanged when the index actually
				// changes, and that copies the combo text into the text box.
				m_ComboBox.SelectedIndex = -1;
				m_TextBox.Text = string.Empty;
			}
			else if(i==1)
			{
				m_ComboBox.SelectedIndex = 0;
				// Copies the single item's text again, because the index may already have been 0
				// and then no change event runs.
				m_TextBox.Text = m_ComboBox.Text;
			}
		}

		private void m_ComboBox_Leave(object sender, EventArgs e)
		{
		}

		private void OnResize()
		{	
			m_ComboBox.Size = this.Size;
			m_TextBox.Size = this.Size;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "ComboEditBox";
			this.Size = new System.Drawing.Size(120, 21);
			this.Resize+=new System.EventHandler(ComboEditBox_Resize);
		}
		#endregion
			
		private void m_Items_OnClearItems()
		{
			m_ComboBox.Items.Clear();
			ChoiceControl();

			// Raised by hand so listeners hear of the cleared selection even if the combo box
			// raised no change event.
			m_ComboBox_SelectedIndexChanged(m_ComboBox, EventArgs.Empty);
		}

		private void m_Items_OnAddItem(int index, object value)
		{
			// Both lists are kept at the same indexes, so the insert position must match the item
			// collection.
			m_ComboBox.Items.Insert(index, value);		
			ChoiceControl();
		}

		private void m_Items_OnUpdateItem(int index, object value)
		{
			// Replacing an item changes no count, so the choice between text box and list stays as
			// it is.
			m_ComboBox.Items[index] = value;	
			if(index==m_ComboBox.SelectedIndex)
			{
				m_TextBox.Text = m_ComboBox.GetItemText(value);
			}
		}

		private void m_Items_OnRemoveItem(int index, object value)
		{
			m_ComboBox.Items.RemoveAt(index);									
			ChoiceControl();
			
		}

		#region Events

		private void m_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_TextBox.Text = m_ComboBox.Text;
			if(OnSelectedIndexChanged!=null)
			{
				OnSelectedIndexChanged(this, EventArgs.Empty);
			}
		}
		
		#endregion

		private void ComboEditBox_Resize(object sender, EventArgs e)
		{
			OnResize();
		}

		private void m_TextBox_DoubleClick(object sender, EventArgs e)
		{
			// Double-clicking the text box refreshes its text and raises OnSelectedIndexChanged,
			// with this control as sender, though the index has not changed.
			m_ComboBox_SelectedIndexChanged(this, EventArgs.Empty);

		}
	}

}
