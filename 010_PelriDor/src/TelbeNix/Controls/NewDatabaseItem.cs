/*
 * Placeholder list entry whose text is a localized label, convertible implicitly to that string
 * wherever a string is expected.
 */
using System;
using IxtaVik;

namespace TelbeNix.Controls
{
    public class NewDatabaseItem
    {
        #region Constructors and Conversion Operators
        public override string ToString()
        {
            return TzLocalization.CreateText(520157, "<New database>", Array.Empty<object>());
        }

        public static implicit operator string(NewDatabaseItem item)
        {
            return item.ToString();
        }
        #endregion // Constructors and Conversion Operators
    }
}
