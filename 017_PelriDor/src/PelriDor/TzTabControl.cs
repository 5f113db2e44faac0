/*
 * Owner-drawn tab strip that takes tabs out of view while the access manager denies them and
 * brings them back when access changes. Each page added through OnControlAdded gets an insertion
 * rank in PageComparer. A TzTabPage whose Accessed is false is moved into m_notAccessedPages
 * instead of staying in TabPages. On AccessUpdated, RefreshPages moves pages between TabPages and
 * that list and, if any page moved, rebuilds TabPages in rank order. All drawing happens in
 * OnPaintBackground using the current schema's gradient colours, and Ctrl+Tab and
 * Ctrl+PageUp/PageDown cycle the tabs with wraparound.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using IxtaVik;

namespace PelriDor
{
	public class TzTabControl : System.Windows.Forms.TabControl
	{
        /// <summary>
        /// Delegate for handlers that receive this control's nested EventArgs; inside this class
        /// the name hides System.EventHandler.
        /// </summary>
        public delegate void EventHandler(object sender, TzTabControl.EventArgs args);
		
		/// <summary>
		/// Nested args type that shadows System.EventArgs within TzTabControl; Cancel starts false
		/// and selectedIndex starts at -1.
		/// </summary>
		public class EventArgs : System.EventArgs
		{
            public bool      Cancel        = false;
			public int       selectedIndex = -1;
            public EventArgs()
            {
            }
		}

		#region Members

        // Required designer variable.
        private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ToolTip tooltip = null;
        /// <summary>
        /// Holds the singleton reference so DoneControl can unsubscribe from the same instance it
        /// subscribed to.
        /// </summary>
        private TzAccessManager accessManager = null;
		/// <summary>
		/// TzTabPage objects currently taken out of TabPages because Accessed was false;
		/// RefreshPages re-inserts them once they become accessible.
		/// </summary>
		private List<TzTabPage> m_notAccessedPages = new List<TzTabPage>();
        /// <summary>
        /// Records the order in which pages were first added, so a rebuild can restore the design
        /// order.
        /// </summary>
        private PageComparer comparer = new PageComparer();
        /// <summary>
        /// Locked around the rebuild in RefreshPages; OnControlAdded ranks pages only while it is
        /// unlocked, so re-added pages keep their original rank.
        /// </summary>
        private TzEventLocker locker = new TzEventLocker(true);
		private TzEventLocker lockSelectChanged = new TzEventLocker(true);
        
        #endregion

        #region Constructor

        public TzTabControl()
		{
			InitializeComponent();

            InitControl();
		}

        // Инициализация.
        private void InitControl()
        {
            // Объект подсказки.
            tooltip = new ToolTip();

            // Стили отрисовки.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Высота и ширина вкладки.
            ItemSize = new Size(20, 20);

            // Менеджер прав доступа.
            accessManager = TzAccessManager.Instance;
            // With no manager, no handler is attached, and hidden pages are re-examined only
            // through AccessUpdated.
            if (accessManager != null)
            {
                accessManager.AccessUpdated += Instance_AccessUpdated;
            }
        }

        // Освобождение занятых ресурсов.
        private void DoneControl()
        {
            if (accessManager != null)
            {
                // Unsubscribing drops the singleton's reference to this control, so a disposed
                // control is no longer called on later access updates.
                accessManager.AccessUpdated -= Instance_AccessUpdated;

                accessManager = null;
            }
        
            if (components != null)
            {
                components.Dispose();
            }
        }

        #endregion

        #region Support routines

        // Определение вкладки по координатам.
        private TabPage FindPage(Point point)
        {
            // Returns the first page whose header rectangle contains the point, or null if no
            // header does.
            foreach (TabPage page in TabPages)
            {
                if (GetTabRect(page).Contains(point))
                    return page;
            }

            return null;
        }

        // Положение вкладки на форме.
        private Rectangle GetTabRect(TabPage page)
        {
            int index = TabPages.IndexOf(page);
            return GetTabRect(index);
        }

        // Отрисовка вкладки.
        private void DrawTabPage(Graphics g, TabPage page, StringFormat strFormat, bool selected)
        {
            // Положение вкладки на форме.
            Rectangle _bound = GetTabRect(TabPages.IndexOf(page));

            // Отрисовка вкладки.
            Rectangle _page;
		    LinearGradientBrush _brush = null;

			if (selected)
			{
		        // The selected tab is raised 1 px and made 3 px taller so it covers the page
		        // body's top border; e.g. bound (0,2,20,20) becomes (0,1,20,23).
		        _page = new Rectangle(new Point(_bound.Left, _bound.Top - 1), new Size(_bound.Width, _bound.Height + 3));
                _brush = new LinearGradientBrush(_page, SchemaManager.Current.NavigationButtonSelectedColorOne, SchemaManager.Current.NavigationButtonSelectedColorTwo, LinearGradientMode.Vertical);
			    g.FillRectangle(_brush, _page);
                // Open outline with no bottom edge, so the selected header looks joined to the
                // page body below it.
                g.DrawLines(Pens.DarkGray, new Point[] { new Point(_page.Left, _page.Bottom), new Point(_page.Left, _page.Top), new Point(_page.Right, _page.Top), new Point(_page.Right, _page.Bottom) });
                
                // Отрисовка рамки focus.
                if (Focused)
                {
                	// Focus rectangle is inset 1 px inside the raised tab.
                	Rectangle _focus = new Rectangle(_page.Left + 1, _page.Top + 1, _page.Width - 1, _page.Height - 2);
		            ControlPaint.DrawFocusRectangle(g, _focus);
                }
			}
			else
			{
			    // Изменение разрушает отрисовку пунктира focus.
			    _page = new Rectangle(new Point(_bound.Left + 1, _bound.Top + 1), new Size(_bound.Width - 2, _bound.Height));

                // Picks the "Got" gradient when Control.MousePosition lies inside the tab
                // rectangle and the "Lost" gradient otherwise.
                if (_page.Contains(Control.MousePosition))
                	_brush = new LinearGradientBrush(_page, SchemaManager.Current.NavigationButtonGotColorOne, SchemaManager.Current.NavigationButtonGotColorTwo, LinearGradientMode.Vertical);
                else
                    _brush = new LinearGradientBrush(_page, SchemaManager.Current.NavigationButtonLostColorOne, SchemaManager.Current.NavigationButtonLostColorTwo, LinearGradientMode.Vertical);
                
                g.FillRectangle(_brush, _page);
                    // Closed five-point outline, unlike the selected tab, because unselected tabs
                    // sit above the page border line.
                    g.DrawLines(Pens.DarkGray, new Point[] { new Point(_page.Left, _page.Bottom), new Point(_page.Left, _page.Top), new Point(_page.Right, _page.Top), new Point(_page.Right, _page.Bottom), new Point(_page.Left, _page.Bottom) });
            }
                
            // Подпись вкладки.
            g.DrawString(page.Text, Font, SystemBrushes.ControlText, _page, strFormat);
             
            // Clear the resources used.
            if (_brush != null)
            {
                // One brush is created per tab per paint, so it is released here right after use.
                _brush.Dispose();
            }
        }

        #endregion

        #region Work routines

        private void RefreshPages()
        {
            // AccessUpdated may be raised off the UI thread, and TabPages may only be changed on
            // it; Invoke runs the same method there and waits for it to finish.
            if (InvokeRequired)
            {
                Invoke(new NullEventHandler(RefreshPages));
                return;
            }
            
            List<TabPage> pages = new List<TabPage>();

            bool sort = false;
            // The index advances only when nothing is removed, because RemoveAt shifts later items
            // down into position i.
            for (int i = 0; i < m_notAccessedPages.Count;)
            {
            	TzTabPage page = m_notAccessedPages[i];
                if (page.Accessed)
                {
                	sort = true;
                	
                    pages.Add(page);
                    m_notAccessedPages.RemoveAt(i);
                }
                else
                    i++;
            }

            // Second pass: visible TzTabPage objects that are still accessible are kept and the
            // others are hidden. Pages of any other type are always kept.
            foreach (TabPage page in TabPages)
            {
                TzTabPage tzPage = page as TzTabPage;
                if (tzPage != null)
                {
                    if (tzPage.Accessed)
                    {
                        pages.Add(tzPage);
                    }
                    else
                    {
                    	sort = true;
                    	
                        m_notAccessedPages.Add(tzPage);
                    }
                }
                else
                    pages.Add(page);
            }

            // sort is set only when some page changed side, so TabPages is left untouched when
            // access did not change visibility.
            if (sort)
            {
                // Sorting by rank restores the insertion order; e.g. A(0), B(1), C(2) with B newly
                // accessible gives [B,A,C], which sorts back to [A,B,C]. Pages with no rank
                // compare as -1 and come first.
                pages.Sort(comparer);
                
                TabPages.Clear();
                        
                // AddRange raises OnControlAdded for each page; holding the lock stops those calls
                // from assigning new ranks.
                locker.Lock();
			    TabPages.AddRange(pages.ToArray());
                locker.Unlock();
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

        // Выбор вкладки.
        public void SelectTab(bool forward)
        {
            // Wraps around in both directions; e.g. with 3 tabs, forward from index 2 goes to 0
            // and backward from 0 goes to 2. With no selection j is -1, so forward picks 0 and
            // backward picks the last tab.
            int i = TabPages.Count;

            if (i > 0)
            {
                int j = TabPages.IndexOf(SelectedTab);

                if (forward)
                {
                    if (j < i - 1)
                        j++;
                    else
                        j = 0;
                }
                else
                {
                    if (j > 0)
                        j--;
                    else
                        j = i-1;
                }
                SelectedTab = TabPages[j];
			    // Moves keyboard focus to the first tab-stop control inside the newly selected
			    // page.
			    SelectNextControl(SelectedTab, true, true, true, true);
            }
        }

        #endregion

        #region Overriden routines

        /// <summary>
        /// The whole control, background and tabs alike, is painted here; the UserPaint and
        /// double-buffer styles set in InitControl route painting through this method.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            
            // Фоновый рисунок.
		    SolidBrush brush = new SolidBrush(SchemaManager.Current.BackgroundColor);
            g.FillRectangle(brush, 0, 0, Width, Height);

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
		    strFormat.LineAlignment = StringAlignment.Center;

            int iHeight = ItemSize.Height;

            // Рамка для отрисовки.
            int x = 1;
            // y is the top border of the page body, 3 px below the tab row; with the default
            // ItemSize height of 20 it is 23.
            int y = iHeight + 3;

            // Собственные вкладки.
            foreach (TabPage page in TabPages)
            {
                bool selected = (page == SelectedTab);

                Rectangle tabRect = GetTabRect(TabPages.IndexOf(page));

                DrawTabPage(g, page, strFormat, selected);

                // x ends just right of the last header; e.g. three 50 px tabs give 1 + 150 + 1 =
                // 152.
                x += tabRect.Width;
            }
            x += 1;

            // The border starts at x, so the part under the headers is left open and the tabs' own
            // outlines close it.
            g.DrawLines(Pens.DarkGray, new Point[]
                                           {
                                               new Point(x, y),
                                               new Point(Width - 2, y),
                                               new Point(Width - 2, Height - 1),
                                               new Point(1, Height - 1),
                                               new Point(1, y)
                                           });

            // Clear the resources used.
            strFormat.Dispose();
		    brush.Dispose();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            TabPage page = e.Control as TabPage;
            // Every add made while unlocked takes the next counter value, so re-adding a known
            // page moves it to the end of the order.
            if (page != null && locker.Unlocked)
            {
                comparer.AddPage(page);
            }
            
            TzTabPage tzPage = e.Control as TzTabPage;
            // An inaccessible page is taken out at once, and base.OnControlAdded is skipped for
            // it, so ControlAdded is not raised for that page.
            if (tzPage != null && !tzPage.Accessed)
            {
                m_notAccessedPages.Add(tzPage);
                TabPages.Remove(tzPage);
            }
            else
	            base.OnControlAdded(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
			{
				DoneControl();
            }

            base.Dispose(disposing);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+Tab / Ctrl+Shift+Tab
            if ((keyData == (Keys.Tab | Keys.Control)) || (keyData == (Keys.Tab | Keys.Control | Keys.Shift)))
            {
                // Ctrl+Tab goes forward and Ctrl+Shift+Tab goes back; returning true consumes the
                // key so the base tab handling does not also run.
                SelectTab(keyData == (Keys.Tab | Keys.Control));
                return true;
            }

            // Ctrl+PageUp / Ctrl+PageDown
            if ((keyData == (Keys.PageUp | Keys.Control)) || (keyData == (Keys.PageDown | Keys.Control)))
            {
                // Ctrl+PageDown goes forward and Ctrl+PageUp goes back.
                SelectTab(keyData == (Keys.PageDown | Keys.Control));
                return true;
            }
            
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        private void Instance_AccessUpdated()
        {
            RefreshPages();
        }

        #region Component Designer generated code

        /// <summary>
        /// Orders pages by a rank taken from a running counter at each AddPage call; pages never
        /// added compare as -1.
        /// </summary>
        private class PageComparer : IComparer<TabPage>
        {
            private Dictionary<TabPage, int> m_pages = new Dictionary<TabPage, int>();
            private int m_order;

            public void AddPage(TabPage page)
            {
                if (m_pages.ContainsKey(page))
                {
                    // An existing page is given a fresh, higher rank rather than keeping its old
                    // one.
                    m_pages[page] = m_order++;
                }
                else
                {
                    m_pages.Add(page, m_order++);
                }
            }

            public int Compare(TabPage x, TabPage y)
            {
                int i;
                
                int xOrder = -1;
                if (m_pages.ContainsKey(x))
                {
                    xOrder = m_pages[x];
                }

                int yOrder = -1;
                if (m_pages.ContainsKey(y))
                {
                    yOrder = m_pages[y];
                }
                
                i = xOrder.CompareTo(yOrder);

                return i;
            }
        }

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
