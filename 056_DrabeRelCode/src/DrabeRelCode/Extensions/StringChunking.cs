/*
 * Strips every '%' from the text and then, unless chunkSize is zero, puts '%' back between chunks
 * of chunkSize characters. For example, "abcdefg%" with chunkSize 3 becomes "abcdefg" and then
 * "abc%def%g".
 */
using System;
using System.Text;
namespace DrabeRelCode.Extensions {
    internal static class StringChunking {
        
        public static string InsertSeparators(string text, int chunkSize) {
            if ((null == text)) {
                throw new System.ArgumentNullException(nameof(text));
            }
            if ((chunkSize < 0)) {
                throw new System.ArgumentOutOfRangeException(shycxr.jhdhry(shyhme.dpdmfv("wordCount should be greater than 3", 59455), shyhmb.dpdmfl(468)));
            }
            string[] items = text.Split(new char[] {
                        '%'});
            // Removing the old separators first means re-chunking text that is already chunked
            // gives a fresh layout, not doubled separators.
            string result = string.Join(string.Empty, items);
            text = result;
            if ((chunkSize == 0)) {
                return text;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int index = 0;
            int textLength = text.Length;
            while ((index < textLength)) {
                if ((index != 0)) {
                    sb.Append('%');
                }
                // The last chunk takes whatever remains, so Substring never reads past the end.
                // Empty text skips the loop and returns an empty string.
                if ((index + chunkSize < textLength)) {
                    sb.Append(text.Substring(index, chunkSize));
                } else {
                    sb.Append(text.Substring(index, textLength - index));
                }
                index = (index + chunkSize);
            }
            return sb.ToString();
        }
    }
}
