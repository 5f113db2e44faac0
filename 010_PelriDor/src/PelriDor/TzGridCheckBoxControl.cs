/*
 * Provides a three-state check box as a grid cell editor. Value is stored as a CheckState, and a
 * bool is also accepted and mapped to Checked or Unchecked. Changes to CheckState raise
 * ValueChanged. ParseFilter turns filter text into a CheckState and never rejects input, falling
 * back to Indeterminate. Draw renders a private off-screen CheckBox, configured for the cell, into
 * a bitmap and paints it at the cell's position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    public class TzGridCheckBoxControl : CheckBox, IControlsInfo
    {
        private TzEventLocker _drawLocker = new TzEventLocker(true, null);
        private System.Windows.Forms.CheckBox _checkBox = new System.Windows.Forms.CheckBox();
        /// <summary>
        /// Starts as CheckState.Unchecked, the enum's zero value.
        /// </summary>
        private CheckState _defState;
        private TzBoolFilter _boolFilter = null;

        public TzGridCheckBoxControl()
        {
            InitializeComponent();
            BackColor = Color.White;
            Visible = false;
            CheckAlign = ContentAlignment.MiddleCenter;
            Height = 16;
        }

        /// <summary>
        /// Maps true to Checked and false to Unchecked, and returns a CheckState unchanged. Null
        /// and every other type fail both checks and throw.
        /// </summary>
        private CheckState GetCheckState(object value)
        {
            if (value is CheckState) return (CheckState)value;
            if (value is bool)
            {
                if ((bool)value) return CheckState.Checked; else return CheckState.Unchecked;
            }
            throw new Exception("value type must be CheckState or boolean");
        }

        /// <summary>
        /// CheckStateChanged is used so that a move between Checked and Indeterminate still raises
        /// ValueChanged, even though Checked reports true in both states.
        /// </summary>
        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);

            if (ValueChanged != null)
                ValueChanged(this, e);
        }

        #region IControlsInfo Members
        public TzFilterControl FilterControl
        {
            get { if (_boolFilter == null) _boolFilter = new TzBoolFilter(); return _boolFilter; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get { return CheckState; }
            // Accepts either a CheckState or a bool; any other type throws from GetCheckState.
            set { CheckState = GetCheckState(value); }
        }
        public bool GenerateValueChangedOnLeaving { get { return false; } }
        public bool IsDefaultDrawing { get { return false; } }
        public bool EmulateMouseClick { get { return true; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DefaultValue { get { return _defState; } set { _defState = (CheckState)value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsBindingGrid { get { return false; } set { } }
        public string ToolTipText { get { return string.Empty; } }
        public event EventHandler ValueChanged;

        /// <summary>
        /// The off-screen box is sized to the cell before rendering, so the bitmap below matches
        /// DisplayRectangle. It is drawn at the cell's top-left corner without scaling.
        /// </summary>
        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable)
        {
            _checkBox.Size = DisplayRectangle.Size;
            _checkBox.CheckState = GetCheckState(value);
            _checkBox.CheckAlign = this.CheckAlign;
            _checkBox.Font = font;
            _checkBox.ForeColor = foreColor;
            _checkBox.BackColor = backColor;
            _checkBox.Enabled = editable;

            using (Bitmap checkImage = new Bitmap(_checkBox.Width, _checkBox.Height))
            {
                _checkBox.DrawToBitmap(checkImage, new Rectangle(0, 0, checkImage.Width, checkImage.Height));
                Point point = new Point(DisplayRectangle.Location.X, DisplayRectangle.Location.Y);
                g.DrawImage(checkImage, point);
            }
        }
        /// <summary>
        /// Performs no check; validation of the type happens only in GetCheckState when a value is
        /// assigned or drawn.
        /// </summary>
        public object IsCorrectValue(object value)
        {
            return value;
        }
        /// <summary>
        /// Tries the exact enum names first with a case-sensitive comparison, then bool.TryParse.
        /// Empty text, "Indeterminate" and any unparseable text all produce Indeterminate, so the
        /// method always returns true. For example, "true" gives Checked, and "checked" fails both
        /// tests and gives Indeterminate. The other ref parameters are not changed.
        /// </summary>
        public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert, ref bool isEmpty)
        {
            if (text == string.Empty || text == CheckState.Indeterminate.ToString())
            {
                value = CheckState.Indeterminate;
                return true;
            }
            if (text == CheckState.Checked.ToString())
            {
                value = CheckState.Checked;
                return true;
            }
            if (text == CheckState.Unchecked.ToString())
            {
                value = CheckState.Unchecked;
                return true;
            }

            bool b = false;

            if (!bool.TryParse(text, out b))
            {
                value = CheckState.Indeterminate;
                return true;
            }
            value = b ? CheckState.Checked : CheckState.Unchecked;
            return true;
        }
        /// <summary>
        /// Returns the CheckState name, such as "Checked", or "True"/"False" for a bool; both forms
        /// parse back through ParseFilter. A null value throws.
        /// </summary>
        public string TextValue(object value)
        {
            return value.ToString();
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container created in InitializeComponent.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
