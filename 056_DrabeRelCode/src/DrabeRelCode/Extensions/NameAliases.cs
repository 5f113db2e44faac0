/*
 * Gives the upnpaa.nofegg and upnpaa.nofehu upnotm values second names; the class itself can only
 * be derived from.
 */
using DrabeRelCode;
using DrabeRelCode.Extensions;


namespace DrabeRelCode.Extensions {
    internal abstract class NameAliases
    {
        public static readonly upnotm First = upnpaa.nofegg;

        public static readonly upnotm Second = upnpaa.nofehu;

        protected NameAliases() { }
    }
}
