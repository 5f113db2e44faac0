/*
 * Exposes two wcrlaf members as PrimaryMessage and SecondaryMessage, read once when this type
 * initializes.
 */
using System.Resources;

#pragma warning disable 1591 //missing XML comment for publicly visible type or member

namespace DrabeRelCode.Extensions
{
    internal abstract class MessageAliases
    {
        public static readonly wcrktv PrimaryMessage = wcrlaf.frtksh;
        public static readonly wcrktv SecondaryMessage = wcrlaf.frtktu;
    }
}
