/*
 * Holds four upnqvk values, one for each side, behind plain get/set properties that store and
 * return them with no checks or conversion.
 */
using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// The debugger view reads each side's Millimeter member, so this display stops working if that
    /// member is renamed.
    /// </summary>
    [DebuggerDisplay("(Left={_left.Millimeter}mm, Right={_right.Millimeter}mm, Top={_top.Millimeter}mm, Bottom={_bottom.Millimeter}mm)")]
    internal sealed class Margins
    {
        private upnqvk _left;
        private upnqvk _right;
        private upnqvk _top;
        private upnqvk _bottom;

        /// <summary>
        /// No side's setter validates its value or changes any other side.
        /// </summary>
        public upnqvk Left
        {
            get { return _left; }
            set { _left = value; }
        }

        public upnqvk Right
        {
            get { return _right; }
            set { _right = value; }
        }

        public upnqvk Top
        {
            get { return _top; }
            set { _top = value; }
        }

        public upnqvk Bottom
        {
            get { return _bottom; }
            set { _bottom = value; }
        }
    }
}
