using System;
using System.ComponentModel;
using System.Globalization;
using Iron.BarCode.Extensions;
using DrabeRelCode.Exceptions;

namespace DrabeRelCode
{
    /// <summary>
    /// For internal use only.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class DrabeRelCodeLicenseHelper
    {
        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DateTime GetBuildTime()
        {
            // InvariantCulture with an exact format keeps the parse independent of the machine's
            // locale. The value is fixed at build time and does not change while the program runs.
            return DateTime.ParseExact("09/29/2026", "MM/dd/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
