/*
 * Tree node with a localized caption and access data that TzAccessManager checks. The constructors
 * run an Init overload that stores the license and access enums and creates a TzLocalizationString
 * whose LocalizeString event writes Text. The parameterless Init also replaces Nodes with a
 * TzTreeNodeCollection wrapping the base collection and uses NONE for both enums. Dispose unhooks
 * and releases the localization object.
 */
using System;
using System.Windows.Forms;

using IxtaVik;

namespace PelriDor
{
	/// <summary>
	/// ObbenixTrader ObbenixTreeNode
	/// </summary>
	public class TzTreeNode : TreeNode, IDisposable, ITzAccessItem
	{
		#region Members
		
        // Локализация.
        private TzLocalizationString m_Text = null;

        // Список элементов, к которым будет прилинкован узел.
        private Enum[] m_enums = null;
        
        // Подузлы
        private TzTreeNodeCollection    m_Nodes = null;

        #endregion
        
        #region Properties

        // ID локализуемого текста.
        public int TextID
		{
			get 
			{ 
				return m_Text.LocalizationID; 
			}
			set 
			{ 
                m_Text.LocalizationID = value;
            }
		}

        // Дочерние элементы.
        public new TzTreeNodeCollection Nodes
        {
			get { return m_Nodes; }
        }
        
        #endregion
        
        #region Constructor

		public TzTreeNode()
		{
			Init();
		}

		public TzTreeNode(string text) : this()
		{
			// Init runs before Text is assigned, so m_Text receives the node's text as it was at
			// that moment.
			Text = text;
        }

		public TzTreeNode(string text, Enum licenseType, Enum accessType)
		{
			Init(licenseType, accessType);
			Text = text;
        }

        public TzTreeNode(string text, int imageIndex, int selectedImageIndex)
        {
			Init();
            Text = text;
            ImageIndex = imageIndex;
            SelectedImageIndex = selectedImageIndex;
        }
        
        // Инициализация.
        private void Init()
        {
	        // Wraps the base collection so Nodes returns the typed collection.
	        m_Nodes = new TzTreeNodeCollection(base.Nodes);
	        // The default is no license type and no access area.
	        Init(TzLicenseItemType.NONE, TzAccessArea.NONE);
        }
        
        private void Init(Enum licenseType, Enum accessType)
        {
        	// License comes first and access second; ItemEnums hands out this same array.
        	m_enums = new Enum[] {licenseType, accessType };

            // Аббревиатура.
            m_Text = new TzLocalizationString(Text);
            m_Text.LocalizeString += Text_LocalizeString;
            m_Text.UpdateBoundsRequired += Text_UpdateBoundsRequired;
        }

        // Освобождение занятых ресурсов.
        private void Done()
        {
            if (m_Text != null)
            {
				m_Text.LocalizeString -= Text_LocalizeString;
				m_Text.UpdateBoundsRequired -= Text_UpdateBoundsRequired;
            	m_Text.Dispose();
            	m_Text = null;
            }
        }

        #endregion

        #region Event handling routines

        private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            // Writes Text directly on whichever thread raises the event.
            Text = args.Text;
        }

        /// <summary>
        /// Leaves the bounds in the args as the raiser set them.
        /// </summary>
        private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
        {
        }

	    public new void Dispose()
	    {
		    // Hides rather than overrides; calls made through a TreeNode reference do not reach
		    // it.
		    GC.SuppressFinalize(this);
		    Dispose(true);
	    }

	    private void Dispose(bool disposing)
	    {
		    // Only the disposing path releases anything; Dispose(false) does nothing.
		    if (disposing)
		    {
			    Done();
		    }
	    }

        #endregion

		#region ITzAccessItem Members
        
        public Enum[] ItemEnums
        {
        	get
        	{
        		return m_enums;
        	}
        }

        public bool Accessed
        {
        	get
        	{
        		// Always asks the manager, even when both enums are NONE.
        		return TzAccessManager.Accessed(this);
        	}
        }
        
        #endregion
    }
}
