/*
 * A sizable pick-list dialog for a TzButtonEdit parent. It borrows the parent's grid and shows it
 * above a bottom panel holding a Find text box with OK and Cancel buttons, and it reports the
 * outcome through DialogResult. Typing in the Find box is handed to the parent's ProcessFoundText,
 * and moving the grid selection writes the chosen row's default-column value back into the box; a
 * shared event locker stops these two paths from re-triggering each other. Navigation keys and the
 * mouse wheel over the box are forwarded to the grid while focus stays in the box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	public class TzButtonEditForm : TzForm
	{
		private TzGrid _grid;

		protected TzButtonEdit m_Parent;

		private Panel panelGrid;

		private Panel3D panelButtons;

		private bool activeForm;

		private TzButton btnOK;

		private TzButton btnCancel;

		private TzLabel lblFind;

		private TzTextBox tbFind;

		/// <summary>
		/// Created locked. The EditText setter and tb_Find_TextChanged act only while it reports
		/// Unlocked, and each locks it around its own write. So a search started by typing that
		/// moves the grid selection does not push text back into the box, and text pushed from the
		/// grid does not start a new search.
		/// </summary>
		private TzEventLocker m_LockEdit = new TzEventLocker(isLocked: true, null);

		/// <summary>
		/// When false, InitForm, DoneForm and ProcessCmdKey skip all of this class's own controls
		/// and key handling.
		/// </summary>
		protected bool isUsualForm = true;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string EditText
		{
			get
			{
				return ((Control)(object)tbFind).Text;
			}
			set
			{
				// Ignored while the locker is locked, so a value arriving during a search is
				// dropped rather than queued.
				if (m_LockEdit.Unlocked)
				{
					m_LockEdit.Lock();
					((Control)(object)tbFind).Text = value;
					m_LockEdit.Unlock();
				}
			}
		}

		public virtual TzDataRow SelectedRow
		{
			get
			{
				// Null when there is no grid, no selected row, or the row's Tag is not a
				// TzDataRow.
				return _grid?.SelectedRow?.Tag as TzDataRow;
			}
		}

		/// <summary>
		/// Does not set m_Parent; a derived form using this constructor has to call Init before
		/// anything reads the parent.
		/// </summary>
		public TzButtonEditForm()
			: base(false, true)
		{
		}

		public TzButtonEditForm(TzButtonEdit parent)
			: base(false, true)
		{
			Init(parent);
		}

		protected void Init(TzButtonEdit parent)
		{
			m_Parent = parent;
			// The parent must be assigned first because InitForm takes the grid from
			// m_Parent.Grid.
			InitForm();
		}

		public virtual void Prepare()
		{
			// With a selected item, the parent's text is copied into the Find box under the lock
			// so TextChanged starts no search. Without one, the copy goes through
			// tb_Find_TextChanged like typed text whenever the locker is unlocked.
			bool hasSelection = m_Parent.SelectedItem != null;
			try
			{
				if (hasSelection)
				{
					m_LockEdit.Lock();
				}
				if (tbFind != null)
				{
					((Control)(object)tbFind).Text = m_Parent.EditText;
				}
			}
			finally
			{
				if (hasSelection)
				{
					m_LockEdit.Unlock();
				}
			}
		}

		private void SetText()
		{
			if (_grid != null)
			{
				TzRow selectedRow = _grid.SelectedRow;
				if (selectedRow == null)
				{
					EditText = "";
				}
				else
				{
					// Uses the trimmed value of the parent's DefaultColumn; an empty grid
					// selection clears the box instead.
					EditText = selectedRow[m_Parent.DefaultColumn.Name].StringTrimValue;
				}
			}
		}

		protected override void InitForm()
		{
			base.InitForm();
			((Control)(object)this).Name = "TzButtonEditBoxForm";
			((Control)(object)this).Size = new Size(480, 400);
			this.MinimumSize = new Size(480, 400);
			((Form)(object)this).MaximizeBox = false;
			((Form)(object)this).MinimizeBox = false;
			((Form)(object)this).StartPosition = FormStartPosition.CenterScreen;
			((Form)(object)this).FormBorderStyle = FormBorderStyle.SizableToolWindow;
			if (isUsualForm)
			{
				panelGrid = new System.Windows.Forms.Panel();
				((Control)(object)panelGrid).Dock = DockStyle.Fill;
				((Control)(object)panelGrid).Location = new Point(0, 0);
				((Control)(object)panelGrid).Padding = new System.Windows.Forms.Padding(3);
				((Control)(object)this).Controls.Add((Control)(object)panelGrid);
				// The grid belongs to the parent and is only borrowed: it is made read-only, kept
				// from adding rows, and hooked for selection and double-click, all of which
				// DoneForm undoes.
				_grid = m_Parent.Grid;
				if (_grid != null)
				{
					_grid.BorderStyle = BorderStyle.FixedSingle;
					_grid.BorderColor = SystemColors.ActiveBorder;
					((Control)(object)_grid).Location = new Point(3, 3);
					((Control)(object)_grid).Size = new Size(((Control)(object)panelGrid).Width - 6, ((Control)(object)panelGrid).Height - 6);
					((Control)(object)_grid).Dock = DockStyle.Fill;
					_grid.ReadOnly = true;
					_grid.CanAddNewRow = false;
					_grid.SelectedIndexChanged += Grid_SelectedIndexChanged;
					_grid.MouseDoubleClicked += Grid_MouseDoubleClicked;
					((Control)(object)panelGrid).Controls.Add((Control)(object)_grid);
				}
				panelButtons = new Panel3D();
				((Control)(object)panelButtons).Name = "PanelButtons";
				((Control)(object)panelButtons).Dock = DockStyle.Bottom;
				((Control)(object)panelButtons).Location = new Point(0, ((Control)(object)this).ClientRectangle.Height - 40);
				((Control)(object)panelButtons).Size = new Size(((Control)(object)this).ClientRectangle.Width, 40);
				lblFind = new TzLabel();
				((Control)(object)lblFind).Name = "lblFind";
				((Control)(object)lblFind).Location = new Point(10, 10);
				((Control)(object)lblFind).Size = new Size(60, 20);
				((Control)(object)lblFind).Text = "Find";
				lblFind.TextID = TzLocStrings.BTN_FIND;
				// Widths are set from the panel width at construction and then kept by anchoring.
				// With a 464-pixel panel, the box is 204 wide from x=70, OK sits at x=284 and
				// Cancel at x=374, ending 10 pixels from the edge.
				tbFind = new TzTextBox();
				((Control)(object)tbFind).Text = "tbFind";
				((Control)(object)tbFind).Location = new Point(70, 10);
				((Control)(object)tbFind).Size = new Size(((Control)(object)panelButtons).Width - 260, 20);
				((Control)(object)tbFind).Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
				((Control)(object)tbFind).TextChanged += tb_Find_TextChanged;
				((Control)(object)tbFind).LostFocus += tbFind_LostFocus;
				((Control)(object)tbFind).MouseWheel += tbFind_MouseWheel;
				btnOK = new TzButton();
				((Control)(object)btnOK).Name = "btnOK";
				((Control)(object)btnOK).Location = new Point(((Control)(object)panelButtons).Width - 180, 8);
				((Control)(object)btnOK).Size = new Size(80, 24);
				((Control)(object)btnOK).Text = "OK";
				((ButtonBase)(object)btnOK).FlatStyle = FlatStyle.System;
				((Control)(object)btnOK).Anchor = (AnchorStyles.Top | AnchorStyles.Right);
				btnOK.TextID = TzLocStrings.BTN_OK;
				((Control)(object)btnOK).Click += btn_OK_Click;
				btnCancel = new TzButton();
				((Control)(object)btnCancel).Name = "btnCancel";
				((Control)(object)btnCancel).Location = new Point(((Control)(object)panelButtons).Width - 90, 8);
				((Control)(object)btnCancel).Size = new Size(80, 24);
				((Control)(object)btnCancel).Text = "Cancel";
				((ButtonBase)(object)btnCancel).FlatStyle = FlatStyle.System;
				((Control)(object)btnCancel).Anchor = (AnchorStyles.Top | AnchorStyles.Right);
				btnCancel.TextID = TzLocStrings.BTN_CANCEL;
				((Control)(object)btnCancel).Click += btn_Cancel_Click;
				((Control)(object)panelButtons).Controls.Add((Control)(object)lblFind);
				((Control)(object)panelButtons).Controls.Add((Control)(object)tbFind);
				((Control)(object)panelButtons).Controls.Add((Control)(object)btnOK);
				((Control)(object)panelButtons).Controls.Add((Control)(object)btnCancel);
				((Form)(object)this).AcceptButton = btnOK;
				((Form)(object)this).CancelButton = btnCancel;
				((Control)(object)this).Controls.Add((Control)(object)panelButtons);
			}
		}

		protected override void DoneForm()
		{
			if (isUsualForm)
			{
				// The grid is detached and unhooked but not disposed, since it is the parent's;
				// the buttons, label and button panel below are disposed.
				if (_grid != null)
				{
					((Control)(object)_grid).Parent = null;
					_grid.SelectedIndexChanged -= Grid_SelectedIndexChanged;
					_grid.MouseDoubleClicked -= Grid_MouseDoubleClicked;
					((Control)(object)this).Controls.Remove((Control)(object)_grid);
					_grid = null;
				}
				if (btnOK != null)
				{
					((Control)(object)btnOK).Click -= btn_OK_Click;
					((System.ComponentModel.Component)(object)btnOK).Dispose();
					btnOK = null;
				}
				if (btnCancel != null)
				{
					((Control)(object)btnCancel).Click -= btn_Cancel_Click;
					((System.ComponentModel.Component)(object)btnCancel).Dispose();
					btnCancel = null;
				}
				if (lblFind != null)
				{
					((System.ComponentModel.Component)(object)lblFind).Dispose();
					lblFind = null;
				}
				if (tbFind != null)
				{
					((Control)(object)tbFind).TextChanged -= tb_Find_TextChanged;
					((Control)(object)tbFind).LostFocus -= tbFind_LostFocus;
					((Control)(object)tbFind).MouseWheel -= tbFind_MouseWheel;
					tbFind = null;
				}
				if (panelButtons != null)
				{
					((System.ComponentModel.Component)(object)panelButtons).Dispose();
					panelButtons = null;
				}
			}
			base.DoneForm();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (isUsualForm)
			{
				// Autocomplete is switched on for every key and switched off only for Backspace
				// and Delete.
				m_Parent.isAutoComplete = true;
				switch (keyData)
				{
				case Keys.Return:
					// If OK already has focus, the click is left to normal key handling; returning
					// false lets the key continue through the usual processing.
					if (!((Control)(object)btnOK).Focused)
					{
						btnOK.PerformClick();
					}
					return false;
				case Keys.Escape:
					if (!((Control)(object)btnCancel).Focused)
					{
						btnCancel.PerformClick();
					}
					return false;
				case Keys.Back:
				case Keys.Delete:
					m_Parent.isAutoComplete = false;
					break;
				}
				// Ctrl+Home, Ctrl+End, the up and down arrows and the page keys go to the grid.
				// When the grid handles one, focus returns to the Find box with its text selected
				// and kept visible, and returning true stops further processing.
				if (keyData == (Keys.Home | Keys.Control) || keyData == (Keys.End | Keys.Control) || keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.PageDown || keyData == Keys.PageUp || keyData == Keys.Return)
				{
					if (_grid != null && _grid.ProcessKeys(ref msg, keyData))
					{
						base.ProcessCmdKey(ref msg, keyData);
						((Control)(object)tbFind).Focus();
						((TextBoxBase)(object)tbFind).SelectAll();
						((TextBoxBase)(object)tbFind).HideSelection = false;
						return true;
					}
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// activeForm is read by tbFind_LostFocus; each activation puts focus and a full text
			// selection in the Find box.
			activeForm = true;
			if (tbFind != null)
			{
				((Control)(object)tbFind).Focus();
				((TextBoxBase)(object)tbFind).SelectAll();
			}
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			activeForm = false;
		}

		private void Grid_SelectedIndexChanged(TzRow row)
		{
			SetText();
		}

		private void Grid_MouseDoubleClicked(object sender, EventArgs e)
		{
			// Double-click accepts without checking the parent's selection, unlike OK; setting
			// DialogResult closes a modally shown form.
			base.DialogResult = DialogResult.OK;
		}

		private void btn_OK_Click(object sender, EventArgs args)
		{
			// OK reports OK only if the parent has a selected item, otherwise Cancel.
			if (m_Parent.SelectedItem != null)
			{
				base.DialogResult = DialogResult.OK;
			}
			else
			{
				base.DialogResult = DialogResult.Cancel;
			}
		}

		private void btn_Cancel_Click(object sender, EventArgs args)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		private void tb_Find_TextChanged(object sender, EventArgs args)
		{
			if (m_LockEdit.Unlocked)
			{
				m_LockEdit.Lock();
				// The parent searches with the box text; any grid selection change it causes
				// reaches SetText while locked, so the box is not overwritten.
				m_Parent.ProcessFoundText(tbFind);
				m_LockEdit.Unlock();
			}
		}

		private void tbFind_LostFocus(object sender, EventArgs e)
		{
			// Focus is pulled back to the Find box only while the form is visible and active, so
			// keyboard input stays there without taking focus from other windows.
			if (((Control)(object)this).Visible && activeForm)
			{
				tbFind.Focus();
			}
		}

		private void tbFind_MouseWheel(object sender, MouseEventArgs e)
		{
			if (_grid != null)
			{
				// Lets the wheel scroll the grid while focus stays in the Find box.
				_grid.ProcessMouseWheel(e);
			}
		}
	}
}
