/*
 * Provides a BarcodeResults variant that always starts from a fresh BarcodeResultLead.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class LeadedResults : DrabeRelCode.BarcodeResults
    {
        /// <summary>
        /// Each new instance hands its own BarcodeResultLead to the base constructor.
        /// </summary>
        public LeadedResults() : base(new BarcodeResultLead())
        {
        }
    }    
}
