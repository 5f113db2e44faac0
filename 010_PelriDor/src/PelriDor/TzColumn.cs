/*
 * Holds one grid column's settings (name, caption, width, visibility, alignment, sort order, edit
 * permissions and current filter) and reports changes to the owning TzGrid through its Grid_*
 * callbacks once Grid is set. The caption is also fed by a TzLocalizationString, whose events
 * rewrite Caption and ask the grid to recompute bounds. The editor is built lazily as a TzGridEdit
 * unless a custom IControlsInfo control is assigned. Dispose detaches the grid, disposes the
 * editor, and unhooks and disposes the localization string.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Drawing;
using System.Drawing.Design;
using IxtaVik;


namespace PelriDor
{
	[TzCustomConfigClass()]
	public class TzColumn : IDisposable
	{

		#region Construction/Destruction

		public TzColumn() { Init(); }

		/// <summary>
		/// Name is written straight to the field, so no rename notification runs. Caption goes
		/// through the property, but with no grid yet nothing is reported. Init runs last so the
		/// localization string starts from the given caption.
		/// </summary>
		public TzColumn(string Name, string Caption)
		{
			this.name     = Name;
			this.Caption = Caption;
			Init();
		}

		private void Init()
		{
			// The parameterless constructor reaches this point with Caption still empty, so the
			// localization string starts from empty text.
			this.t_Caption = new TzLocalizationString(this.Caption);
			this.t_Caption.LocalizeString += new TzLocalizeStringEventHandler(t_Caption_LocalizeString);
			this.t_Caption.UpdateBoundsRequired += new TzLocalizeStringEventHandler(t_Caption_UpdateBoundsRequired);
		}
		
		/// <summary>
		/// Each step checks for null and clears its field, so a second Dispose finds nothing left
		/// to release.
		/// </summary>
		private void Done()
		{
			this.grid = null;
			if(this.editControl != null)
			{
				this.editControl.Dispose();
				this.editControl = null;
			}
			if(this.t_Caption != null)
			{
				// The handlers are unhooked before disposal so the localization string can no
				// longer call back into this column.
				this.t_Caption.LocalizeString -= new TzLocalizeStringEventHandler(t_Caption_LocalizeString);
				t_Caption.UpdateBoundsRequired -= new TzLocalizeStringEventHandler(t_Caption_UpdateBoundsRequired);
				this.t_Caption.Dispose();
				this.t_Caption = null;
			}
		}

		#endregion

		#region Public members

		/// <summary>
		/// Only a positive defWidth is applied; with 0 or less the current width is kept. Width
		/// itself ignores negatives, and an unchanged value raises no grid notification.
		/// </summary>
		public void RestoreWidth()
		{
			if(this.defWidth > 0)
			{
				Width = defWidth;
			}
		}

		/// <summary>
		/// The copy gets no grid, editor, filter, sort order, back color, order number or tag, and
		/// with no grid its setters report nothing. Name and Caption in the initializer equal the
		/// constructor values, so those two assignments change nothing.
		/// </summary>
		public TzColumn Clone()
		{
			return new TzColumn(this.Name, this.Caption)
			{
				AllowEdit = this.AllowEdit,
				AllowResize = this.AllowResize,
				AllowSort = this.AllowSort,
				Caption = this.Caption,
				Name = this.Name,
				TextAlign = this.TextAlign,
				Visible = this.Visible,
				Width = this.Width,
			};
		}

		#endregion

		#region OnChanged

		protected void OnNameChanged()
		{
			if(Grid != null)
				Grid.Grid_ColumnNameChanged(this);
		}
		
		/// <summary>
		/// A caption change is reported through the same grid callback as a rename.
		/// </summary>
		protected void OnCaptionChanged()
        {
			if (Grid != null)
				Grid.Grid_ColumnNameChanged(this);
        }

		protected void OnWidthChanged()
		{
			if(Grid != null)
				Grid.Grid_ColumnWidthChanged(this);
		}

		protected void OnVisibleChanged()
		{
			if(Grid != null)
				Grid.Grid_ColumnVisibleChanged(this);
		}

        #endregion

        #region Fields

		private TzLocalizationString t_Caption;

		private bool defaultEditControl = true;
	
		private int orderNumber = -1;
		private bool allowFiltering = true;
	
		private bool canResize = true;
		private bool allowSort = true;
		private bool canEdit = true;
	
		private string name = string.Empty;
        private string caption = string.Empty;
	
		private bool visible = true;
		private int width = 50;

		private Color backColor = Color.Empty;
    
		private TzGrid grid;
		private object tag;

		// filtration data
		private bool m_isInvert;    // invert filter activity
		private bool m_isEmpty;     // only blank cells
		private object filter;	   // the filter value
		private object minValue;
		private object maxValue; 
	
		private Control editControl;
		private TzGridEdit _edit;

		private bool m_isEqual = true;

		private SortOrder sortType = SortOrder.None;
		private HorizontalAlignment textAlign = HorizontalAlignment.Left;
        private bool m_searchEntryEnabled = true;

		internal int defWidth;
		internal bool defVisible;

		private bool m_exportAsDate = false;
		#endregion

		#region Properties

		/// <summary>
		/// Shows whether editing control is default editing control (TzGridEdit or TzGridComboBox)
		/// </summary>
		[Browsable(false)]
		public bool DefaultEditControl
		{
			get {return defaultEditControl;}
		}

		#region Filter

		/// <summary>
		/// Filter value
		/// </summary>
		[Browsable(false)]
		public object Filter
		{
			get {return filter;}
		}

		[Browsable(false)]
		public object MinValue
		{
			get {return minValue;}
		}

		[Browsable(false)]
		public object MaxValue
		{
			get {return maxValue;}
		}

		/// <summary>
		/// Filter cells that are equal to Filter value
		/// </summary>
		[Browsable(false)]
		public bool IsEqual
		{
			get {return m_isEqual;}
		}

		[Browsable(false)]
		public bool IsInvert
		{
			get {return m_isInvert;}
		}

		[Browsable(false)]
		public bool IsEmpty
		{
			get {return m_isEmpty;}
		}

		[Browsable(false)]
		public bool Filtered
		{
			// The filter counts as active when a single value, either range bound or the
			// blank-cells flag is set. IsEqual and IsInvert alone never make it active.
			get 
			{
				if(filter == null && minValue == null && maxValue == null && !m_isEmpty)
					return false;
				
				return true;
			}
		}
		#endregion

		#region Edit data
        
		[Browsable(false)]
		public Control EditControl
		{
			// On first read a TzGridEdit is built for the current grid, with the column's
			// alignment and a name taken from the column name at that moment. Later renames do not
			// update that name.
			get
			{
				if(this.editControl == null)
				{
					this._edit = new TzGridEdit(Grid);
					this._edit.TextAlign = this.TextAlign;
					this._edit.TabStop = false;
					this._edit.Name = this.Name + "_edit";
					this.editControl = this._edit;
				}
				return this.editControl;
			}
			set
			{
				// Assigning null or the current control does nothing. Any other value must
				// implement IControlsInfo, or an Exception is thrown before the old editor is
				// touched.
				if(value != null && value != this.editControl)
				{
					if(!(value is IControlsInfo))
					{
						throw new Exception("Edit control must implements interface IControlsInfo !");
					}
					// The previous editor, including a built-in one, is disposed here, so it must
					// not be reused elsewhere.
					if(this.editControl != null)
					{
						this.editControl.Dispose();
						this.editControl = null;
					}
					// From now on DefaultEditControl reports false, and the getter returns the
					// assigned control instead of building a TzGridEdit.
					this.defaultEditControl = false;
					// The new control starts hidden and is added to the grid's controls only if
					// the grid does not already hold it.
					value.Visible = false;
					this.editControl = value;
					if(Grid != null && !Grid.Controls.Contains(this.editControl))
					{
						Grid.Controls.Add(this.editControl);
					}
				}
			}
		}

		[Browsable(false)]
		public IControlsInfo IEditInfo
		{
			// This goes through EditControl, so it can create the default TzGridEdit on first use.
			get { return this.EditControl as IControlsInfo;	}
		}
		
		#endregion

		#region SortType and Comparer

		[Browsable(false)]
		[TzConfigItem()]
		public SortOrder SortType
		{
			get {return sortType;}
			set
			{
				// With AllowSort false the new order is dropped silently; a real change calls
				// Grid_Sorted.
				if(sortType != value && AllowSort)
				{
					sortType = value;
					if(Grid != null)
						Grid.Grid_Sorted(this);
				}
			}
		}

		#endregion

		#region CaptionID

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CaptionID
		{
			// The ID is stored in the localization string, not in the column.
			get {return t_Caption.LocalizationID;}
			set {t_Caption.LocalizationID = value;}
		}

		#endregion
        
		#region OrderNumber

		[TzConfigItem()]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int OrderNumber
		{
			get
            {
                return orderNumber;
            }
            set
            {
                orderNumber = value;
            }
        }

        #endregion

        #region Description

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Description
        {
            // The text comes from the localization string's tooltip; the column keeps no copy.
            get { return t_Caption.ToolTipText; }
        }

		/// <summary> 
		/// Gets and sets Grid property
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal TzGrid Grid
        {
            get { return grid; }
            set { grid = value; }
        }

        #endregion

        #region Other

		public object Tag
		{
			get {return tag;}
			set {tag = value;}
		}
        #endregion


        #region Behavior

		[Category("Behavior")]
        public bool AllowFiltering
        {
			get {return allowFiltering;}
            set
            {
                // Only a real change calls Grid_FilterAllowChanged.
                if(allowFiltering != value)
                {
                    allowFiltering = value;
					if(Grid != null)
						Grid.Grid_FilterAllowChanged(this);
                }
            }
        }

		[Category("Behavior")]
        public bool AllowResize
        {
            get { return canResize; }
            set { canResize = value; }
        }

		[Category("Behavior")]
		public bool AllowSort
		{
			get {return allowSort;}
			set {allowSort = value;}
		}

		[Category("Behavior")]
        public bool AllowEdit
        {
            get { return canEdit; }
            set 
			{ 
				if(value != canEdit)
				{
					canEdit = value;
                }
            }
        }

        #endregion

        #region Appearance

		[Category("Appearance")]
		public HorizontalAlignment TextAlign
		{
			get { return this.textAlign; }
			set
			{
				// The alignment is pushed to the built-in TzGridEdit only when one has been
				// created.
				this.textAlign = value;
				if (this._edit != null)
				{
					this._edit.TextAlign = value;
				}
			}
		}


		[Description("Get or set name of column. Must be unique")]
		[Category("Design")]
        public string Name
        {
            get { return this.name; }
            set
            {
                // A rename calls Grid_ColumnNameChanged. TzColumnCollection rebuilds its own name
                // lookup only during its add, remove, move and set operations.
                if(value != this.name)
                {
                    this.name = value;
					OnNameChanged();
                }
            }
        }

		[Category("Appearance")]
		public string Caption
		{
			get {return caption; }
			set
			{
				if(value != caption)
				{
					caption = value;
					OnCaptionChanged();
				}
			}
		}
        
		[TzConfigItem()]
		[Category("Appearance")]
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (value != visible)
                {
                    visible = value;
					OnVisibleChanged();
                }
            }
        }

		[TzConfigItem()]
		[Category("Appearance")]
        public int Width
        {
            get { return width; }
            set
            {
				// Negative widths are ignored without error, so 0 is the smallest width accepted.
				if(value != width && value >= 0)
				{
                    width = value;
                    OnWidthChanged();               
                }
            }
        }

		[Category("Appearance")]
		public Color BackColor
		{
			get {return backColor;}
			set
			{
				if(value != backColor)
				{
					backColor = value;
					OnWidthChanged();
				}
			}
		}

		public bool ExportAsDate
        {
			get { return m_exportAsDate; }
			set { m_exportAsDate = value; }
		}

        public bool SearchEntryEnabled
        {
            get { return m_searchEntryEnabled; }
            set { m_searchEntryEnabled = value; }
        }

		#endregion

		#region Filter

		/// <summary>
		/// Clears the value, both bounds and the blank flag, so Filtered turns false. IsEqual and
		/// IsInvert keep their last values.
		/// </summary>
		internal void DisableFilter()
		{
			this.filter = null;
			this.minValue = null;
			this.maxValue = null;
			this.m_isEmpty = false;
		}

		/// <summary>
		/// Range mode clears the single value, so the column never holds a value and a range at
		/// once.
		/// </summary>
		internal void SetFilter(object minValue, object maxValue, bool isEqual, bool isInvert, bool isEmpty)
		{
			this.minValue = minValue;
			this.maxValue = maxValue;
			this.filter = null;
			this.m_isEqual = isEqual;
			this.m_isInvert = isInvert;
            this.m_isEmpty = isEmpty;
		}

		/// <summary>
		/// Value mode clears both bounds.
		/// </summary>
		internal void SetFilter(object value, bool isEqual, bool isInvert, bool isEmpty)
		{
			this.filter = value;
			this.minValue = this.maxValue = null;
			this.m_isEqual = isEqual;
			this.m_isInvert = isInvert;
			this.m_isEmpty = isEmpty;
		}

		#endregion

		#region Private event handles

		private void t_Caption_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			// Ampersands are stripped from the localized text, so "&Name" becomes "Name". Setting
			// Caption then reports the change to the grid.
			this.Caption = args.Text.Replace("&", "");
		}

		private void t_Caption_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
		{
			// The grid recomputes bounds only when the column belongs to one.
			if (this.Grid != null)
			{
				this.Grid.Grid_UpdateBounds(this);
			}
		}
		#endregion

        #endregion

        #region Dispose

		private void Dispose(bool disposable)
		{
			if(disposable)
			{
				Done();
			}
		}

		/// <summary>
		/// Finalization is suppressed first, and then Done releases the grid link, the editor and
		/// the localization string.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(true);
		}

        #endregion
    }
}
