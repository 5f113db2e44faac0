/*
 * Provides a plain text box used as a grid cell editor for string values, exposing the
 * IControlsInfo members the grid calls for values, display text and filtering. ParseFilter turns
 * filter text into a single value, a lower or upper bound, or a from-to pair. It skips that split
 * when the lazily created filter control reports OnlySingle. The control also tracks the TzGrid it
 * sits in. A Shift+right-click then shows the grid's row menu, with this control's extra items
 * added at the top while the menu is open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;

using IxtaVik;
using IxtaVik.Enums;
using ObbenixCommonWindows;

namespace PelriDor {
	public class TzGridEdit : TextBox, IControlsInfo {
		/// <summary>
		/// Items placed at the top of the grid's context menu while it is shown from this control;
		/// subclasses fill the list.
		/// </summary>
		protected  List<ToolStripItem> _additionalMenuItems = new List<ToolStripItem>();

		private TzGrid grid = null;
		private ContextMenuStrip _defContextMenu;
		private TzFilterControl stringFilter;

		public TzGridEdit() {
			InitControl();
		}

		public TzGridEdit(TzGrid grid) {
			this.grid = grid;
			InitControl();
		}
		private void InitControl() {
			TextAlign = HorizontalAlignment.Left;
			BorderStyle = BorderStyle.Fixed3D;

			// Remembers the menu present at construction so that OnMouseDown can put it back after
			// the grid's menu was used.
			_defContextMenu = this.ContextMenuStrip;
		}

		private void DoneControl() {
			if (stringFilter != null) {
				stringFilter.Dispose();
				stringFilter = null;
			}
		}
		/// <summary>
		/// Override point for subclasses to supply a different filter control; FilterControl calls
		/// it only while no control is cached.
		/// </summary>
		protected virtual TzFilterControl OnCreateFilterControl()
		{
			return new TzSimpleStringFilter();
		}

        #region IControl Members

        public string ToolTipText {
            get { return string.Empty; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsBindingGrid {
            get { return false; }
            set { }
        }
        public bool EmulateMouseClick { get { return false; } }

        public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue,
                                ref bool isEqual, ref bool isInvert, ref bool isEmpty) {
            // Empty text fails here, while the date and number editors treat blank text as
            // success.
            if (text == string.Empty)
                return false;
            // Reading FilterControl creates the filter control if it does not exist yet.
            bool isOnlySingle = this.FilterControl.OnlySingle;

            if (text[0] == '!') {
                isInvert = true;
                text = text.Remove(0, 1).Trim();
            } else
                isInvert = false;

            if (text.Length == 0) {
                isEmpty = true;
                return true;
            }
            if (text[0] == '=') {
                isEqual = true;
                text = text.Remove(0, 1).Trim();
            } else
                isEqual = false;

            if (text.Length == 0) {
                isEmpty = true;
                return true;
            }

            // An exact pair of double quotes means empty: isEmpty is set and the text is cleared,
            // so value ends up as an empty string.
            if (text == "\"\"") {
                isEmpty = true;
                text = text.Remove(0, 2).Trim();
            } else
                isEmpty = false;

            // With OnlySingle, the remaining text, including any leading '>' or '<', is taken
            // whole as the value.
            if (isOnlySingle || text.Length == 0)
                value = text;
            else if (text[0] == '>') {
                text = text.Substring(1).Trim();
                if (text.Length > 0 && text[0] == '=') {
                    isEqual = true;
                    // The text after '=' is not trimmed again, so '> = abc' gives minValue ' abc'
                    // while '>=abc' gives 'abc'.
                    text = text.Remove(0, 1);
                }
                minValue = text;
            } else if (text[0] == '<') {
                text = text.Substring(1).Trim();
                if (text.Length > 0 && text[0] == '=') {
                    isEqual = true;
                    text = text.Remove(0, 1);
                }
                maxValue = text;
            } else {
                int pos = text.IndexOf(TzTypesSettings.SeparatorFilterFromTo);
                // The separator must have text on both sides; otherwise the whole text becomes the
                // value.
                if (pos > 0 && pos < text.Length - 1) {
                    minValue = text.Substring(0, pos).Trim();
                    maxValue = text.Substring(pos + 1).Trim();
                    isEqual = true;
                } else
                    value = text;
            }

            return true;
        }
        public TzFilterControl FilterControl {
            get {
                if (stringFilter == null)
                    stringFilter = OnCreateFilterControl();

                return stringFilter;
            }
        }

        #endregion

        #region ControlsInfo Members
        public event EventHandler ValueChanged;

        public bool GenerateValueChangedOnLeaving {
            get { return true; }
        }

        private string defaultValue = string.Empty;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DefaultValue {
            get { return this.defaultValue; }
            set {
                if (value != null && value.GetType() == typeof(string)) {
                    this.defaultValue = (string)value;
                }
            }
        }

        public bool IsDefaultDrawing {
            get { return true; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object Value {
            get { return this.Text; }
            set {
                string str = IsCorrectValue(value).ToString();
                this.Text = str;
            }
        }

        public object IsCorrectValue(object value) {
            if (value == null) {
                return string.Empty;
            } else {
                return value.ToString();
            }
        }

        public string TextValue(object value) {
            if (value == null) {
                return string.Empty;
            } else {
                // Line breaks become spaces so that multi-line text displays on one line.
                return value.ToString().Replace(Environment.NewLine, " ");
            }
        }

        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, System.Drawing.Font font,
                   Color foreColor, Color backColor, bool editable) {
        }
        public void Filtering(TzGrid grid, TzColumn column) { }

        public void ImportFromTable(DataTable dt) { }

        #endregion

		protected override void OnParentChanged(EventArgs e) {
			base.OnParentChanged(e);
			// Only the direct parent is checked; a grid further up the chain is not found.
			if (Parent is TzGrid) {
				grid = Parent as TzGrid;
			} else {
				grid = null;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			// Only a single Shift+right-click with a known grid shows the grid's menu; every other
			// press restores the default menu and goes through normal handling.
			if (e.Button == MouseButtons.Right && e.Clicks == 1 && grid != null && ModifierKeys == Keys.Shift) {
				TzContextMenuStrip contextMenu = grid.GetContextMenu(grid.SelectedRow, true);
				if (contextMenu != null && contextMenu.Items.Count > 0) {
					this.AddRemoveAdditionalMenuItems(contextMenu);
					// The grid's menu stays assigned as ContextMenuStrip until the next mouse
					// press replaces it.
					this.ContextMenuStrip = contextMenu;
					this.ContextMenuStrip.Show(this, new Point(e.X, e.Y));
					return;
				}
			}
			this.ContextMenuStrip = _defContextMenu;
			base.OnMouseDown(e);
		}
		private void AddRemoveAdditionalMenuItems(TzContextMenuStrip contextMenu)
		{
			// Unsubscribes itself first so the items are inserted once per opening; inserting at
			// 0, 1, 2 keeps the list order at the top of the menu.
			void OnOpened(object a, EventArgs _)
			{
				contextMenu.Opened -= OnOpened;
				int seq = 0;
				foreach (ToolStripItem item in _additionalMenuItems)
					contextMenu.Items.Insert(seq++, item);
			}
			void OnClosed(object a, ToolStripDropDownClosedEventArgs _)
			{
				// Removes both handlers and the added items, leaving the grid's menu as it was
				// before.
				contextMenu.Opened -= OnOpened;
				contextMenu.Closed -= OnClosed;
				foreach (ToolStripItem item in _additionalMenuItems)
					contextMenu.Items.Remove(item);
			}
			contextMenu.Opened += OnOpened;
			contextMenu.Closed += OnClosed;
		}

		protected override void OnGotFocus(EventArgs e) {
			// Selects the whole text on focus so that typing replaces it.
			base.SelectAll();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// This avoids a problem with delete key default behavior in base TextBox
			if (keyData == Keys.Delete || (keyData >= Keys.A && keyData <= Keys.Z)) {
				// Returning false keeps these keys out of command-key processing so they reach
				// normal key handling. keyData carries modifier bits, so Ctrl+A or Shift+A fall
				// outside the A to Z range and still go to the base.
				return false;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void Dispose(bool disposing) {
			// The lazily created filter control is released only on explicit disposal.
			if (disposing)
				DoneControl();
			
			base.Dispose(disposing);
		}
    }
}
