/*
 * Converts strings to and from HGlobal buffers. The default is null-terminated UTF-8; the wide
 * paths use UTF-16 on Windows and UTF-32 elsewhere. Every native buffer is built by
 * ByteArrayMarshaler, so each write carries an extra zero byte after the encoded text, and the
 * caller frees it with FreeHGlobal. Reads that take only a pointer stop at the first zero byte.
 * Wide strings contain zero bytes inside their characters, so they must be read with the overload
 * that takes a length.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace IronSoftware.Pdfium
{
    internal class StringMarshaler : ICustomMarshaler
    {
        public static readonly StringMarshaler Instance = new StringMarshaler();

        public static string PointerToString(IntPtr ptr)
        {
            return (string)Instance.MarshalNativeToManaged(ptr);
        }

        /// <summary>
        /// Decodes exactly length bytes as UTF-8 with no trimming, so trailing or embedded zero
        /// characters stay in the result.
        /// </summary>
        public static string PointerToUtf8String(IntPtr ptr, int length)
        {
            return (string)Instance.MarshalNativeToManagedUtf8(ptr, length);
        }

        public static string PointerToString(IntPtr ptr, int length)
        {
            return (string)MarshalNativeToManaged(ptr, length);
        }

        /// <summary>
        /// Null, empty and whitespace-only text all give IntPtr.Zero instead of a buffer, so the
        /// native side never receives text such as " ".
        /// </summary>
        public static IntPtr StringToPointer(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return IntPtr.Zero;
            }

            return Instance.MarshalManagedToNative(text);
        }

        public static IntPtr StringToPointer(string text, out int byte_count)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                byte_count = 0;
                return IntPtr.Zero;
            }

            // byte_count includes the encoded text and its appended '\0', but not the extra zero
            // byte that ByteArrayMarshaler adds. For example, "ab" gives byte_count 3 in a 4-byte
            // buffer.
            return Instance.MarshalManagedToNative(text, out byte_count);
        }

        /// <summary>
        /// Converts text to a wide string pointer (UTF-16 on Windows, UTF-32 elsewhere). Used for wide strings in C/C++
        /// </summary>
        public static IntPtr StringToWidePointer(string text_in, out int byte_count)
        {

            if (string.IsNullOrWhiteSpace(text_in))
            {
                byte_count = 0;
                return IntPtr.Zero;
            }

            // The explicit '\0' is encoded along with the text, so the terminator is as wide as
            // one character. "ab" becomes 6 bytes on Windows and 12 elsewhere. byte_count reports
            // that size, and ByteArrayMarshaler adds one more zero byte after it.
            var text = $"{text_in}{'\0'}";

            byte[] bytes = null;

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                bytes = Encoding.Unicode.GetBytes(text);
                byte_count = Encoding.Unicode.GetByteCount(text);
            }
            else
            {
                bytes = Encoding.UTF32.GetBytes(text);
                byte_count = Encoding.UTF32.GetByteCount(text);
            }

            return ByteArrayMarshaler.ByteArrayToPointer(bytes);
        }

        public static ICustomMarshaler GetInstance(string cookie)
        {
            return Instance;
        }

        public void CleanUpManagedData(object managedObj)
        {
            // Do nothing.
        }

        public void CleanUpNativeData(IntPtr pNativeData)
        {
            Marshal.FreeHGlobal(pNativeData);
        }

        public int GetNativeDataSize()
        {
            return 0;
        }

        /// <summary>
        /// Unlike StringToPointer, null or empty input still gets a buffer: interpolation turns
        /// null into "", which leaves just the terminator. The appended '\0' plus
        /// ByteArrayMarshaler's own terminator leave two zero bytes at the end.
        /// </summary>
        public IntPtr MarshalManagedToNative(object managedObj)
        {
            var text = $"{managedObj}{'\0'}";
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            return ByteArrayMarshaler.ByteArrayToPointer(bytes);
        }

        /// <summary>
        /// Converts string to pointer
        /// </summary>
        public IntPtr MarshalManagedToNative(object managedObj, out int byte_count)
        {
            var text = $"{managedObj}{'\0'}";
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            byte_count = bytes.Length;
            return ByteArrayMarshaler.ByteArrayToPointer(bytes);
        }

        /// <summary>
        /// Decodes the bytes before the first zero as UTF-8. A zero pointer gives null, and a
        /// buffer that starts with a zero gives an empty string.
        /// </summary>
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            var bytes = ByteArrayMarshaler.PointerToByteArray(pNativeData);
            if (bytes == null)
            {
                return null;
            }

            return Encoding.UTF8.GetString(bytes);
        }

        public object MarshalNativeToManagedUtf8(IntPtr pNativeData, int length)
        {
            if (ByteArrayMarshaler.MarshalNativeToManaged(pNativeData, length) is not byte[] bytes)
            {
                return null;
            }

            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Converts pointer to string of specific length
        /// </summary>
        public static object MarshalNativeToManaged(IntPtr pNativeData, int length)
        {
            if (ByteArrayMarshaler.MarshalNativeToManaged(pNativeData, length) is not byte[] bytes)
            {
                return null;
            }
            // wide strings in Windows are UTF-16 and need to be converted appropriately
            string rawString;
            // length is a byte count. Windows reads it as 2-byte UTF-16 units and other platforms
            // as 4-byte UTF-32 units, matching StringToWidePointer, so its byte_count can be
            // passed back directly. Example: 6 bytes of "ab\0" decode on Windows to "ab\0", which
            // is returned as "ab".
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                rawString = Encoding.Unicode.GetString(bytes);
            }
            else
            {
                rawString = Encoding.UTF32.GetString(bytes);
            }

            // terminating null char may be included
            return rawString.TrimEnd('\0');
        }
    }
}
