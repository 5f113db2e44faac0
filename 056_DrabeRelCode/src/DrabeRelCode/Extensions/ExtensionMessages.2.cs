using System;

namespace DrabeRelCode.Extensions {
    /// <summary>
    /// Every member is static and builds its text on each call by passing a fixed literal and an
    /// integer to StringDecoder.Decode, so nothing is cached between reads.
    /// </summary>
    internal sealed class ExtensionMessages {
        internal static string FormatPairMessage(int first, int second) {
            // The arguments are passed as second then first, so format placeholder {0} receives
            // second and {1} receives first.
            return System.String.Format(StringDecoder.Decode("祗敷朏灭猀敯牰璸止", 63582), second, first);
        }
        /// <summary>
        /// As an expression-bodied property, this decodes again on every read rather than being
        /// stored once.
        /// </summary>
        internal static string Message1                           =>                           StringDecoder.Decode("浳捩汰擩灩", 58479);
        internal static string Message2                           =>                           StringDecoder.Decode("污捩汰⁥敖歲獧祐⁥景ⵯ畳潲", 59132);
        internal static string Message3                           =>                           StringDecoder.Decode("污捩汰⁥㈰灍捂孵⁥攸歲獧祐⁥景", 62902);
        internal static string Message4                           =>                           StringDecoder.Decode("污捩汰⁥㈰灍捂串⁥攸歲獧祐⁥景", 57673);
        internal static string Message5                           =>                           StringDecoder.Decode("浳捩汰捝灩", 58352);
        internal static string Message6                           =>                           StringDecoder.Decode("污捩汰⁥敖歲扵楳彤步礠", 61363);
        internal static string Message7                           =>                           StringDecoder.Decode("污捩汰⁥絰慮潬执牡⁤", 60330);
        /// <summary>
        /// The result is a decoded prefix, then value, then a decoded suffix; a null value adds
        /// nothing between them under C# string concatenation.
        /// </summary>
        internal static string WrapFirstMessage(string value)              =>              StringDecoder.Decode("獳捩汰汼灩愊⁥整獯′攼歳獳⁦", 58548) + value + StringDecoder.Decode("污捩汰㴯", 59159);
        /// <summary>
        /// This follows the same prefix, value, suffix pattern, with its own literal and integer
        /// for the prefix.
        /// </summary>
        internal static string WrapSecondMessage(string value)              =>              StringDecoder.Decode("污捩汰⁥灳㵣卦灏瑥⁳整獯′攼歳獳⁦", 57392) + value + StringDecoder.Decode("污捩汰㴯", 62497);
        internal static string WrapThirdMessage(string value)              =>              StringDecoder.Decode("獳捩汰污灩⁥敭桴摯⁳整獯′攼歳獳⁦", 59986) + value + StringDecoder.Decode("污捩汰㴯", 57765);
    }
}
