/*
 * Provides a date picker cell editor for the grid that works in one of two modes: plain dates, or
 * joker expressions that a TzDateTimeJockerManager resolves against fiscal-year bounds. The
 * isJoker flag is set from outside through IsJoker. It decides how ParseFilter reads filter text
 * and which filter control FilterControl hands out. Value, DefaultValue and TextValue use the
 * manager in both modes. SetFiscalYearDates replaces the manager. Until it is called, the manager
 * is built with the construction time as both bounds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;

using IxtaVik;
using IxtaVik.Enums;
using ObbenixCommonWindows;

namespace PelriDor {
    public class TzGridDateJokerPicker : TzDateTimePicker,
           IControlsInfo {
        /// <summary>
        /// Both bounds start at the moment of construction and change only through
        /// SetFiscalYearDates.
        /// </summary>
        private DateTime fyBegin = DateTime.Now, fyEnd = DateTime.Now;
        private bool isJoker = false;
        /// <summary>
        /// Held as text so it can also be a joker expression; DefaultValue resolves it again on
        /// every read.
        /// </summary>
        private string defaultValue = DateTime.Today.ToShortDateString();
        TzDateTimeJockerManager jokerManager;
        public TzGridDateJokerPicker() {
            jokerManager = new TzDateTimeJockerManager(fyBegin, fyEnd);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsJoker {
            // Write-only. ParseFilter and FilterControl read the flag each time they run, so
            // changing it later switches both.
            set { this.isJoker = value; }
        }

        public void SetFiscalYearDates(DateTime fyBegin, DateTime fyEnd) {
            this.fyBegin = fyBegin;
            this.fyEnd = fyEnd;
            // The manager keeps the bounds it was built with, so a new one is needed for the
            // change to reach joker parsing.
            this.jokerManager = new TzDateTimeJockerManager(fyBegin, fyEnd);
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
            DateTime dt1, dt2, dt3;

            // In joker mode the whole text goes to the manager, and the '!', '=', '>' and '<'
            // prefixes handled below are not looked at.
            if (this.isJoker) {
                if (text.Length > 0) {
                    DateTime[] datRange = null;
                    // Three slots filled by the manager: slot 0 becomes value, slot 1 minValue and
                    // slot 2 maxValue.
                    string[] filterValues = new string[3];
                    bool ok = jokerManager.GetDateRange(text, ref filterValues, ref datRange, ref isEqual);
                    value = filterValues.GetValue(0);
                    minValue = filterValues.GetValue(1);
                    maxValue = filterValues.GetValue(2);
                    // When the manager yields both bounds, the range is made inclusive, the same
                    // as a from-to range in plain mode.
                    if (minValue != null && maxValue != null)
                        isEqual = true;
                    return ok;
                }
                // Unlike plain mode, empty text counts as a failure here.
                return false;
            }

            // Blank text counts as success and leaves every ref argument as the caller passed it.
            if (text.Trim().Length == 0)
                return true;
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

            // Spaces are stripped before the check, so a pair of double quotes with spaces between
            // them still selects the empty filter.
            isEmpty = text.Replace(" ", string.Empty) == "\"\"";
            if (isEmpty)
                return true;

            // A single date is tried first, so text that parses as a whole never reaches the bound
            // or range checks.
            if (DateTime.TryParse(text, out dt1)) {
                value = dt1;
                return true;
            }

            // For '>=' input the text after '>' begins with '=' and does not parse as a date, so
            // such input falls through to the '>=' branch further down.
            if (text[0] == '>' && DateTime.TryParse(text.Substring(1).Trim(), out dt2)) {
                minValue = dt2;
                return true;
            }
            if (text[0] == '<' && DateTime.TryParse(text.Substring(1).Trim(), out dt3)) {
                maxValue = dt3;
                return true;
            }
            if (text.Length > 1 && text[0] == '>' && text[1] == '=' && DateTime.TryParse(text.Substring(2).Trim(), out dt2)) {
                minValue = dt2;
                isEqual = true;
                return true;
            }
            if (text.Length > 1 && text[0] == '<' && text[1] == '=' && DateTime.TryParse(text.Substring(2).Trim(), out dt3)) {
                maxValue = dt3;
                isEqual = true;
                return true;
            }

            // From-to range: the separator must have text on both sides (pos > 0 and not the last
            // character), and both parts must parse; both bounds are then inclusive.
            int pos = text.IndexOf(TzTypesSettings.SeparatorFilterFromTo);
            if (pos > 0 && pos < text.Length - 1 &&
                DateTime.TryParse(text.Substring(0, pos).Trim(), out dt2) &&
                DateTime.TryParse(text.Substring(pos + 1).Trim(), out dt3)) {
                minValue = dt2;
                maxValue = dt3;
                isEqual = true;
                return true;
            }

            // Any text not recognised is reported to the user in a message box and returns false.
            MessageBox.Show(TzLocalization.CreateText(520037, "Can't interprete this string!"));
            return false;
        }

        private TzFilterControlDateTimeTemplate filterControlTemplate;
        private TzDateTimeFilter filterControl;
        public TzFilterControl FilterControl {
            get {
                // The mode is read on every access, and each mode caches its own control, so both
                // may exist at once; Dispose releases whichever were created.
                if (!isJoker) {
                    if (filterControl == null)
                        filterControl = new TzDateTimeFilter();

                    return filterControl;
                }
                if (filterControlTemplate == null) {
                    filterControlTemplate = new TzFilterControlDateTimeTemplate();
                    // The fiscal-year dates are passed only when the template is created; later
                    // calls to SetFiscalYearDates do not reach an existing template.
                    filterControlTemplate.SetFYDates(fyBegin, fyEnd);
                }
                return filterControlTemplate;
            }
        }

        public bool GenerateValueChangedOnLeaving {
            get { return true; }
        }
        #endregion

        #region ControlsInfo Members
        public event EventHandler ValueChanged { add { base.ValueChanged += value; } remove { base.ValueChanged -= value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object Value {
            // Reads TempDate from the base picker rather than base.Value.
            get { return base.TempDate; }
            set {
                // IsCorrectValue throws for null or non-string values, so only text is accepted
                // here.
                string text = (string)this.IsCorrectValue(value);
                DateTime date;
                // Joker text is tried before an ordinary date; if neither resolves, the current
                // value is left as it was.
                if (jokerManager.GetDate(text, out date) || DateTime.TryParse(text, out date))
                    base.Value = date;
            }
        }

        public bool IsDefaultDrawing { get { return true; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DefaultValue {
            get {
                DateTime date;
                // A default that is a joker expression comes back as the resolved date's short
                // string; any other text is returned unchanged.
                if (jokerManager.GetDate(defaultValue, out date))
                    return date.ToShortDateString();
                else
                    return defaultValue;
            }
            set {
                // Non-string values are ignored, and the previous default is kept.
                if (value != null && value.GetType() == typeof(string)) {
                    defaultValue = (string)value;
                }
            }
        }

        public object IsCorrectValue(object value) {
            if (value == null) {
                throw new Exception("Value of DateTimePicker can not be null !");
            }
            if (value.GetType() != typeof(string)) {
                throw new Exception("Value of DateTimePicker must be DateTime !");
            }

            return value;
        }

        public string TextValue(object value) {
            if (value == null) {
                throw new Exception("Value of DateTimePicker can not be null !");
            }
            if (value.GetType() == typeof(string)) {
                DateTime date;
                // Only the joker manager is consulted here, so even an ordinary date string it
                // cannot resolve gives an empty string.
                if (jokerManager.GetDate(value.ToString(), out date))
                    return date.ToShortDateString();
                else
                    return string.Empty;
            } else {
                throw new Exception("Value of DateTimePicker must be DateTime !");
            }
        }

        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font,
                   Color foreColor, Color backColor, bool editable) {
        }
        public void Filtering(TzGrid grid, TzColumn column) { }

        public void ImportFromTable(DataTable dt) { }

        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (filterControl != null) {
                    filterControl.Dispose();
                    filterControl = null;
                }
                if (filterControlTemplate != null) {
                    filterControlTemplate.Dispose();
                    filterControlTemplate = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
