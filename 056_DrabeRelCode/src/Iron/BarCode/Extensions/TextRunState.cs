/*
 * Plain mutable struct holding a text run's open and closed flags and its start and end indexes.
 */
using Iron.BarCode.Extensions;
using IronSoftware.Drawing;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions {
    internal struct TextRunState
    {
        public bool IsOpen;

        public bool IsClosed;

        public int StartIndex;

        public int EndIndex;

        /// <summary>
        /// True when the run was never opened or is already closed; only an open, unclosed run is
        /// unfinished.
        /// </summary>
        public bool IsFinished => !IsOpen || IsClosed;
    }
}
