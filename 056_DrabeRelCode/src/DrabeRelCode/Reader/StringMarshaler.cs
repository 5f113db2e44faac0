/*
 * Moves strings between managed code and native memory. Writes encode the text as UTF-8 with a
 * trailing zero byte in memory from AllocHGlobal, which CleanUpNativeData releases with
 * FreeHGlobal, so a pointer from StringToPointer has to be freed the same way. Reads come in three
 * forms: UTF-8 up to the first zero byte, a fixed byte count decoded as UTF-16 or UTF-32 by
 * platform, or a bounded number of decoded UTF-8 characters.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DrabeRelCode.Reader
{
    internal class StringMarshaler : ICustomMarshaler
    {
        /// <summary>
        /// One shared instance serves the static helpers and every GetInstance request.
        /// </summary>
        public static readonly StringMarshaler Instance = new StringMarshaler();

        public static string PointerToString(System.IntPtr ptr)
        {
            return (string)Instance.MarshalNativeToManaged(ptr);
        }

        public static string PointerToString(System.IntPtr ptr, int length)
        {
            return (string)Instance.MarshalNativeToManaged(ptr, length);
        }

        // Decodes at most <paramref name="charCount"/> UTF-8 characters from <paramref name="ptr"/>,
        // reading no more than a fixed number of bytes derived from <paramref name="charCount"/>.
        public static string PointerToStringByCharCount(System.IntPtr ptr, int charCount)
        {
            // Example: charCount 3 gives a bound of 3 * 4 + 8 = 20 bytes, so the loop stops after
            // three characters or twenty bytes, whichever comes first.
            if (ptr == System.IntPtr.Zero || charCount <= 0) return string.Empty;
            // Upper bound of 4 bytes per character plus a small margin.
            long bound = (long)charCount * 4 + 8;
            var decoder = Encoding.UTF8.GetDecoder();
            var sb = new StringBuilder(charCount);
            var oneByte = new byte[1];
            var decoded = new char[2];
            long scanned = 0;
            while (sb.Length < charCount && scanned < bound)
            {
                // The decoder keeps partial sequences between single-byte calls, so continuation
                // bytes yield zero chars until a sequence completes. A zero byte does not end the
                // loop; it decodes to '\0' and counts toward charCount.
                oneByte[0] = Marshal.ReadByte(ptr, (int)scanned++);
                int count = decoder.GetChars(oneByte, 0, 1, decoded, 0);
                // Length is checked only before each byte, so a four-byte sequence decoded last
                // appends both halves of its surrogate pair.
                for (int i = 0; i < count; i++) sb.Append(decoded[i]);
            }
            return sb.ToString();
        }

        public static System.IntPtr StringToPointer(string text)
        {
            return Instance.MarshalManagedToNative(text);
        }

        /// <summary>
        /// The cookie is ignored; every marshaler request gets the same singleton.
        /// </summary>
        public static ICustomMarshaler GetInstance(string cookie)
        {
            return Instance;
        }

        public void CleanUpManagedData(object ManagedObj)
        {
        }

        public void CleanUpNativeData(System.IntPtr pNativeData)
        {
            Marshal.FreeHGlobal(pNativeData);
        }

        public int GetNativeDataSize()
        {
            return 0;
        }

        public System.IntPtr MarshalManagedToNative(object ManagedObj)
        {
            string str = (string)ManagedObj;
            // A null argument interpolates to an empty string, so the buffer then holds just the
            // zero byte.
            string text = $"{ManagedObj}" + '\0';
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            System.IntPtr intPtr = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, intPtr, bytes.Length);
            return intPtr;
        }

        public object MarshalNativeToManaged(System.IntPtr pNativeData)
        {
            if (pNativeData == System.IntPtr.Zero) return null;
            MemoryStream memoryStream = new MemoryStream();
            int offset = 0;
            while (true)
            {
                // Scans until the first zero byte, which is left out of the result.
                byte b = Marshal.ReadByte(pNativeData, offset);
                if (b == 0) break;
                memoryStream.WriteByte(b);
                offset++;
            }
            return Encoding.UTF8.GetString(memoryStream.ToArray());
        }

        public object MarshalNativeToManaged(System.IntPtr pNativeData, int length)
        {
            if (pNativeData == System.IntPtr.Zero) return null;
            MemoryStream memoryStream = new MemoryStream();
            int i = 0;
            while (i < length)
            {
                byte b = Marshal.ReadByte(pNativeData, i++);
                memoryStream.WriteByte(b);
            }
            string text = "";
            // Length counts bytes. On Windows they decode as UTF-16, so 8 bytes give 4 chars;
            // elsewhere they decode as UTF-32, so 8 bytes give 2. Trailing '\0' characters are
            // then trimmed.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) text = Encoding.Unicode.GetString(memoryStream.ToArray());
            else text = Encoding.UTF32.GetString(memoryStream.ToArray());
            return text.TrimEnd('\0');
        }
    }
}
