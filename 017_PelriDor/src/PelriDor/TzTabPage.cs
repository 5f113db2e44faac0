/*
 * Tab page whose caption and tooltip come from a TzLocalizationString and whose visibility depends
 * on an access area. When the localization object raises LocalizeString, the handler copies the
 * resolved caption into Text on the UI thread. UpdateBoundsRequired is answered with the page's
 * screen rectangle. Accessed is true when no area is set and otherwise defers to TzAccessManager;
 * TzTabControl reads it to hide or restore the page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IxtaVik;

namespace PelriDor
{
	public class TzTabPage : System.Windows.Forms.TabPage, ITzAccessItem
	{
		#region Members

        // Required designer variable.
        private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ToolTip tooltip = null;

        private TzLocalizationString m_Text = null;
        private TzAccessArea m_accessArea = TzAccessArea.NONE;
        
        #endregion

        #region Properties

        // Подсказка элемента.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string TooltipText
        {
			// m_Text is created in the constructor and set to null on dispose, so these accessors
			// work only between those two points.
			get {return m_Text.ToolTipText;}
			set {m_Text.ToolTipText = value;}
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int TextID
        {
            // Write-only; a nonzero id makes OnMouseEnter take the tooltip from the localization
            // object.
            set {m_Text.LocalizationID = value;}
        }

        /// <summary>
        /// Hidden from designer serialization, so the area has to be assigned in code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TzAccessArea AccessArea
        {
            get {return m_accessArea;}
            set {m_accessArea = value;}
        }

        #endregion

        #region Constructor

        public TzTabPage()
		{
			InitControl();
		}

        // Инициализация.
        private void InitControl()
        {
            InitializeComponent();

            // Transparent so the background painted by the owning tab control shows through.
            BackColor = Color.Transparent;
        
            // Объект подсказки.
            tooltip = new ToolTip();

            // Built from the page's Text at construction time, with id 0 until TextID is assigned.
            m_Text = new TzLocalizationString(0, Text, this);
            m_Text.LocalizeString += Text_LocalizeString;
            m_Text.UpdateBoundsRequired += Text_UpdateBoundsRequired;
        }

        // Освобождение занятых ресурсов.
        private void DoneControl()
        {
            // Выгружаем подсказку.
            if (tooltip != null)
            {
                tooltip.Dispose();
				tooltip = null;
            }

            if (m_Text != null)
            {
            	m_Text.LocalizeString -= Text_LocalizeString;
				m_Text.UpdateBoundsRequired -= Text_UpdateBoundsRequired;
				m_Text.Dispose();
				m_Text = null;
            }
        }

        #endregion

        #region Public routines

        // Установка подсказки.
        public void SetTooltip(string text)
        {
            tooltip.SetToolTip(this, text);
        }

        // Удаление подсказки.
        public void DelTooltip()
        {
            tooltip.RemoveAll();
        }

        #endregion

        #region Overriden routines

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);

            // With id 0 the base TabPage.ToolTipText is shown; otherwise the localized tooltip is
            // used.
            SetTooltip(m_Text.LocalizationID == 0 ? ToolTipText : m_Text.ToolTipText);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            
            DelTooltip();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
			{
				DoneControl();
            }

            base.Dispose(disposing);
        }

        #endregion

        private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            if (InvokeRequired)
            {
                // Text may only be set on the UI thread, so a localization raised elsewhere is
                // marshalled through Invoke.
                Invoke((MethodInvoker)(() =>
                                           {
                                               Text = args.Text;
                                           }));
                return;
            }
            
            Text = args.Text;
        }

        private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
        {
			// Reports the page bounds in screen coordinates: the client origin converted to
			// screen, plus the page size.
			args.Bounds = new Rectangle(PointToScreen(Point.Empty), Size);
        }
        
        #region ITzAccessItem Members
        
        public Enum[] ItemEnums
        {
        	get
        	{
        		// A new one-element array is returned on every call.
        		return new Enum[] { m_accessArea };
        	}
        }

        public bool Accessed
        {
            get
            {
                // When the area is NONE, the manager is not consulted.
                return (m_accessArea == TzAccessArea.NONE || TzAccessManager.Accessed(this));
            }
        }

        #endregion

        #region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
