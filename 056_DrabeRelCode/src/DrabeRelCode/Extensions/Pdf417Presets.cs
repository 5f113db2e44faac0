/*
 * Exposes six static read-only wcrktv fields, each set once from a matching wcrlaf member when the
 * type initializes.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Being abstract, it cannot be instantiated, so its fields are read through the type name.
    /// </summary>
    internal abstract class Pdf417Presets
    {
        public static readonly wcrktv Preset1 = wcrlaf.frtktj;

        public static readonly wcrktv Preset2 = wcrlaf.frtktk;

        public static readonly wcrktv Preset3 = wcrlaf.frtktl;

        public static readonly wcrktv Preset4 = wcrlaf.frtktm;

        public static readonly wcrktv Preset5 = wcrlaf.frtktn;

        public static readonly wcrktv Preset6 = wcrlaf.frtkto;
    }
}
