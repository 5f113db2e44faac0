/*
 * Builds one text block by joining fixed fragments and field values taken from rgqjln.rocafs into
 * a single string. sklffg fills an array slot by slot, putting each fixed fragment from
 * shyhme.dpdmfv next to a value passed through EncodeField. EncodeField HTML-encodes non-blank
 * input and hands it to sklffe. The nested clennu only holds two name constants marked with shygni
 * attributes.
 */
using System;
using System.Net;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class shygoo : shygof
    {
        /// <summary>
        /// A null, empty or whitespace-only value gives string.Empty, so blank fields add nothing
        /// to the output. Other values are HTML-encoded first, so characters such as &lt;, &amp;
        /// and quotes cannot break the surrounding fragments.
        /// </summary>
        private static string EncodeField(string value)
        {
            int state;
            if (string.IsNullOrWhiteSpace(value))
            {
                state = 0;
            }
            else
            {
                state = 1;
            }

            if (state == 0)
            {
                return string.Empty;
            }

            return sklffe(WebUtility.HtmlEncode(value));
        }

        private string sklffg()
        {
            // Both identifiers follow the same flag: fresh random GUIDs when ncpulo is true,
            // otherwise the all-zero GUID text.
            var first = rgqjln.rocafs.ncpulo ? Guid.NewGuid().ToString() : Guid.Empty.ToString();
            var second = rgqjln.rocafs.ncpulo ? Guid.NewGuid().ToString() : Guid.Empty.ToString();

            // Slot positions come from shyhmb.dpdmfl, so the text order follows those indices, not
            // the order of these lines. Any slot left unassigned adds nothing, because
            // string.Concat treats null elements as empty.
            var parts = new string[shyhmb.dpdmfl(111)];
            parts[shyhmb.dpdmfl(3)] = shyhme.dpdmfv("", 58956);
            parts[shyhmb.dpdmfl(2)] = EncodeField(first);
            parts[shyhmb.dpdmfl(9)] = shyhme.dpdmfv("", 61256);
            parts[shyhmb.dpdmfl(20)] = EncodeField(second);
            parts[shyhmb.dpdmfl(10)] = shyhme.dpdmfv("", 60047);
            parts[shyhmb.dpdmfl(29)] = EncodeField(rgqjln.rocafs.ncpulh.ToString(shyhme.dpdmfv("", 59190)));
            parts[shyhmb.dpdmfl(73)] = shyhme.dpdmfv("", 60321);
            parts[shyhmb.dpdmfl(48)] = EncodeField(rgqjln.rocafs.ncpulk.ToString(shyhme.dpdmfv("", 59190)));
            parts[shyhmb.dpdmfl(4)] = shyhme.dpdmfv("", 60491);
            parts[shyhmb.dpdmfl(72)] = EncodeField(rgqjln.rocafs.ncpuli);
            parts[shyhmb.dpdmfl(15)] = shyhme.dpdmfv("", 58116);
            // ncpulk is written a second time here, with the same format string as before.
            parts[shyhmb.dpdmfl(56)] = EncodeField(rgqjln.rocafs.ncpulk.ToString(shyhme.dpdmfv("", 59190)));
            parts[shyhmb.dpdmfl(55)] = shyhme.dpdmfv("", 62585);
            parts[shyhmb.dpdmfl(52)] = EncodeField(rgqjln.rocafs.ncpulj);
            parts[shyhmb.dpdmfl(134)] = shyhme.dpdmfv("", 59500);
            parts[shyhmb.dpdmfl(85)] = EncodeField(rgqjln.rocafs.ncpulg);
            parts[shyhmb.dpdmfl(74)] = shyhme.dpdmfv("", 61810);
            parts[shyhmb.dpdmfl(1389)] = EncodeField(rgqjln.rocafs.ncpull);
            parts[shyhmb.dpdmfl(798)] = shyhme.dpdmfv("", 58512);
            parts[shyhmb.dpdmfl(154)] = EncodeField(rgqjln.rocafs.ncpulm);
            parts[shyhmb.dpdmfl(41)] = shyhme.dpdmfv("", 58320);
            parts[shyhmb.dpdmfl(107)] = EncodeField(rgqjln.rocafs.ncpuln);
            parts[shyhmb.dpdmfl(109)] = shyhme.dpdmfv("", 60469);
            return string.Concat(parts);
        }

        internal class clennu : shygnv
        {
            [shygni(shygnh.nqkqoq | shygnh.nqkqpp, upidrw = "XML")]
            public const string nlqbxe = "/Subtype";

            [shygni(shygnh.nqkqoq | shygnh.nqkqpp, upidrw = "Metadata")]
            public const string nlqbxf = "/Type";

            public clennu()
            {
            }
        }
    }
}
