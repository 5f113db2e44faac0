/*
 * Contract for the control behind a grid cell editor: it holds and reports a value, turns values
 * into text, draws them into a rectangle and parses filter text.
 */
using System;
using System.Drawing;

namespace PelriDor
{
    public interface IControlsInfo
    {
        TzFilterControl FilterControl { get; }
        event EventHandler ValueChanged;
        Object Value { get; set; }
        bool GenerateValueChangedOnLeaving { get; }
        bool IsDefaultDrawing { get; }
        bool EmulateMouseClick { get; }
        Object DefaultValue { get; set; }
        Object IsCorrectValue(object value);
        String TextValue(object value);
        void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable);

        /// <summary>
        /// Returns through its refs either a single value or a min and max range, plus equal,
        /// invert and empty flags.
        /// </summary>
        bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert, ref bool isEmpty);

        bool IsBindingGrid { get; set; }

        string ToolTipText { get; }
    }
}
