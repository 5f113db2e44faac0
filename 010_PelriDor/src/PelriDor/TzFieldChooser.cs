/*
 * A tool window that lists a grid's columns in a TzGridFieldListBox, with a Restore button that
 * calls the grid's RestoreColumns. The owner builds it once with the grid and its TzGridDraw and
 * then calls Show(Point) each time it is needed. Closing, whether by Escape, Restore or the window
 * frame, only hides the form, so the same instance and list box are reused. DoneForm disposes the
 * child controls and detaches the caption localization handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using IxtaVik;
using ObbenixClasses;

namespace PelriDor
{
	internal class TzFieldChooser : TzForm
	{
		#region Property
		public TzGridFieldListBox ListBox
		{
			get
			{
				return lb_Fields;
			}
		}
		#endregion

		#region Init
		/// <summary>
		/// The base constructor runs before the fields are assigned, so InitForm is called here
		/// explicitly, after gridParent and gridDraw are set, because the list box is built from
		/// them.
		/// </summary>
		internal TzFieldChooser(TzGrid grid, TzGridDraw gridDraw) : base (false, true)
		{
			this.gridParent = grid;
			this.gridDraw = gridDraw;
			this.InitForm();
		}
		#endregion

		#region Paint Methods
		/// <summary>
		/// StartPosition is Manual, so the Location set here is used as given. The list box gets
		/// the current gridDraw and is redrawn before the form becomes visible.
		/// </summary>
		public void Show(Point p)
		{
			Location = p;
			this.ListBox.gridDraw = this.gridDraw;
			this.lb_Fields.Draw();
			this.Show();
		}
		#endregion

		#region InitForm
		protected override void InitForm()
		{
			base.InitForm();

			this.Name = "TzFieldChooser";
			this.Text = "Choose Columns";
			this.Size = new Size(200, 350);
			this.MinimumSize = new Size(200, 300);

			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;

			this.lb_Fields = new TzGridFieldListBox(this.gridParent, this.gridDraw);
			this.lb_Fields.Location = new Point(0, 0);
			// The list box is given the client height minus 26, so the panel below gets a height
			// of exactly 26.
			this.lb_Fields.Size = new Size(this.ClientSize.Width, this.ClientSize.Height - 26);
			this.lb_Fields.Dock = DockStyle.Fill;

			this.pnl_Actions = new Panel();
			this.pnl_Actions.Size = new Size(this.ClientSize.Width, this.ClientSize.Height - this.lb_Fields.Height);
			this.pnl_Actions.Location = new Point(0, this.lb_Fields.Bottom);
			this.pnl_Actions.Dock = DockStyle.Bottom;
			
			this.btn_Restore = new TzButton();
			this.btn_Restore.Text = "Restore";
			this.btn_Restore.Size = new Size(100, 20);
			// Places the button 4 px from the panel's right edge and 3 px from its top, using the
			// panel's width at this point.
			this.btn_Restore.Location = new Point(this.pnl_Actions.Width - this.btn_Restore.Width - 4, 3);
			this.btn_Restore.Anchor = AnchorStyles.Right;
			this.btn_Restore.Click += new EventHandler(this.btn_Restore_Click);			
			this.pnl_Actions.Controls.Add(this.btn_Restore);

			Controls.Add( this.lb_Fields );
			// The panel is added after the list box, so it is docked to the bottom first and the
			// list box's Fill takes the space above it.
			Controls.Add( this.pnl_Actions );

			// When the localized caption arrives, str_Caption_LocalizeString copies it into Text.
			str_Caption = new TzLocalizationString((int) TzTranslation.ColumnChooser, this.Text);
		    str_Caption.LocalizeString+= new TzLocalizeStringEventHandler(str_Caption_LocalizeString);
		}
		#endregion

		#region DoneForm
		/// <summary>
		/// Each member is disposed only if it is not null and is then set to null, so a second call
		/// does nothing for it.
		/// </summary>
		protected override void DoneForm()
		{
			if (this.lb_Fields != null)
			{
				this.lb_Fields.Dispose();
				this.lb_Fields = null;
			}

			if (this.pnl_Actions != null)
			{
				this.pnl_Actions.Dispose();
				this.pnl_Actions = null;
			}

			if (this.btn_Restore != null)
			{
				this.btn_Restore.Dispose();
				this.btn_Restore = null;
			 }

			if (this.str_Caption != null)
			{
				// The handler is detached before disposal, so a late localization event cannot
				// write to this form's caption.
				this.str_Caption.LocalizeString-= new TzLocalizeStringEventHandler(str_Caption_LocalizeString);
				this.str_Caption.Dispose();
				this.str_Caption = null;
			}

			if (this.m_labelFont != null)
			{
				this.m_labelFont.Dispose();
				this.m_labelFont = null;
			}

			if( this.components != null )
				this.components.Dispose();

			base.DoneForm();
		}
		#endregion

		#region Localization
		protected override void Localization()
		{
			base.Localization ();

			this.btn_Restore.TextID = (int) TzTranslation.ResetColumns;
			this.TextID = (int) TzTranslation.ColumnChooser;
		}
		#endregion

		#region ProcessCmdKey
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				this.Close();
				return true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}
		#endregion

		#region OnClosing
		/// <summary>
		/// Cancelling the close and hiding instead keeps the form and its list box alive for the
		/// next Show(Point).
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			this.Hide();
			e.Cancel = true;
			base.OnClosing (e);
		}
		#endregion

		#region Some events methods
		private void btn_Restore_Click(object sender, EventArgs e)
		{
			// After restoring, the window is closed, and OnClosing turns that into a hide.
			this.gridParent.RestoreColumns();
			this.Close();
		}

		private void str_Caption_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			this.Text = args.Text;
		}
		#endregion

		#region Declarations
		public const int WS_CHILDWINDOW = 0x40000000;

		private TzGrid gridParent = null;
		private TzGridDraw gridDraw = null;
		private TzGridFieldListBox lb_Fields = null;
		private System.ComponentModel.Container components = null;
		private Size MovingSize = Size.Empty;
		private Panel pnl_Actions;
		private TzButton btn_Restore;

		// Localized strings
		private TzLocalizationString str_Caption;

		private Rectangle m_labelRect = new Rectangle(4, 2, 100, 15);
		private Rectangle m_labelRect1 = new Rectangle(5, 3, 100, 15);
		private Font m_labelFont = new Font("Arial",10F,FontStyle.Bold);
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TzFieldChooser
			// 
			this.ClientSize = new Size(330, 400);
			this.Name = "TzFieldChooser";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
