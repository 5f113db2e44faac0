/*
 * Appends an optional detail and an optional code, with an optional code detail, to a message,
 * building the extra text from looked-up string pieces and returning the input untouched when
 * neither detail nor code is given.
 */
using System;
namespace Iron.BarCode.Extensions;
static class MessageFormatter
{
    public static string AppendDetails(string text, string detail, string code = null, string codeDetail = null)
    {
        if (string.IsNullOrEmpty(detail) && string.IsNullOrEmpty(code))
            return text;
        text = text.Trim().Trim([(char)dobuln.cqlxap(96)]).Trim() + dobulm.cqlxam(41048) + dobulm.cqlxam(41050);
        if (!string.IsNullOrEmpty(detail))
            text += dobulm.cqlxam(41055) + detail + dobulm.cqlxam(41101);
        if (string.IsNullOrEmpty(code))
            return text.Trim();
        // The code is trimmed and upper-cased in both branches; codeDetail is added only when it
        // is non-empty.
        if (string.IsNullOrEmpty(codeDetail))
            text += dobulm.cqlxam(41103) + code.Trim().ToUpper() + dobulm.cqlxam(41114);
        else
            text += dobulm.cqlxam(41103) + code.Trim().ToUpper() + dobulm.cqlxam(41116) + codeDetail.Trim() + dobulm.cqlxam(41114);
        return text.Trim();
    }
}
