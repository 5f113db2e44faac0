using System;
using System.Text;
using System.Runtime.InteropServices;

namespace IronSoftware.Pdfium;

/// <summary>
/// Input-only marshaler for password strings.
/// Encodes managed strings as byte[] per call (no cache, no leaks),
/// allocating native UTF-8 memory automatically for the P/Invoke call.
/// </summary>
internal class PasswordStringMarshaler : ICustomMarshaler
{
    private static readonly Encoding _utf8Encoding = new UTF8Encoding(false);
    public static readonly PasswordStringMarshaler Instance = new PasswordStringMarshaler();

    public void CleanUpManagedData(object managedObj) { }
    public void CleanUpNativeData(IntPtr pNativeData) => Marshal.FreeHGlobal(pNativeData);

    /// <summary>
    /// Returning -1 reports no fixed native size.
    /// </summary>
    public int GetNativeDataSize() => -1;

    /// <summary>
    /// Unlike StringMarshaler.StringToPointer, this does not turn an empty password into
    /// IntPtr.Zero: it still passes a pointer to a lone zero byte.
    /// </summary>
    public IntPtr MarshalManagedToNative(object managedObj)
    {
        var bytes = ConvertToNullTerminatedBytes(managedObj);
        return ByteArrayMarshaler.ByteArrayToPointer(bytes);
    }

    public object MarshalNativeToManaged(IntPtr pNativeData)
        => throw new NotSupportedException(
            "PasswordStringMarshaler is input-only and does not support native-to-managed marshaling.");

    public static ICustomMarshaler GetInstance(string cookie) => Instance;

    /// <summary>
    /// A null object formats as "" here. The explicit '\0' plus the zero byte that
    /// ByteArrayMarshaler appends leave two trailing zero bytes.
    /// </summary>
    private static byte[] ConvertToNullTerminatedBytes(object managedObj)
    {
        var text = $"{managedObj}{'\0'}";
        return _utf8Encoding.GetBytes(text);
    }
}
