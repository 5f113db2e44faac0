/*
 * Maps color names to psscee index values without regard to case, and maps index values back to
 * strings stored in CssColors. Field initializers run before the static constructor body, so
 * ColorIndices is filled before CssColors is built. GetCssColor chains both tables, going from
 * name to index to string, while ToCssColor starts from an index it already has.
 */
using System;
using System.Collections.Generic;
using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    internal static class ColorExtensions
    {
        /// <summary>
        /// Many names share the same index value. The collection initializer calls Add, so two keys
        /// that differ only in case count as duplicates under OrdinalIgnoreCase. Such a duplicate
        /// makes type initialization throw, and every member of this class then becomes unusable.
        /// Fourteen distinct index values are used, and the static constructor fills a slot for
        /// each of them.
        /// </summary>
        internal static Dictionary<string, psscee> ColorIndices = new Dictionary<string, psscee>(StringComparer.OrdinalIgnoreCase)
        {
            {psscez.kwbmiq(58736), (psscee)psscfa.kwbmit(3)},
            {psscez.kwbmiq(58725), (psscee)psscfa.kwbmit(64)},
            {psscez.kwbmiq(58646), (psscee)psscfa.kwbmit(72)},
            {psscez.kwbmiq(58624), (psscee)psscfa.kwbmit(54)},
            {psscez.kwbmiq(58669), (psscee)psscfa.kwbmit(64)},
            {psscez.kwbmiq(58656), (psscee)psscfa.kwbmit(72)},
            {psscez.kwbmiq(60111), (psscee)psscfa.kwbmit(72)},
            {psscez.kwbmiq(60129), (psscee)psscfa.kwbmit(64)},
            {psscez.kwbmiq(60068), (psscee)psscfa.kwbmit(54)},
            {psscez.kwbmiq(59987), (psscee)psscfa.kwbmit(54)},
            {psscez.kwbmiq(59972), (psscee)psscfa.kwbmit(64)},
            {psscez.kwbmiq(60023), (psscee)psscfa.kwbmit(72)},
            {psscez.kwbmiq(59916), (psscee)psscfa.kwbmit(54)},
            {psscez.kwbmiq(59963), (psscee)psscfa.kwbmit(3)},
            {psscez.kwbmiq(60383), (psscee)psscfa.kwbmit(64)},
            {psscez.kwbmiq(60414), (psscee)psscfa.kwbmit(72)},
            {psscez.kwbmiq(60395), (psscee)psscfa.kwbmit(54)},
            {psscez.kwbmiq(60316), (psscee)psscfa.kwbmit(64)},
            {psscez.kwbmiq(60297), (psscee)psscfa.kwbmit(1)},
            {psscez.kwbmiq(60349), (psscee)psscfa.kwbmit(0)},
            {psscez.kwbmiq(60331), (psscee)psscfa.kwbmit(2)},
            {psscez.kwbmiq(60248), (psscee)psscfa.kwbmit(4)},
            {psscez.kwbmiq(60176), (psscee)psscfa.kwbmit(0)},
            {psscez.kwbmiq(60207), (psscee)psscfa.kwbmit(2)},
            {psscez.kwbmiq(59591), (psscee)psscfa.kwbmit(4)},
            {psscez.kwbmiq(59542), (psscee)psscfa.kwbmit(0)},
            {psscez.kwbmiq(59526), (psscee)psscfa.kwbmit(2)},
            {psscez.kwbmiq(59567), (psscee)psscfa.kwbmit(4)},
            {psscez.kwbmiq(59485), (psscee)psscfa.kwbmit(1)},
            {psscez.kwbmiq(59469), (psscee)psscfa.kwbmit(0)},
            {psscez.kwbmiq(59501), (psscee)psscfa.kwbmit(2)},
            {psscez.kwbmiq(59870), (psscee)psscfa.kwbmit(4)},
            {psscez.kwbmiq(59850), (psscee)psscfa.kwbmit(0)},
            {psscez.kwbmiq(59898), (psscee)psscfa.kwbmit(2)},
            {psscez.kwbmiq(59785), (psscee)psscfa.kwbmit(4)},
            {psscez.kwbmiq(59722), (psscee)psscfa.kwbmit(0)},
            {psscez.kwbmiq(59691), (psscee)psscfa.kwbmit(2)},
            {psscez.kwbmiq(61156), (psscee)psscfa.kwbmit(4)},
            {psscez.kwbmiq(61070), (psscee)psscfa.kwbmit(2)},
            {psscez.kwbmiq(61104), (psscee)psscfa.kwbmit(0)},
            {psscez.kwbmiq(61018), (psscee)psscfa.kwbmit(4)},
            {psscez.kwbmiq(60992), (psscee)psscfa.kwbmit(1)},
            {psscez.kwbmiq(61036), (psscee)psscfa.kwbmit(1)},
            {psscez.kwbmiq(60964), (psscee)psscfa.kwbmit(0)},
            {psscez.kwbmiq(61393), (psscee)psscfa.kwbmit(2)},
            {psscez.kwbmiq(61429), (psscee)psscfa.kwbmit(4)},
            {psscez.kwbmiq(61410), (psscee)psscfa.kwbmit(3)},
            {psscez.kwbmiq(61373), (psscee)psscfa.kwbmit(64)},
            {psscez.kwbmiq(61274), (psscee)psscfa.kwbmit(72)},
            {psscez.kwbmiq(61297), (psscee)psscfa.kwbmit(54)},
            {psscez.kwbmiq(61280), (psscee)psscfa.kwbmit(64)},
            {psscez.kwbmiq(61201), (psscee)psscfa.kwbmit(72)},
            {psscez.kwbmiq(61229), (psscee)psscfa.kwbmit(72)},
            {psscez.kwbmiq(60629), (psscee)psscfa.kwbmit(54)},
            {psscez.kwbmiq(60610), (psscee)psscfa.kwbmit(54)},
            {psscez.kwbmiq(60654), (psscee)psscfa.kwbmit(64)},
            {psscez.kwbmiq(60573), (psscee)psscfa.kwbmit(72)},
            {psscez.kwbmiq(60551), (psscee)psscfa.kwbmit(54)},
            {psscez.kwbmiq(60596), (psscee)psscfa.kwbmit(55)},
            {psscez.kwbmiq(60589), (psscee)psscfa.kwbmit(55)},
            {psscez.kwbmiq(60920), (psscee)psscfa.kwbmit(71)},
            {psscez.kwbmiq(60809), (psscee)psscfa.kwbmit(74)},
            {psscez.kwbmiq(60842), (psscee)psscfa.kwbmit(33)},
            {psscez.kwbmiq(60760), (psscee)psscfa.kwbmit(19)},
            {psscez.kwbmiq(60742), (psscee)psscfa.kwbmit(71)},
            {psscez.kwbmiq(60792), (psscee)psscfa.kwbmit(74)},
            {psscez.kwbmiq(60771), (psscee)psscfa.kwbmit(33)},
            {psscez.kwbmiq(60688), (psscee)psscfa.kwbmit(19)},
            {psscez.kwbmiq(62173), (psscee)psscfa.kwbmit(71)},
            {psscez.kwbmiq(62154), (psscee)psscfa.kwbmit(74)},
            {psscez.kwbmiq(62193), (psscee)psscfa.kwbmit(33)},
            {psscez.kwbmiq(62108), (psscee)psscfa.kwbmit(71)},
            {psscez.kwbmiq(62089), (psscee)psscfa.kwbmit(74)},
            {psscez.kwbmiq(62128), (psscee)psscfa.kwbmit(33)},
            {psscez.kwbmiq(62043), (psscee)psscfa.kwbmit(71)},
            {psscez.kwbmiq(62025), (psscee)psscfa.kwbmit(74)},
            {psscez.kwbmiq(62065), (psscee)psscfa.kwbmit(33)},
            {psscez.kwbmiq(61981), (psscee)psscfa.kwbmit(19)},
            {psscez.kwbmiq(61965), (psscee)psscfa.kwbmit(71)},
            {psscez.kwbmiq(62008), (psscee)psscfa.kwbmit(74)},
            {psscez.kwbmiq(62429), (psscee)psscfa.kwbmit(74)},
            {psscez.kwbmiq(62400), (psscee)psscfa.kwbmit(71)},
            {psscez.kwbmiq(62441), (psscee)psscfa.kwbmit(33)},
            {psscez.kwbmiq(62354), (psscee)psscfa.kwbmit(33)},
            {psscez.kwbmiq(62393), (psscee)psscfa.kwbmit(19)},
            {psscez.kwbmiq(62375), (psscee)psscfa.kwbmit(71)},
            {psscez.kwbmiq(62288), (psscee)psscfa.kwbmit(74)},
            {psscez.kwbmiq(62323), (psscee)psscfa.kwbmit(33)},
            {psscez.kwbmiq(62234), (psscee)psscfa.kwbmit(52)}
        };

        /// <summary>
        /// Only fourteen slots of the array are assigned, and any other slot stays null. Each slot
        /// is filled with the string of a dictionary key that is registered with the same index
        /// argument. Passing a returned string back to GetCssColor therefore maps it to its own
        /// slot again.
        /// </summary>
        static ColorExtensions()
        {
            string[] colors = new string[psscfa.kwbmit(73)];
            colors[psscfa.kwbmit(1)] = psscez.kwbmiq(60297);
            colors[psscfa.kwbmit(0)] = psscez.kwbmiq(60176);
            colors[psscfa.kwbmit(2)] = psscez.kwbmiq(60207);
            colors[psscfa.kwbmit(4)] = psscez.kwbmiq(59591);
            colors[psscfa.kwbmit(3)] = psscez.kwbmiq(61410);
            colors[psscfa.kwbmit(64)] = psscez.kwbmiq(61280);
            colors[psscfa.kwbmit(72)] = psscez.kwbmiq(61229);
            colors[psscfa.kwbmit(54)] = psscez.kwbmiq(60610);
            colors[psscfa.kwbmit(19)] = psscez.kwbmiq(60760);
            colors[psscfa.kwbmit(71)] = psscez.kwbmiq(60920);
            colors[psscfa.kwbmit(74)] = psscez.kwbmiq(60809);
            colors[psscfa.kwbmit(33)] = psscez.kwbmiq(60842);
            colors[psscfa.kwbmit(55)] = psscez.kwbmiq(60596);
            colors[psscfa.kwbmit(52)] = psscez.kwbmiq(62234);
            CssColors = colors;
        }

        /// <summary>
        /// This field has no initializer of its own and is set only by the static constructor.
        /// </summary>
        internal static string[] CssColors;

        public static string GetCssColor(string color)
        {
            // Lookup ignores case, so differently cased spellings of a name resolve to the same
            // entry. A null name makes TryGetValue throw ArgumentNullException before the custom
            // exception is reached.
            if (ColorIndices.TryGetValue(color, out psscee index))
                return CssColors[(byte)index];
            // Any name that is not a key ends up here, and the exception message embeds the
            // rejected name.
            throw new pssbos(psscez.kwbmiq(58817) + color + psscez.kwbmiq(58857));
        }

        public static string ToCssColor(this psscee index)
        {
            // No range check is made. An index past the array throws IndexOutOfRangeException, and
            // an index that points at an unassigned slot returns null.
            return CssColors[(int)index];
        }
    }
}
