/*
 * Extension methods that turn a mask's Guid text into an identifier, falling back when the text
 * doesn't parse as a guid.
 */
using System;

namespace RenvaVex
{
    public static class EloMaskHelper
    {
        /// <summary>
        /// A parsed guid is returned in Guid's default lowercase, hyphenated format, so braces in
        /// the source text are dropped; otherwise the integer Id is returned as text.
        /// </summary>
        public static string GetSafeId(this EloMask mask)
        {
            if (Guid.TryParse(mask.Guid, out var v))
            {
                return v.ToString();
            }
            else
            {
                return mask.Id.ToString();
            }
        }

        /// <summary>
        /// Null or unparseable Guid text yields Guid.Empty.
        /// </summary>
        public static Guid GetSafeGuid(this EloMask mask)
        {
            if (Guid.TryParse(mask.Guid, out var v))
            {
                return v;
            }
            else
            {
                return Guid.Empty;
            }
        }
    }
}
