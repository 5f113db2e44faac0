/*
 * A tool window that holds a list box of grid fields hidden from view and a Restore button. The
 * constructor stores the grid and its draw helper, then InitForm builds the list box docked to
 * fill and a bottom panel that carries the button. Show(Point) moves the window, hands the draw
 * helper to the list box and repaints it before showing. Every close request, whether from Escape,
 * Restore or the close box, only hides the form because OnClosing cancels it, so one instance and
 * its list live on between showings until DoneForm releases its parts.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace PelriDor
{
	internal class TzFieldChooserReadOnly : TzForm
	{		
		public const int WS_CHILDWINDOW = unchecked((int)0x40000000);

		private TzGridReadOnly gridParent;
		private TzGridDrawReadOnly gridDraw;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel pnl_Actions;
		private TzGridFieldListBoxReadOnly lb_Fields;
		private TzButton btn_Restore;
		private IxtaVik.TzLocalizationString str_Caption = null;
		public TzGridFieldListBoxReadOnly ListBox {get{return lb_Fields;}}
		private Size MovingSize = Size.Empty;
		Rectangle m_labelRect  = new Rectangle(4,2,100,15);
		Rectangle m_labelRect1 = new Rectangle(5,3,100,15);
		Font m_labelFont = new Font("Arial",10,FontStyle.Bold);	

		/// <summary>
		/// Both fields must be set before InitForm runs, because InitForm passes gridParent and
		/// gridDraw to the list box it creates.
		/// </summary>
		internal TzFieldChooserReadOnly(TzGridReadOnly grid, TzGridDrawReadOnly gridDraw) : base(false, true)
		{
			gridParent = grid;
			this.gridDraw = gridDraw;
			InitForm();
		}

		/// <summary>
		/// The draw helper is handed to the list box again on each call, and Draw refills the list
		/// box's offscreen bitmap before the window appears.
		/// </summary>
		public void Show(Point p)
		{
			this.Location = p;
			this.ListBox.gridDraw = gridDraw;
			this.lb_Fields.Draw();
			Show();			
		}

		public bool MakeColumnVisible(string columnName)
		{ 
			return ListBox.MakeColumnVisible(columnName);
		}

		protected override void InitForm()
		{
			base.InitForm ();
			Name = "TzFieldChooser";
			Text = "Choose Columns";
			Size = new Size(200, 350);
			this.MinimumSize = new Size(200, 300);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;	
			lb_Fields = new TzGridFieldListBoxReadOnly(gridParent, gridDraw);
			lb_Fields.Location = new Point(0,0);
			// This size is replaced by DockStyle.Fill on the next line, but it gives the panel
			// below its height: with a client height H the list box is H-26 high, so the panel
			// gets H-(H-26) = 26 pixels.
			lb_Fields.Size = new Size(ClientSize.Width, ClientSize.Height -26 );
			lb_Fields.Dock = DockStyle.Fill;
			pnl_Actions = new Panel();
			pnl_Actions.Size = new Size(ClientSize.Width, ClientSize.Height - lb_Fields.Height);
			pnl_Actions.Location = new Point(0,lb_Fields.Bottom);
			pnl_Actions.Dock = DockStyle.Bottom;			
			btn_Restore = new TzButton();
			btn_Restore.Text = "Restore";
			btn_Restore.Size = new Size(100,20);
			// Places the 100-pixel button 4 pixels in from the panel's right edge and 3 down from
			// its top.
			btn_Restore.Location = new Point(pnl_Actions.Width - btn_Restore.Width - 4, 3);
			btn_Restore.Anchor = AnchorStyles.Right;
			btn_Restore.Click += new System.EventHandler(this.btn_Restore_Click);

			pnl_Actions.Controls.Add(btn_Restore);
			// The fill control is added before the bottom panel; WinForms docks later-added
			// controls first, so the panel takes its strip and the list box fills what is left.
			Controls.Add(lb_Fields);
			Controls.Add(pnl_Actions);
			// The caption string uses ID 520011 with the current Text as its default, and its
			// handler copies each localized text into the window caption.
			str_Caption = new IxtaVik.TzLocalizationString(520011,Text,null);
			str_Caption.LocalizeString += new IxtaVik.TzLocalizeStringEventHandler(str_Caption_LocalizeString);
		}

		protected override void DoneForm ()
		{
			if(lb_Fields!=null)
			{
				lb_Fields.Dispose();
				lb_Fields = null;
			}
			if(pnl_Actions!=null)
			{
				pnl_Actions.Dispose();
				pnl_Actions = null;
			}
			if(btn_Restore!=null)
			{
				btn_Restore.Dispose();
				btn_Restore = null;
			}
			if(str_Caption!=null)
			{
				// The handler is removed before Dispose so the disposed string cannot call back
				// into this form.
				str_Caption.LocalizeString -= new IxtaVik.TzLocalizeStringEventHandler(str_Caption_LocalizeString);
				str_Caption.Dispose();
				str_Caption = null;
			}
			if(m_labelFont!=null)
			{
				m_labelFont.Dispose();
				m_labelFont = null;
			}	
			if( components != null )
				components.Dispose();
			base.DoneForm ();
		}

		protected override void Localization ()
		{
			base.Localization ();
			this.btn_Restore.TextID = 520012;
			this.TextID = 520011;
		}

		/// <summary>
		/// Escape closes the window and returns true so the key is not passed on.
		/// </summary>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg,System.Windows.Forms.Keys keyData)
		{
			if (keyData == System.Windows.Forms.Keys.Escape) 
			{                
				this.Close();                        
				return true;                     
			}  
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Cancelling the close and hiding the window keeps the form and its field list alive for
		/// the next Show.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			Hide();
			e.Cancel = true;
			base.OnClosing (e);
		}

		/// <summary>
		/// The grid restores its layout first, then the chooser hides itself through Close.
		/// </summary>
		private void btn_Restore_Click(object sender, System.EventArgs e)
		{
			gridParent.RestoreRequired();
			Close();
		}

		#region EVENTS
		private void str_Caption_LocalizeString(object sender, IxtaVik.TzLocalizeEventArgs args)
		{
			Text = args.Text;
		}
		#endregion
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TzFieldChooser
			// 
			this.ClientSize = new System.Drawing.Size(330, 400);
			this.Name = "TzFieldChooser";
			this.ResumeLayout(false);

		}
	}
}
