/*
 * Copies byte arrays to and from unmanaged HGlobal memory, using a single zero byte as the
 * terminator when no length is given. The string, array and dictionary marshalers build their
 * native buffers through ByteArrayToPointer. They read them back through PointerToByteArray or the
 * overload that takes a length.
 */
using System.Runtime.InteropServices;

namespace IronSoftware.Pdfium
{
    internal class ByteArrayMarshaler : ICustomMarshaler
    {
        public static readonly ByteArrayMarshaler Instance = new ByteArrayMarshaler();

        /// <summary>
        /// Converts pointer prt to byte[]
        /// </summary>
        /// <param name="ptr">Pointer</param>
        public static byte[] PointerToByteArray(IntPtr ptr)
        {
            return (byte[])Instance.MarshalNativeToManaged(ptr);
        }

        /// <summary>
        /// array to pointer
        /// </summary>
        public static IntPtr ByteArrayToPointer(byte[] array)
        {
            return Instance.MarshalManagedToNative(array);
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
            // A zero pointer, as returned for null or empty input, is not passed to FreeHGlobal.
            if (pNativeData != IntPtr.Zero)
                Marshal.FreeHGlobal(pNativeData);
        }

        public int GetNativeDataSize()
        {
            return 0;
        }

        /// <summary>
        /// Anything other than a byte array throws InvalidCastException. Null and empty input both
        /// give IntPtr.Zero. The buffer is one byte longer than the data, so {1,2} is stored as
        /// 1,2,0. The caller owns it and must release it with FreeHGlobal, as CleanUpNativeData
        /// does.
        /// </summary>
        public IntPtr MarshalManagedToNative(object managedObj)
        {
            var managed = (byte[])managedObj;
            if (managed == null || managed.Length == 0)
            {
                return IntPtr.Zero;
            }

            int size = managed.Length + 1;
            IntPtr native = Marshal.AllocHGlobal(size);

            Marshal.Copy(managed, 0, native, managed.Length);

            Marshal.WriteByte(native, managed.Length, 0);

            return native;
        }

        /// <summary>
        /// Reads one byte at a time up to the first zero. Data containing a zero byte comes back
        /// cut off at that byte: native 1,2,0,5 returns {1,2}.
        /// </summary>
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (IntPtr.Zero == pNativeData)
            {
                return null;
            }

            using (var ms = new System.IO.MemoryStream())
            {
                int offset = 0;
                while (true)
                {
                    byte b = Marshal.ReadByte(pNativeData, offset);
                    if (b == 0)
                    {
                        break;
                    }

                    ms.WriteByte(b);
                    offset++;
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Copies exactly length bytes without looking for a terminator, so embedded zeros are
        /// kept. The caller must know the byte count.
        /// </summary>
        public static object MarshalNativeToManaged(IntPtr pNativeData, int length)
        {
            if (IntPtr.Zero == pNativeData)
            {
                return null;
            }
            byte[] arr = new byte[length];
            Marshal.Copy(pNativeData, arr, 0, length);
            return arr;
        }
    }
}
