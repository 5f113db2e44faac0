/*
 * Holds four crop margins, one UnitConverter per side, each exposed as a plain read/write property
 * with no validation or defaults, so the values are exactly what callers assign.
 */
using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Shows all four sides in millimetres in the debugger, reading each side's Millimeter member
    /// directly.
    /// </summary>
    [DebuggerDisplay(@"(Left={_left.Millimeter}mm, Right={_right.Millimeter}mm, Top={_top.Millimeter}mm, Bottom={_bottom.Millimeter}mm)")]
    internal sealed class CropMarginExercise
    {
        #region Local Attributes

        private UnitConverter   _left;
        private UnitConverter   _right;
        private UnitConverter   _top;
        private UnitConverter   _bottom;

        #endregion


        #region Local Properties

        public UnitConverter Left
        {
            get => _left;
            set => _left = value;
        }
        public UnitConverter Right
        {
            get => _right;
            set => _right = value;
        }
        public UnitConverter Top
        {
            get => _top;
            set => _top = value;
        }
        public UnitConverter Bottom
        {
            get => _bottom;
            set => _bottom = value;
        }

        #endregion
    }
}
