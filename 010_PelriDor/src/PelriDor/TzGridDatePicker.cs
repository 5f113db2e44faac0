/*
 * Provides a date picker as a grid cell editor; its values must be DateTime. ParseFilter first
 * strips the prefixes ! and =. Then, in joker mode, it hands the text to a manager built from the
 * static fiscal-year bounds; otherwise it parses a single date, a bound with >, <, >= or <=, or a
 * from-to range. FilterControl keeps a separate lazily created filter for each mode, and Dispose
 * releases both. TextValue formats a date with DateFormat when that is set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    public class TzGridDatePicker : TzDateTimePicker, IControlsInfo
    {
        /// <summary>
        /// Captured when the instance is created; the DefaultValue setter replaces it only with a
        /// DateTime.
        /// </summary>
        private DateTime defaultValue = DateTime.Today;
        /// <summary>
        /// Shared by all instances. The constructor passes their current values to the joker
        /// manager, so they must be set before any picker is created.
        /// </summary>
        public static DateTime DateFYBegin;
        public static DateTime DateFYEnd;
        private bool isJoker = false;
        private TzDateTimeJockerManager jokerManager;
        private TzFilterControlDateTimeTemplate filterControlTemplate = null;
        private TzDateTimeFilter filterControl = null;
        /// <summary>
        /// Either filter may exist, because switching IsJoker causes FilterControl to create the
        /// filter for the other mode, so both are checked.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (filterControl != null)
                {
                    filterControl.Dispose();
                    filterControl = null;
                }
                if (filterControlTemplate != null)
                {
                    filterControlTemplate.Dispose();
                    filterControlTemplate = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Constructor/Destructor

        public TzGridDatePicker()
        {
            // DateTime is a value type, so the manager receives the fiscal-year bounds as they are
            // at this moment.
            jokerManager = new TzDateTimeJockerManager(DateFYBegin, DateFYEnd);
        }

        #endregion

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsJoker { set { isJoker = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DateFormat { get; set; }

        public string ToolTipText
        {
            get { return string.Empty; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsBindingGrid { get { return false; } set { } }
        public bool EmulateMouseClick { get { return false; } }
        public bool ParseFilter(string text, ref object value, ref object minValue,ref object maxValue, ref bool isEqual, ref bool isInvert, ref bool isEmpty)
        {
            // The flags are reset only for non-empty text. For empty text the caller's isInvert,
            // isEqual and isEmpty stay as they were, and outside joker mode the method then
            // returns true.
            text = text.Trim();
            if (text != string.Empty)
            {
                if (text[0] == '!')
                {
                    isInvert = true;
                    text = text.Remove(0, 1).Trim();
                }
                else
                    isInvert = false;

                if (text.Length == 0)
                {
                    isEmpty = true; return true;
                }

                if (text[0] == '=')
                {
                    isEqual = true;
                    text = text.Remove(0, 1).Trim();
                }
                else
                    isEqual = false;

                if (text.Length == 0)
                {
                    isEmpty = true; return true;
                }

                // Empty quotes (after a leading "=" has been removed) flag an empty-value filter.
                if (text.Replace(" ", string.Empty) == "\"\"") { isEmpty = true; return true; } else isEmpty = false;
            }

            if (isJoker == true)
            {
                if (text.Length > 0)
                {
                    string[] jockerValue = new string[3];
                    DateTime[] jockerDates = null;
                    // The manager fills three slots: the exact value, the lower bound and the
                    // upper bound. It may also change isEqual, but when both bounds are set the
                    // range is forced to be inclusive.
                    bool result = jokerManager.GetDateRange(text, ref jockerValue, ref jockerDates, ref isEqual);
                    value = jockerValue.GetValue(0);
                    minValue = jockerValue.GetValue(1);
                    maxValue = jockerValue.GetValue(2);
                    if (minValue != null && maxValue != null)
                        isEqual = true;
                    return result;
                }
                // In joker mode empty text fails.
                return false;
            }

            #region Установка значения
            if (text.Trim().Length == 0) return true;
            DateTime date;
            // Parsing follows the current culture. A plain date is tried first; text starting with
            // > or < fails this parse and goes on to the bound checks.
            if (DateTime.TryParse(text, out date))
            {
                value = date;
                return true;
            }

            // The single-character bounds are tried before >= and <=. For ">=" followed by a date,
            // parsing "=" plus the date fails here, so the later >= branch handles it and sets
            // isEqual.
            if (text[0] == '>' && DateTime.TryParse(text.Substring(1).Trim(), out date))
            {
                minValue = date;
                return true;
            }

            if (text[0] == '<' && DateTime.TryParse(text.Substring(1).Trim(), out date))
            {
                maxValue = date;
                return true;
            }

            if (text[0] == '>' && text.Length > 1 && text[1] == '=' && DateTime.TryParse(text.Substring(2).Trim(), out date))
            {
                minValue = date;
                isEqual = true;
                return true;
            }
            if (text[0] == '<' && text.Length > 1 && text[1] == '=' && DateTime.TryParse(text.Substring(2).Trim(), out date))
            {
                maxValue = date;
                isEqual = true;
                return true;
            }


            int pos = text.IndexOf(TzTypesSettings.SeparatorFilterFromTo);
            DateTime dateFrom, dateTill;
            // Both sides of the separator must be non-empty and must parse as dates; the range is
            // inclusive.
            if (pos > 0 && pos < text.Length - 1)
            {
                #region Парсим промежуток дат
                if (DateTime.TryParse(text.Substring(0, pos).Trim(), out dateFrom) && DateTime.TryParse(text.Substring(pos + 1).Trim(), out dateTill))
                {
                    minValue = dateFrom;
                    maxValue = dateTill;
                    isEqual = true;
                    return true;
                }
                #endregion
            }
            #endregion
            // Any non-joker text that matches no form shows a message box and returns false.
            MessageBox.Show(TzLocalization.CreateText(520037, "Can't interprete this string!"));
            return false;
        }

        public TzFilterControl FilterControl
        {
            get
            {
                // Each mode gets its own filter instance. The template receives the fiscal-year
                // dates only when it is created, so later changes to the static fields do not
                // reach an existing template.
                if (isJoker == false)
                {
                    if (filterControl == null)
                        filterControl = new TzDateTimeFilter();
                    return filterControl;
                }
                if (filterControlTemplate == null)
                {
                    filterControlTemplate = new TzFilterControlDateTimeTemplate();
                    filterControlTemplate.SetFYDates(DateFYBegin, DateFYEnd);
                }
                return filterControlTemplate;
            }
        }

        public bool GenerateValueChangedOnLeaving { get { return true; } }

        /// <summary>
        /// Forwards subscriptions to the base class's ValueChanged event, so both names share one
        /// set of handlers.
        /// </summary>
        public event EventHandler ValueChanged { add { base.ValueChanged += value; } remove { base.ValueChanged -= value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value { get { return TempDate; } set { base.Value = (DateTime)IsCorrectValue(value); } }

        public bool IsDefaultDrawing
        {
            get { return true; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DefaultValue { get { return defaultValue; } set { if (value != null && value.GetType() == typeof(DateTime)) defaultValue = (DateTime)value; } }
        public object IsCorrectValue(object value)
        {
            if (value == null)
            {
                throw new Exception("Value of DateTimePicker can not be null !");
            }

            if (value.GetType() != typeof(DateTime))
            {
                throw new Exception("Value of DateTimePicker must be DateTime !");
            }

            return value;
        }

        /// <summary>
        /// Accepts a DateTime or a DateBoxValue, whose date field is used, and throws for other
        /// types. The result uses DateFormat when it is set and the current culture's short date
        /// pattern otherwise.
        /// </summary>
        public string TextValue(object value)
        {
            if (value == null) return string.Empty;
            DateTime date = DateTime.MinValue;
            if (value.GetType() != typeof(DateTime))
            {
                if (value.GetType() != typeof(DateBoxValue))
                    throw new Exception("Value of DateTimePicker must be DateTime !");
                date = ((DateBoxValue)value).date;
            }
            else
                date = (DateTime)value;
            if (string.IsNullOrEmpty(DateFormat) == false)
                return date.ToString(DateFormat);
            return date.ToShortDateString();
        }

        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable)
        {
        }
        public void Filtering(TzGrid grid, TzColumn column)
        {
        }

        public void ImportFromTable(DataTable dt)
        {
        }
    }
}
