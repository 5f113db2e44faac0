/*
 * Builds license messages by joining fixed text pieces from ResourceStrings with a product's name,
 * its primary or secondary link, or a name and a value. Each builder that takes details appends a
 * lead-in piece and the details only when details is non-empty. Links pass through NormalizeLink
 * first, so an empty link contributes nothing and any other link is made to contain a required
 * piece.
 */
using System;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseMessages
    {
        public static string GetLinksMessage(ProductInfo product)
        {
            return ResourceStrings.Get(49380) + product.Name
                + ResourceStrings.Get(49353) + NormalizeLink(product.PrimaryLink)
                + ResourceStrings.Get(51132) + NormalizeLink(product.SecondaryLink);
        }

        public static string GetSecondaryLinkMessage(ProductInfo product, string details = null)
        {
            string message = ResourceStrings.Get(51136) + product.Name + ResourceStrings.Get(50789) + NormalizeLink(product.SecondaryLink);
            if (!string.IsNullOrEmpty(details))
            {
                message = message + ResourceStrings.Get(50920) + details;
            }
            return message;
        }

        public static string GetPrimaryLinkMessage(ProductInfo product, string details = null)
        {
            string message = ResourceStrings.Get(50493) + product.Name
                + ResourceStrings.Get(50655) + NormalizeLink(product.PrimaryLink)
                + ResourceStrings.Get(50360);
            if (!string.IsNullOrEmpty(details))
            {
                message = message + ResourceStrings.Get(52041) + details;
            }
            return message;
        }

        public static string GetShortPrimaryLinkMessage(ProductInfo product, string details = null)
        {
            string message = product.Name + ResourceStrings.Get(52126) + NormalizeLink(product.PrimaryLink) + ResourceStrings.Get(51589);
            if (!string.IsNullOrEmpty(details))
            {
                message = message + ResourceStrings.Get(51327) + details;
            }
            return message;
        }

        /// <summary>
        /// Wraps the name and value between fixed pieces; the details part follows only when it is
        /// given.
        /// </summary>
        public static string GetValueMessage(string name, string value, string details = null)
        {
            string message = ResourceStrings.Get(51340) + name
                + ResourceStrings.Get(53048) + value
                + ResourceStrings.Get(52746);
            if (!string.IsNullOrEmpty(details))
            {
                message = message + ResourceStrings.Get(52988) + details;
            }
            return message;
        }

        /// <summary>
        /// Only null is told apart: true and false return the same text.
        /// </summary>
        public static string GetStatusMessage(bool? flag = null)
        {
            if (!flag.HasValue)
            {
                return ResourceStrings.Get(52497);
            }
            return ResourceStrings.Get(52713);
        }

        /// <summary>
        /// Wraps a name and a value between three fixed pieces and has no details option.
        /// </summary>
        public static string GetPairMessage(string name, string value)
        {
            return ResourceStrings.Get(52304) + name
                + ResourceStrings.Get(62268) + value
                + ResourceStrings.Get(62448);
        }

        /// <summary>
        /// A null or empty link gives an empty string. A link that already contains the first
        /// looked-up piece is returned unchanged. Otherwise it first gets the second piece, unless
        /// it already ends with it, and then the first piece, so normalising twice adds nothing
        /// more.
        /// </summary>
        private static string NormalizeLink(string link)
        {
            if (string.IsNullOrEmpty(link))
            {
                return string.Empty;
            }
            if (!link.Contains(ResourceStrings.Get(62420)))
            {
                if (!link.EndsWith(ResourceStrings.Get(61999)))
                {
                    link += ResourceStrings.Get(61999);
                }
                link += ResourceStrings.Get(62420);
            }
            return link;
        }
    }
}
