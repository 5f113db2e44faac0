/*
 * Marshals a string-to-string dictionary as one UTF-8 string. Each pair is written as key,
 * KEY_VALUE_SEP, value, and pairs are joined with ELEM_SEP. StringMarshaler does the native
 * allocation and decoding; this class only builds and parses the text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace IronSoftware.Pdfium
{
    internal class DictStringMarshaler : ICustomMarshaler
    {
        public const string ELEM_SEP = "(,IRON)";
        public const string KEY_VALUE_SEP = "(:IRON)";
        public static readonly DictStringMarshaler Instance = new DictStringMarshaler();

        public static Dictionary<string, string> PointerToDict(IntPtr ptr)
        {
            return (Dictionary<string, string>)Instance.MarshalNativeToManaged(ptr);
        }

        /// <summary>
        /// Converts dictionary to pointer
        /// </summary>
        public static IntPtr DictToPointer(Dictionary<string, string> managedObject)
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

        public void CleanUpNativeData(IntPtr pNativeData)
        {
            Marshal.FreeHGlobal(pNativeData);
        }

        public int GetNativeDataSize()
        {
            return 0;
        }

        public IntPtr MarshalManagedToNative(object managedObject)
        {
            if (managedObject == null)
            {
                return IntPtr.Zero;
            }

            if (managedObject is Dictionary<string, string> dict)
            {
                var text = DictionaryToString(dict);
                return StringMarshaler.StringToPointer(text);
            }

            return IntPtr.Zero;
        }

        public static string DictionaryToString(Dictionary<string, string> dict) {
            if (dict == null) { return null; }

            // Pairs follow the dictionary's enumeration order, so {a:1, b:2} becomes
            // "a(:IRON)1(,IRON)b(:IRON)2". A null value is concatenated as empty text and reads
            // back as "". An empty dictionary gives "", which StringToPointer turns into
            // IntPtr.Zero.
            return string.Join(DictStringMarshaler.ELEM_SEP, dict.ToArray().Select(x => x.Key + DictStringMarshaler.KEY_VALUE_SEP + x.Value));
        }

        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (IntPtr.Zero == pNativeData)
            {
                return null;
            }

            var text = StringMarshaler.PointerToString(pNativeData);

            // Empty pieces are dropped, so an empty string yields an empty dictionary instead of
            // failing on the pair split.
            var keyValues = text
                .Split(new[] { ELEM_SEP }, System.StringSplitOptions.None)
                .Where(x => !string.IsNullOrEmpty(x));

            // Only the first two parts of each piece are used. A piece without KEY_VALUE_SEP
            // throws IndexOutOfRangeException, and a repeated key throws ArgumentException from
            // ToDictionary. The result uses the default case-sensitive key comparer.
            return keyValues
                .Select(elem => elem.Split(new[] { KEY_VALUE_SEP }, System.StringSplitOptions.None))
                .ToDictionary(x => x[0], x => x[1]);
        }
    }
}
