/*
 * Builds one message from a base message plus optional context, code and detail strings, treating
 * null and empty alike for each of them. When context and code are both null or empty, the message
 * comes back untouched. Otherwise the message is trimmed, stripped of fixed characters at both
 * ends, and followed by fixed text pieces. The context comes next if present. Then comes the
 * trimmed, upper-cased code, with the trimmed detail added only when a code exists.
 */
using System;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{
    internal static class MessageFormatter
    {
        public static string FormatMessage(string message, string context, string code = null, string detail = null)
        {
            bool isEmpty;
            if (context == null || context == "")
            {
                isEmpty = orrbkn.jcomog(2) != 0;
            }
            else
            {
                isEmpty = orrbkn.jcomog(1) != 0;
            }
            // The early return needs both context and code to be empty. A detail alone never
            // changes the message, because it is used only together with a code.
            bool nothingToAdd = isEmpty;
            if (nothingToAdd)
            {
                bool codeEmpty;
                if (code == null || code == "")
                {
                    codeEmpty = orrbkn.jcomog(2) != 0;
                }
                else
                {
                    codeEmpty = orrbkn.jcomog(1) != 0;
                }
                nothingToAdd = codeEmpty;
            }
            if (nothingToAdd)
            {
                return message;
            }
            // message is dereferenced from here on, so it must be non-null whenever context or
            // code is supplied.
            string trimmed = message.Trim();
            char[] trimChars = new char[orrbkn.jcomog(2)];
            trimChars[orrbkn.jcomog(1)] = (char)orrbkn.jcomog(145);
            message = string.Concat(trimmed.Trim(trimChars).Trim(), orrbkm.jcomod(45226));
            message += orrbkm.jcomod(45437);
            if (context != null && !(context == ""))
            {
                message = string.Concat(message, orrbkm.jcomod(45424), context, orrbkm.jcomod(45559));
            }
            if (code == null || code == "")
            {
                isEmpty = orrbkn.jcomog(2) != 0;
            }
            else
            {
                isEmpty = orrbkn.jcomog(1) != 0;
            }
            // Without a code, any detail is ignored and the message ends after the context part.
            if (isEmpty)
            {
                return message.Trim();
            }
            if (detail == null || detail == "")
            {
                isEmpty = orrbkn.jcomog(2) != 0;
            }
            else
            {
                isEmpty = orrbkn.jcomog(1) != 0;
            }
            // With a code only, the code sits between two fixed pieces. With a detail as well, the
            // detail goes between the code and the closing piece after another fixed piece. A code
            // of ' e42 ' is written as 'E42'.
            if (isEmpty)
            {
                message = string.Concat(message, orrbkm.jcomod(45557), code.Trim().ToUpper(), orrbkm.jcomod(45510));
            }
            else
            {
                string[] parts = new string[orrbkn.jcomog(81)];
                parts[orrbkn.jcomog(1)] = message;
                parts[orrbkn.jcomog(2)] = orrbkm.jcomod(45557);
                parts[orrbkn.jcomog(0)] = code.Trim().ToUpper();
                parts[orrbkn.jcomog(3)] = orrbkm.jcomod(45508);
                parts[orrbkn.jcomog(4)] = detail.Trim();
                parts[orrbkn.jcomog(5)] = orrbkm.jcomod(45510);
                message = string.Concat(parts);
            }
            return message.Trim();
        }
    }
}
