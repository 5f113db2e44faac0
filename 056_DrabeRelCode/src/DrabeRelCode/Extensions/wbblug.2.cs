/*
 * Adds two private instance fields to the partial class wbblug.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class wbblug
    {
        /// <summary>
        /// Signed 16-bit, so values range from -32768 to 32767.
        /// </summary>
        private short ghklcs;

        private wbblui ghkldg;
    }
}
