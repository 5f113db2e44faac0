/*
 * Marshals string arrays across native calls as one UTF-8 string whose elements are joined by
 * ELEM_SEP. To write, it joins the array and hands the text to StringMarshaler.StringToPointer. To
 * read, it decodes the string through StringMarshaler and splits it on the same separator.
 */
using System.Runtime.InteropServices;

namespace IronSoftware.Pdfium
{
    internal class ArrayStringMarshaler : ICustomMarshaler
    {
        public const string ELEM_SEP = "(,IRON)";

        public static readonly ArrayStringMarshaler Instance = new ArrayStringMarshaler();
        public static string[] PointerToArray(IntPtr ptr)
        {
            return (string[])Instance.MarshalNativeToManaged(ptr);
        }
        /// <summary>
        /// Unlike the single-argument form, this decodes length bytes as a wide string (UTF-16 on
        /// Windows, UTF-32 elsewhere) rather than as UTF-8.
        /// </summary>
        public static string[] PointerToArray(IntPtr ptr, int length)
        {
            return (string[])MarshalNativeToManaged(ptr, length);
        }

      
        public static IntPtr ArrayToPointer(string[] managedObject)
        {
            return Instance.MarshalManagedToNative(managedObject);
        }

        public static ICustomMarshaler GetInstance(string cookie)
        {
            return Instance;
        }

        public void CleanUpManagedData(object managedObj)
        {
            // Do nothing.
        }

        /// <summary>
        /// Releases the HGlobal buffer that ByteArrayMarshaler allocated for the joined text.
        /// </summary>
        public void CleanUpNativeData(IntPtr pNativeData)
        {
          Marshal.FreeHGlobal(pNativeData); 
        }

        public int GetNativeDataSize()
        {
            return 0;
        }

        /// <summary>
        /// An empty array, or one whose joined text is only whitespace, also yields IntPtr.Zero,
        /// because StringToPointer rejects such text. It then reads back as null, not as an empty
        /// array. Example: {"a","b"} is sent as "a(,IRON)b".
        /// </summary>
        public IntPtr MarshalManagedToNative(object managedObject)
        {
            if (managedObject == null)
            {
                return IntPtr.Zero;
            }

            if (managedObject is string[] array)
            {
                var text = string.Join(ELEM_SEP, array);
                return StringMarshaler.StringToPointer(text);
            }

            return IntPtr.Zero;
        }

        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (IntPtr.Zero == pNativeData)
            {
                return null;
            }

            var text = StringMarshaler.PointerToString(pNativeData);
            // Splitting keeps empty pieces, so the element count is preserved. An element that
            // itself contains ELEM_SEP comes back as two or more elements.
            return text.Split(new []{ELEM_SEP}, StringSplitOptions.None);
        }


        public static object MarshalNativeToManaged(IntPtr pNativeData, int length)
        {
            if (IntPtr.Zero == pNativeData)
            {
                return null;
            }

            var text = StringMarshaler.PointerToString(pNativeData, length);
            return text.Split(new[] { ELEM_SEP }, StringSplitOptions.None);
        }
    }
}
