/*
 * Provides a numeric text box used as a grid cell editor, where InputType decides how values are
 * parsed, rounded, formatted and filtered. Incoming values go through IsCorrectValue and
 * CheckValue, which convert them to decimal and round them for the current type. TextValue formats
 * that decimal for display and honours IsShowZero. ParseFilter reads filter text as decimals,
 * accepting a single value, one bound or a from-to range, and FilterControl hands out an integer
 * or a decimal filter control by type. Setting InputType also resets the default value. The grid
 * is found by searching every ancestor, and a Shift+right-click opens the grid's menu with extra
 * items.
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
using PelriDor;

namespace PelriDor {
	public class TzGridNumberEdit : TzTextBox, IControlsInfo {
		private TzGrid grid = null;
		private ContextMenuStrip _defContextMenu;
		private TzIntFilter intFilter;
		private TzDecimalFilter decimalFilter;
		private object defaultValue;
		/// <summary>
		/// Extra items shown at the top of the grid's menu while it is open from this control;
		/// subclasses fill the list.
		/// </summary>
		protected List<ToolStripItem> _additionalMenuItems = new List<ToolStripItem>();

		public TzGridNumberEdit() {
			InitControl();
		}

		private void InitControl() {
			// Goes through the InputType override, so defaultValue starts as 0.0M.
			InputType = TzInputType.Double;
			AllowPaste = true;
			BorderStyle = BorderStyle.Fixed3D;
			// Kept so that OnMouseDown can restore it after showing the grid's menu.
			_defContextMenu = this.ContextMenuStrip;
		}

		private void DoneControl() {
			if (intFilter != null) {
				intFilter.Dispose();
				intFilter = null;
			}
			if (decimalFilter != null) {
				decimalFilter.Dispose();
				decimalFilter = null;
			}
		}
		protected override void Dispose(bool disposing) {
			if (disposing)
				DoneControl();
			
			base.Dispose(disposing);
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
            decimal val = default(decimal), minVal = default(decimal), maxVal = default(decimal);

            // Blank text returns true and leaves every ref argument untouched.
            text = text.Trim();
            if (text.Length == 0) return true;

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
            // This runs after a leading '=' has been removed, so only the empty quotes remain to
            // compare.
            isEmpty = isEqual && text.Replace(" ", string.Empty) == "\"\"";
            if (isEmpty || text.Length == 0) {
                isEmpty = true;
                return true;
            }

            // A whole-text decimal is tried first, so anything that parses as one number never
            // reaches the bound or range checks.
            if (decimal.TryParse(text, out val)) {
                value = val;
                return true;
            }

            // For '>=5' the text after '>' is '=5', which does not parse, so such input falls
            // through to the '>=' branch.
            if (text[0] == '>' && decimal.TryParse(text.Substring(1).Trim(), out minVal)) {
                minValue = minVal;
                return true;
            }
            if (text[0] == '<' && decimal.TryParse(text.Substring(1).Trim(), out maxVal)) {
                maxValue = maxVal;
                return true;
            }
            if (text.Length > 1 && text[0] == '>' && text[1] == '=' && decimal.TryParse(text.Substring(2).Trim(), out minVal)) {
                minValue = minVal;
                isEqual = true;
                return true;
            }
            if (text.Length > 1 && text[0] == '<' && text[1] == '=' && decimal.TryParse(text.Substring(2).Trim(), out maxVal)) {
                maxValue = maxVal;
                isEqual = true;
                return true;
            }

            // Both sides of the separator must parse; with the separator first, the left part is
            // empty and fails. The bounds are then inclusive, e.g. 10, separator, 20 gives
            // minValue 10, maxValue 20 and isEqual true.
            int pos = text.IndexOf(TzTypesSettings.SeparatorFilterFromTo);
            if (pos != -1 && pos < text.Length - 1 &&
                decimal.TryParse(text.Substring(0, pos).Trim(), out minVal) &&
                decimal.TryParse(text.Substring(pos + 1).Trim(), out maxVal)) {
                minValue = minVal;
                maxValue = maxVal;
                isEqual = true;
                return true;
            }

            // Text that cannot be parsed is reported in a message box and returns false.
            MessageBox.Show(TzLocalization.CreateText(520037, "Can't interprete this string!"));
            return false;
        }
        public TzFilterControl FilterControl {
            get {
            // Chosen by the type at the time of access; each filter is cached, so both may exist
            // at once and Dispose releases both.
            if (this.InputType == TzInputType.Int) {
					if (intFilter == null)
						intFilter = new TzIntFilter();
					return intFilter;
				} else {
					if (decimalFilter == null)
						decimalFilter = new TzDecimalFilter();
					return decimalFilter;
				}
            }
        }
        #endregion

        #region ControlsInfo Members
        public event EventHandler ValueChanged;

        public bool GenerateValueChangedOnLeaving {
            get { return true; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DefaultValue {
            get { return this.defaultValue; }
            set {
                // Stored after conversion and rounding, so an unconvertible or null value throws
                // and the old default stays.
                this.defaultValue = this.IsCorrectValue(value);
            }
        }

        private bool m_IsShowZero = true;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsShowZero {
            get {
                return m_IsShowZero;
            }
            set {
                this.m_IsShowZero = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object Value {
            get {
                // Int returns IntValue and the decimal-style types return DecimalValue, both taken
                // from the base text box; any other type returns the raw Text.
                switch (InputType) {
                case TzInputType.Int:
                    return IntValue;
                case TzInputType.Decimal:
                case TzInputType.Currency:
                case TzInputType.Rate:
                case TzInputType.VatRate:
                case TzInputType.Double:
                case TzInputType.Salary:
                    return DecimalValue;
                default:
                    return Text;
                }
            }
            set {
                // The text is set as given, without the rounding that CheckValue applies.
                Text = value.ToString();
            }
        }

        public bool IsDefaultDrawing { get { return true; } }

        public override TzInputType InputType {
            get {
                return base.InputType;
            }
            set {
                base.InputType = value;
                // Resets the default for the new type. Bool and Int get a boxed int 0, and
                // Decimal, Double, Currency and Rate get 0.0M. All others, VatRate and Salary
                // among them, get an empty string. None of these go through CheckValue.
                switch (value) {
                case TzInputType.Bool:
                    this.defaultValue = 0;
                    break;
                case TzInputType.Int:
                    this.defaultValue = 0;
                    break;
                case TzInputType.Decimal:
                case TzInputType.Double:
                case TzInputType.Currency:
                case TzInputType.Rate:
                    this.defaultValue = 0.0M;
                    break;
                default:
                    this.defaultValue = string.Empty;
                    break;
                }
            }
        }

        public object IsCorrectValue(object value) {
            if (value == null) {
                throw new Exception("Value can not be null");
            }
            return this.CheckValue(value);
        }
        public string TextValue(object value) {
            if (value == null) {
                return string.Empty;
            }
            if (value is DBNull) {
                return TzLocalization.CreateText(520077, "hidden");
            }

            // CheckValue returns a decimal for every type, so this cast holds; a value it cannot
            // convert throws instead.
            decimal val = (decimal)this.IsCorrectValue(value);
            // Zero is always blanked for Salary, and for other types only when IsShowZero is
            // false.
            if (val == 0M) {
                if (InputType == TzInputType.Salary || !this.IsShowZero) {
                    return string.Empty;

                }
            }
            // The formatter is chosen by type; for Int the value was already rounded by
            // CheckValue, so '7.6' is shown as '8'.
            if (InputType == TzInputType.Currency ||
                InputType == TzInputType.Salary)
                return TzFormat.ConvertCurrencyToString(val);
            else if (InputType == TzInputType.Rate)
                return TzFormat.ConvertRateToString(val);
            else if (InputType == TzInputType.VatRate)
                return TzFormat.ConvertVatRateToString(val);
            else if (InputType == TzInputType.Int)
                return Convert.ToInt32(val).ToString();
            else
                return TzFormat.ConvertDecimalToString(val);
        }
        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, System.Drawing.Font font,
                   Color foreColor, Color backColor, bool editable) {
        }
        public void Filtering(TzGrid grid, TzColumn column) { }

        public void ImportFromTable(DataTable dt) { }

        #endregion

        private object CheckValue(object value) {
			string strValue = value.ToString();
			// An empty string counts as zero, so blank input becomes 0 instead of failing.
			if (strValue == "")
                strValue = "0";
            decimal decValue = 0;

            try {
                // Convert.ToDecimal on a string uses the current culture's number format.
                decValue = Convert.ToDecimal(strValue);
                if (InputType == TzInputType.Currency) {
                    // Math.Round defaults to banker's rounding, so a midpoint goes to the even
                    // digit: Currency 1.005 gives 1.00, and Int 2.5 gives 2 while 3.5 gives 4.
                    return Math.Round(decValue, 2);
				} else if (InputType == TzInputType.Rate) {
					return Math.Round(decValue, 6);
				} else if (InputType == TzInputType.VatRate) {				// vat rates, etc
					return Math.Round(decValue, 4);
				} else if (InputType == TzInputType.Int) {
					return Math.Round(decValue, 0);
                } else {
                    return decValue;
                }
            } catch {
                string type = value.GetType().ToString();
                throw new Exception("value can not be of Type:" + type);
            }
        }

		protected override void OnParentChanged(EventArgs e) {
			base.OnParentChanged(e);
			this.grid = null;
			Control parent = this.Parent;
			// Walks up the whole parent chain to the nearest TzGrid, so the editor can sit inside
			// intermediate containers.
			while(parent!=null)
			{
				if(parent is TzGrid) {
					grid = parent as TzGrid;
					break;
				}
				parent = parent.Parent;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			// Only a single Shift+right-click with a known grid shows the grid's row menu; every
			// other press restores the default menu and goes through normal handling.
			if (e.Button == MouseButtons.Right && e.Clicks == 1 && grid != null && ModifierKeys == Keys.Shift) {
				TzContextMenuStrip contextMenu = grid.GetContextMenu(grid.SelectedRow, true);
				if (contextMenu != null && contextMenu.Items.Count > 0) {
					this.AddRemoveAdditionalMenuItems(contextMenu);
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
			// Unsubscribes itself so the items are inserted once per opening, at the top of the
			// menu in list order.
			void OnOpened(object a, EventArgs _)
			{
				contextMenu.Opened -= OnOpened;
				int seq = 0;
				foreach (ToolStripItem item in _additionalMenuItems)
					contextMenu.Items.Insert(seq++, item);
			}
			void OnClosed(object a, ToolStripDropDownClosedEventArgs _)
			{
				// Clears both handlers and takes the added items back out of the grid's menu.
				contextMenu.Opened -= OnOpened;
				contextMenu.Closed -= OnClosed;
				foreach (ToolStripItem item in _additionalMenuItems)
					contextMenu.Items.Remove(item);
			}
			contextMenu.Opened += OnOpened;
			contextMenu.Closed += OnClosed;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// This avoids a problem with delete key default behavior in base TextBox
			if (keyData == Keys.Delete) {
				// Only Delete is kept out of command-key processing here; letter keys still go to
				// the base.
				return false;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
        protected override void OnGotFocus(EventArgs e) {
            // Selects the whole text before the base raises GotFocus, so typing replaces the
            // value.
            this.SelectAll();
            base.OnGotFocus(e);
		}
		private int number(string value) {
			int n=0;

			// Counts the characters for which char.IsDigit is true; '12.5' gives 3.
			foreach (char ch in value)
				if (char.IsDigit(ch))
					n++;
			return n;
		}
    }
}
