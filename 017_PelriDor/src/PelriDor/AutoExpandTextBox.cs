/*
 * Provides a multiline text box that is short when idle and grows to MaxExpandHeight while it has
 * focus and its text holds a line break or wraps past one line. When it loses focus it shrinks
 * back to the height it had when it was last given a parent, which OnParentChanged stores in
 * m_szDefaultSize. OnGotFocus and OnTextChanged both use IsNeedExpand to pick between Expand and
 * Collapse. F5 opens the nested EditForm as a modal dialog over the owning form, and its text is
 * copied back only when the dialog ends with Result OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace PelriDor;

public class AutoExpandTextBox : TextBox
{
	/// <summary>
	/// Modal editor with a multiline text area above a bottom strip holding OK and Cancel. The
	/// caller reads Result after ShowDialog returns. Result starts as OK, so only the Cancel button
	/// or Escape set it to Cancel.
	/// </summary>
	public class EditForm : TzForm
	{
		private Panel panel_Buttons = new Panel();


		public TzTextBox edit = new TzTextBox();

		public DialogResult Result = DialogResult.OK;

		private TzButton btn_OK = new TzButton();

		private TzButton btn_Cancel = new TzButton();

		public EditForm()
		{
			base.Size = new Size(400, 200);
			base.TopMost = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.ShowInTaskbar = false;
			base.ShowIcon = false;
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.StartPosition = FormStartPosition.CenterScreen;
			base.AcceptButton = btn_OK;
			base.CancelButton = btn_Cancel;
			SetupControls();
			panel_Buttons.Controls.Add(btn_OK);
			panel_Buttons.Controls.Add(btn_Cancel);
			// The edit box is added before the panel so the bottom-docked panel takes its 40-pixel
			// strip first, and the Fill control gets the rest.
			base.Controls.Add(edit);
			base.Controls.Add(panel_Buttons);
			btn_OK.Click += btn_OK_Click;
			btn_Cancel.Click += btn_Cancel_Click;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Escape is handled here before the form's CancelButton sees it, so Result is already
			// Cancel when the form closes.
			if (keyData == Keys.Escape)
			{
				Result = DialogResult.Cancel;
				Close();
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void Localization()
		{
			base.Localization();
			// The button captions come from these localization IDs, replacing the "OK" and
			// "Cancel" text set in SetupControls.
			btn_OK.TextID = 252005;
			btn_Cancel.TextID = 252006;
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			// While the dialog is shown, focus is pushed back to the text area so typing always
			// goes into it.
			if (base.Visible)
			{
				edit.Focus();
			}
		}

		private void btn_OK_Click(object sender, EventArgs args)
		{
			Result = DialogResult.OK;
			Close();
		}

		private void btn_Cancel_Click(object sender, EventArgs args)
		{
			Result = DialogResult.Cancel;
			Close();
		}

		private void SetupControls()
		{
			edit.ScrollBars = ScrollBars.Both;
			edit.Multiline = true;
			edit.AcceptsReturn = true;
			edit.Dock = DockStyle.Fill;
			edit.Location = new Point(0, 0);
			// The sizes set here come from the client area before docking, and Dock then sets the
			// final layout.
			edit.Size = new Size(base.ClientRectangle.Width, base.ClientRectangle.Height - 40);
			panel_Buttons.Dock = DockStyle.Bottom;
			panel_Buttons.Location = new Point(0, base.ClientRectangle.Height - 40);
			panel_Buttons.Size = new Size(base.ClientRectangle.Width, 40);
			// Both buttons are 80 wide and placed from the panel's right edge with a 10-pixel gap.
			// With a 384-pixel panel, OK starts at x=204 and Cancel at x=294.
			btn_OK.Location = new Point(panel_Buttons.Width - 180, 8);
			btn_OK.Size = new Size(80, 24);
			btn_OK.Text = "OK";
			btn_OK.FlatStyle = FlatStyle.System;
			btn_Cancel.Location = new Point(panel_Buttons.Width - 90, 8);
			btn_Cancel.Size = new Size(80, 24);
			btn_Cancel.Text = "Cancel";
			btn_Cancel.FlatStyle = FlatStyle.System;
		}
	}

	private Container components;

	/// <summary>
	/// This height in pixels is used both as the target of Expand and as the test for whether the
	/// box is currently expanded.
	/// </summary>
	private int m_iMaxExpandHeight = 100;

	/// <summary>
	/// Stays Size.Empty until a parent is assigned, and Collapse restores this height.
	/// </summary>
	private Size m_szDefaultSize = Size.Empty;

	[DefaultValue(100)]
	[Description("Max Expand Height")]
	[Browsable(true)]
	[Category("Behavior")]
	public int MaxExpandHeight
	{
		get
		{
			return m_iMaxExpandHeight;
		}
		set
		{
			m_iMaxExpandHeight = value;
		}
	}

	private bool IsNeedExpand
	{
		get
		{
			// A hard line break always counts as needing expansion, without measuring the text.
			if (base.Text.Contains(Environment.NewLine))
			{
				return true;
			}
			using Graphics graphics = CreateGraphics();
			int charactersFitted;
			int linesFilled;
			// The text is measured against the control's current size. A linesFilled value above 1
			// means the text wraps.
			graphics.MeasureString(base.Text, Font, base.Size, StringFormat.GenericDefault, out charactersFitted, out linesFilled);
			return linesFilled > 1;
		}
	}

	public AutoExpandTextBox()
	{
		InitializeComponent();
		base.Multiline = true;
		base.AcceptsReturn = false;
		base.AcceptsTab = false;
		base.HideSelection = false;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	public new void SelectAll()
	{
		// Select(0, 0) clears any partial selection first, so the whole text ends up selected.
		// Nothing is done when everything is already selected.
		if (base.SelectedText != Text)
		{
			Select(0, 0);
			base.SelectAll();
		}
	}

	protected override void OnGotFocus(EventArgs e)
	{
		base.OnGotFocus(e);
		bool isNeedExpand = IsNeedExpand;
		// Three cases. It expands and selects all, collapses an expanded box that no longer needs
		// the room, or otherwise just selects all.
		if (isNeedExpand && base.Height != m_iMaxExpandHeight)
		{
			Select(0, 0);
			Expand();
			SelectAll();
		}
		else if (!isNeedExpand && base.Height == m_iMaxExpandHeight)
		{
			Collapse();
		}
		else
		{
			Select(0, 0);
			SelectAll();
		}
	}

	private void Expand()
	{
		base.Height = m_iMaxExpandHeight;
	}

	private void Collapse()
	{
		base.Height = m_szDefaultSize.Height;
	}

	protected override void OnLostFocus(EventArgs e)
	{
		base.OnLostFocus(e);
		Select(0, 0);
		Collapse();
	}

	protected override void OnParentChanged(EventArgs e)
	{
		base.OnParentChanged(e);
		if (base.Parent != null)
		{
			m_szDefaultSize = base.Size;
		}
	}

	protected override void OnTextChanged(EventArgs e)
	{
		base.OnTextChanged(e);
		// Text set by code while the box is not focused does not change its height.
		if (Focused)
		{
			bool isNeedExpand = IsNeedExpand;
			if (isNeedExpand && base.Height != m_iMaxExpandHeight)
			{
				Expand();
			}
			else if (!isNeedExpand && base.Height == m_iMaxExpandHeight)
			{
				Collapse();
			}
		}
	}

	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		switch (keyData)
		{
		case Keys.F5:
			PerformClick();
			break;
		// Ctrl+Enter expands even when the text would fit on one line. Both keys are still passed
		// on to the base handler.
		case Keys.Return | Keys.Control:
			Expand();
			break;
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}

	public void PerformClick()
	{
		using EditForm editForm = new EditForm();
		editForm.Text = "Text";
		editForm.edit.Text = Text;
		// The dialog is owned by the form that holds this box.
		editForm.ShowDialog(FindForm());
		if (editForm.Result == DialogResult.OK)
		{
			Text = editForm.edit.Text;
		}
	}

	private void InitializeComponent()
	{
		components = new Container();
	}
}
