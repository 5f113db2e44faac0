// The check of a VAT group's activity id (the number the simple tax rate declaration reports
// turnover under), as the eVAT declaration validator (018) checks it.
using System.Linq;

namespace JalraRex
{
    internal static class VatActivityIdValidator
    {
        /// <summary>
        /// An activity id is five digits. None given is valid: only the simple tax rate declaration
        /// needs one, and its validator reports a missing id when the declaration is made.
        /// </summary>
        internal static bool IsValid(string activityId)
        {
            return string.IsNullOrEmpty(activityId) || (activityId.Length == 5 && activityId.All(char.IsDigit));
        }
    }
}
