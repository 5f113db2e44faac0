using System;

namespace IronSoftware.Drawing
{
    /// <summary>
    /// Styles that are used on fonts.
    /// </summary> 
    [Flags]
    public enum FontStyle : int
    {
        /// <summary>
        /// The default font.
        /// </summary> 
        Regular = 0x00000000,
        /// <summary>
        /// Make the font thicker.
        /// </summary> 
        Bold = 0x00000001,
        /// <summary>
        /// Tilt the font slightly.
        /// </summary> 
        Italic = 0x00000002,
        /// <summary>
        /// Add a line underneath the text.
        /// </summary> 
        Underline = 0x00000004,
        /// <summary>
        /// Add a line through the text.
        /// </summary> 
        Strikeout = 0x00000008,
        /// <summary>
        /// Bold and Italic.
        /// </summary> 
        BoldItalic = Bold | Italic,
    }
}
