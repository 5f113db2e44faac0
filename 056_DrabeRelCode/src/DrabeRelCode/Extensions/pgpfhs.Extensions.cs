using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
    internal sealed class ExceptionMarker
    {
        public ExceptionMarker()
        {
        }
    }

    /// <summary>
    /// Release builds still compile Assert's body; only the calls to it are removed.
    /// </summary>
    internal sealed class AssertionMarker
    {
        public AssertionMarker()
        {
        }

        /// <summary>
        /// Debug-only hook; calls to it are removed unless DEBUG is defined.
        /// </summary>
        [Conditional("DEBUG")]
        public void Assert()
        {
        }
    }
}
