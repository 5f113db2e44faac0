/*
 * Wraps one boxed value and converts it on demand into a scalar number, a string, a byte array or
 * a typed numeric array. Scalar methods either unbox a type they have just matched or pass the
 * value to System.Convert. Array methods return the held array itself when it already has the
 * target element type, read a byte[] in BitConverter's machine byte order, or cast element by
 * element, and they return null for anything they do not handle. The struct keeps no state beyond
 * the wrapped reference, so the methods can be called in any order, and SetValue lets one instance
 * be reused.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// A convenient way to convert a object into a typed format
    /// </summary>
    internal struct ConvertTypedBytes
    {

        /// <summary>
        /// The only state. It may be null or any object, and nothing checks it until a conversion
        /// is asked for. Because the struct is copied by value, SetValue on a copy leaves the
        /// original's reference unchanged.
        /// </summary>
        private object _Value;

        internal ConvertTypedBytes(object value)
        {
            _Value = value;
        }

        /// <summary>
        /// Replaces the wrapped value in place. Calling it on a temporary copy, such as a readonly
        /// field's value, has no lasting effect.
        /// </summary>
        internal void SetValue(object value)
        {
            _Value = value;
        }

        /// <summary>
        /// Returns the current object without conversion
        /// </summary>
        public object Value { get { return _Value; } }

        /// <summary>
        /// Converts the object into a byte
        /// </summary>
        public byte ToByte()
        {
            // Convert throws OverflowException outside 0 to 255 and rounds fractional inputs, so
            // 300 fails while 2.6 gives 3. A null value yields 0.
            return Convert.ToByte(_Value);
        }

        /// <summary>
        /// Converts the object into a short(Int16)
        /// </summary>
        public short ToInt16()
        {
            // Reads the runtime type of the boxed value, so a null value throws
            // NullReferenceException here rather than returning a default.
            TypeCode code = Type.GetTypeCode(_Value.GetType());

            switch (code)
            {
                case TypeCode.Int16:
                    // Unboxing needs the exact boxed type, which the type code has just confirmed.
                    return (short)_Value;

                case TypeCode.UInt16:
                    // Unboxes as ushort and then reuses the bits, so 65535 becomes -1 where
                    // Convert.ToInt16 would throw.
                    return (short)((ushort)_Value);

                default:
                    // Other types go through Convert, which range-checks and rounds. An int of
                    // 40000 throws OverflowException, and a double 2.5 gives 2 because ties go to
                    // even.
                    return Convert.ToInt16(_Value);
            }
        }

        /// <summary>
        /// Converts the object into a UInt32(uint)
        /// </summary>
        [CLSCompliant(false)]
        public uint ToUInt32()
        {
            // As in ToInt16, a null value throws here.
            TypeCode code = Type.GetTypeCode(_Value.GetType());

            switch (code)
            {
                case TypeCode.Int32:
                    // A boxed int is unboxed and its bits reused, so -1 becomes 4294967295 where
                    // Convert.ToUInt32 would throw.
                    return (uint)((int)_Value);

                case TypeCode.UInt32:
                    return (uint)_Value;

                default:
                    // Other types are range-checked by Convert, so a negative long or an
                    // out-of-range double throws OverflowException.
                    return Convert.ToUInt32(_Value);
            }
        }

        /// <summary>
        /// Converts the object into a long(Int64)
        /// </summary>
        public long ToInt64()
        {
            TypeCode code = Type.GetTypeCode(_Value.GetType());

            switch (code)
            {
                case TypeCode.Int64:
                    // Exact unboxing is valid only because the type code matched Int64.
                    return (long)_Value;

                case TypeCode.UInt64:
                    // The ulong bits are kept as they are, so 18446744073709551615 comes back as
                    // -1.
                    return (long)((ulong)_Value);

                default:
                    return Convert.ToInt64(_Value);
            }
        }

        /// <summary>
        /// Converts the object into a float(Single)
        /// </summary>
        public float ToSingle()
        {
            // Convert widens or parses the value. A double beyond float range becomes infinity
            // rather than throwing.
            return Convert.ToSingle(_Value);
        }

        /// <summary>
        /// Converts the object into a double(Double)
        /// </summary>
        public double ToDouble()
        {
            // Numeric types widen through Convert. A non-numeric string throws FormatException,
            // and an object that is not IConvertible throws InvalidCastException.
            return Convert.ToDouble(_Value);
        }

        /// <summary>
        /// Converts the object into a string
        /// </summary>
        public override string ToString()
        {
            // A byte[] is decoded as text here, because Convert.ToString would only give the
            // array's type name.
            byte[] t = _Value as byte[];

            if (t != null)
            {
                // Encoding.Default depends on the runtime: the ANSI code page on .NET Framework
                // and UTF-8 on .NET Core. The same bytes can therefore decode differently across
                // platforms.
                return Encoding.Default.GetString(t);
            }

            return Convert.ToString(_Value);
        }


        /// <summary>
        /// Converts the object into a byte array if possible
        /// </summary>
        public byte[] ToByteArray()
        {
            // Null gives null rather than an exception, unlike the scalar methods that read the
            // type first.
            if (_Value == null)
            {
                return null;
            }

            // Arrays are tried against each supported element type in turn. Any other element type
            // falls through to the null at the end of this block.
            if (_Value.GetType().IsArray)
            {
                byte[] t01 = _Value as byte[];

                if (t01 != null)
                {
                    // The held array itself is returned, not a copy, so writes to the result
                    // change the wrapped value.
                    return t01;
                }

                if (_Value is short[])
                {
                    short[] t02 = _Value as short[];
                    byte[] a = new byte[t02.Length * 2];
                    // Buffer.BlockCopy counts bytes, which is why the destination length already
                    // includes the element size. It copies raw memory in machine byte order, so on
                    // a little-endian machine short 1 becomes bytes 01 00.
                    Buffer.BlockCopy(t02, 0, a, 0, a.Length);
                    return a;
                }

                if (_Value is ushort[])
                {
                    ushort[] t03 = _Value as ushort[];
                    byte[] a1 = new byte[t03.Length * 2];
                    Buffer.BlockCopy(t03, 0, a1, 0, a1.Length);
                    return a1;
                }

                if (_Value is int[])
                {
                    int[] t04 = _Value as int[];
                    // Four bytes per int. On a little-endian machine {1, 256} gives 01 00 00 00 00
                    // 01 00 00.
                    byte[] a2 = new byte[t04.Length * 4];
                    Buffer.BlockCopy(t04, 0, a2, 0, a2.Length);
                    return a2;
                }

                if (_Value is uint[])
                {
                    uint[] t05 = _Value as uint[];
                    byte[] a3 = new byte[t05.Length * 4];
                    Buffer.BlockCopy(t05, 0, a3, 0, a3.Length);
                    return a3;
                }

                if (_Value is long[])
                {
                    long[] t06 = _Value as long[];
                    byte[] a4 = new byte[t06.Length * 8];
                    Buffer.BlockCopy(t06, 0, a4, 0, a4.Length);
                    return a4;
                }

                if (_Value is ulong[])
                {
                    ulong[] t07 = _Value as ulong[];
                    byte[] a5 = new byte[t07.Length * 8];
                    Buffer.BlockCopy(t07, 0, a5, 0, a5.Length);
                    return a5;
                }

                if (_Value is float[])
                {
                    float[] t08 = _Value as float[];
                    // Floats are copied as their IEEE 754 bit patterns, not converted to integers.
                    // On a little-endian machine 1.0f becomes 00 00 80 3F.
                    byte[] a6 = new byte[t08.Length * 4];
                    Buffer.BlockCopy(t08, 0, a6, 0, a6.Length);
                    return a6;
                }

                if (_Value is double[])
                {
                    double[] t09 = _Value as double[];
                    byte[] a7 = new byte[t09.Length * 8];
                    Buffer.BlockCopy(t09, 0, a7, 0, a7.Length);
                    return a7;
                }

                // Arrays of other element types, such as char[] or bool[], are not handled and
                // give null.
                return null;
            }

            if (_Value is string)
            {
                // Strings are encoded with the same Encoding.Default that ToString uses for
                // decoding a byte[].
                return Encoding.Default.GetBytes(_Value as string);
            }

            if (_Value is int)
            {
                // Among single values only int is turned into bytes, in machine byte order. Long,
                // short, double and other scalars fall through to null.
                return BitConverter.GetBytes((int)_Value);
            }

            return null;
        }

        /// <summary>
        /// Converts the object into a byte array if possible
        /// </summary>
        public byte[] ToByteArrayShort()
        {
            if (_Value == null)
            {
                return null;
            }

            // Unlike ToByteArray, a single int is not handled here; only a string is converted.
            if (!_Value.GetType().IsArray)
            {
                if (_Value is string)
                {
                    return Encoding.Default.GetBytes(_Value as string);
                }

                return null;
            }

            // A byte[] is returned as the same instance, without copying.
            byte[] t01 = _Value as byte[];

            if (t01 != null)
            {
                return t01;
            }

            if (_Value is short[])
            {
                short[] t02 = _Value as short[];
                // One byte per element, since each value keeps only its low eight bits.
                byte[] t = new byte[t02.Length]; //// dest array

                for (int i = 0; i < t02.Length; i += 1)
                {
                    // The cast truncates to the low byte, so 300 becomes 44 and -1 becomes 255.
                    t[i] = (byte)t02[i];
                }

                return t;
            }

            if (_Value is ushort[])
            {
                ushort[] t03 = _Value as ushort[];
                byte[] t4 = new byte[t03.Length]; //// dest array

                for (int i = 0; i < t03.Length; i += 1)
                {
                    t4[i] = (byte)t03[i];
                }

                return t4;
            }

            if (_Value is int[])
            {
                int[] t05 = _Value as int[];
                byte[] a = new byte[t05.Length]; //// dest array

                for (int i = 0; i < t05.Length; i += 1)
                {
                    // Ints are truncated the same way, so 511 becomes 255 and 256 becomes 0.
                    a[i] = (byte)t05[i];
                }

                return a;
            }

            if (_Value is uint[])
            {
                uint[] t06 = _Value as uint[];
                byte[] a1 = new byte[t06.Length]; //// dest array

                for (int i = 0; i < t06.Length; i += 1)
                {
                    a1[i] = (byte)t06[i];
                }

                return a1;
            }

            // long[], float[], double[] and other element types give null.
            return null;
        }

        /// <summary>
        /// Converts the object into a short array(Int16)(short)
        /// </summary>
        public short[] ToInt16Array()
        {
            // Non-array values, including a single short, give null instead of a one-element
            // array.
            if (_Value == null || !_Value.GetType().IsArray)
            {
                return null;
            }

            short[] t02 = _Value as short[];

            if (t02 != null)
            {
                // The held short[] is returned as the same instance.
                return t02;
            }

            if (_Value is byte[])
            {
                byte[] t01 = _Value as byte[];

                // An odd byte count gives null rather than dropping the trailing byte.
                if (t01.Length % 2 != 0)
                {
                    return null;
                }

                int z = t01.Length / 2;
                short[] t12 = new short[z];

                for (int i = 0; i < t01.Length; i += 2)
                {
                    // Each pair of bytes is read in machine byte order, so {0x01, 0x00} gives 1 on
                    // a little-endian machine. i/2 maps byte offsets 0, 2, 4 to elements 0, 1, 2.
                    t12[i / 2] = BitConverter.ToInt16(t01, i);
                }

                return t12;
            }

            if (_Value is ushort[])
            {
                ushort[] t03 = _Value as ushort[];
                short[] t13 = new short[t03.Length];

                for (int i = 0; i < t03.Length; i += 1)
                {
                    // The bits are reused, so ushort 65535 becomes -1.
                    t13[i] = (short)t03[i];
                }

                return t13;
            }

            if (_Value is int[])
            {
                int[] t04 = _Value as int[];
                short[] t17 = new short[t04.Length];

                for (int i = 0; i < t04.Length; i += 1)
                {
                    // Only the low 16 bits are kept, so 70000 becomes 4464.
                    t17[i] = (short)t04[i];
                }

                return t17;
            }

            if (_Value is uint[])
            {
                uint[] t05 = _Value as uint[];
                short[] t16 = new short[t05.Length];

                for (int i = 0; i < t05.Length; i += 1)
                {
                    t16[i] = (short)t05[i];
                }

                return t16;
            }

            // long[], float[], double[] and other element types give null.
            return null;
        }

        /// <summary>
        /// Converts the object into a ushort array(UInt16) (ushort)
        /// </summary>
        [CLSCompliant(false)]
        public ushort[] ToUInt16Array()
        {
            if (_Value == null || !_Value.GetType().IsArray)
            {
                return null;
            }

            ushort[] t02 = _Value as ushort[];

            if (t02 != null)
            {
                return t02;
            }

            if (_Value is byte[])
            {
                byte[] t01 = _Value as byte[];

                if (t01.Length % 2 != 0)
                {
                    return null;
                }

                int z = t01.Length / 2;
                ushort[] t12 = new ushort[z];

                for (int i = 0; i < t01.Length; i += 2)
                {
                    t12[i / 2] = BitConverter.ToUInt16(t01, i);
                }

                return t12;
            }

            if (_Value is short[])
            {
                short[] t04 = _Value as short[];
                ushort[] dest = new ushort[t04.Length];

                for (int i = 0; i < t04.Length; i += 1)
                {
                    // Negative shorts wrap around, so -1 becomes 65535.
                    dest[i] = (ushort)t04[i];
                }

                return dest;
            }

            if (_Value is int[])
            {
                int[] t05 = _Value as int[];
                ushort[] dest1 = new ushort[t05.Length];

                for (int i = 0; i < t05.Length; i += 1)
                {
                    // Only the low 16 bits are kept: -1 becomes 65535 and 70000 becomes 4464.
                    dest1[i] = (ushort)t05[i];
                }

                return dest1;
            }

            if (_Value is uint[])
            {
                uint[] t06 = _Value as uint[];
                ushort[] dest2 = new ushort[t06.Length];

                for (int i = 0; i < t06.Length; i += 1)
                {
                    dest2[i] = (ushort)t06[i];
                }

                return dest2;
            }

            return null;
        }

        /// <summary>
        /// Converts the object into an int array(Int32)
        /// </summary>
        public int[] ToInt32Array()
        {
            if (_Value == null || !_Value.GetType().IsArray)
            {
                return null;
            }

            int[] t02 = _Value as int[];

            if (t02 != null)
            {
                return t02;
            }

            if (_Value is byte[])
            {
                byte[] t01 = _Value as byte[];

                // The byte count must be a multiple of four, so 6 bytes give null.
                if (t01.Length % 4 != 0)
                {
                    return null;
                }

                int z = t01.Length / 4;
                int[] t12 = new int[z];

                for (int i = 0; i < t01.Length; i += 4)
                {
                    // i/4 turns byte offsets 0, 4, 8 into elements 0, 1, 2. Each group of four
                    // bytes is read in machine byte order.
                    t12[i / 4] = BitConverter.ToInt32(t01, i);
                }

                return t12;
            }

            if (_Value is short[])
            {
                short[] t03 = _Value as short[];
                int[] a = new int[t03.Length];

                for (int i = 0; i < t03.Length; i += 1)
                {
                    // Shorts, and the ushorts below, widen to int without loss.
                    a[i] = t03[i];
                }

                return a;
            }

            if (_Value is ushort[])
            {
                ushort[] t04 = _Value as ushort[];
                int[] a1 = new int[t04.Length];

                for (int i = 0; i < t04.Length; i += 1)
                {
                    a1[i] = t04[i];
                }

                return a1;
            }

            if (_Value is uint[])
            {
                uint[] t05 = _Value as uint[];
                int[] t2 = new int[t05.Length];

                for (int i = 0; i < t05.Length; i += 1)
                {
                    // Values above int.MaxValue wrap, so 4294967295 becomes -1.
                    t2[i] = (int)t05[i];
                }

                return t2;
            }

            if (_Value is ulong[])
            {
                ulong[] t06 = _Value as ulong[];
                int[] t22 = new int[t06.Length];

                for (int i = 0; i < t06.Length; i += 1)
                {
                    // Only the low 32 bits survive, so 4294967296 becomes 0.
                    t22[i] = (int)t06[i];
                }

                return t22;
            }

            // long[] and floating-point arrays are not handled and give null.
            return null;
        }

        /// <summary>
        /// Converts the object into a uint array(UInt32)
        /// </summary>
        [CLSCompliant(false)]
        public uint[] ToUInt32Array()
        {
            if (_Value == null || !_Value.GetType().IsArray)
            {
                return null;
            }

            uint[] t02 = _Value as uint[];

            if (t02 != null)
            {
                return t02;
            }

            if (_Value is byte[])
            {
                byte[] t01 = _Value as byte[];

                if (t01.Length % 4 != 0)
                {
                    return null;
                }

                int z = t01.Length / 4;
                uint[] t12 = new uint[z];

                for (int i = 0; i < t01.Length; i += 4)
                {
                    t12[i / 4] = BitConverter.ToUInt32(t01, i);
                }

                return t12;
            }

            if (_Value is short[])
            {
                short[] t04 = _Value as short[];
                uint[] t17 = new uint[t04.Length];

                for (int i = 0; i < t04.Length; i += 1)
                {
                    // A negative short is sign-extended before the bits are reused, so -1 becomes
                    // 4294967295 and not 65535.
                    t17[i] = (uint)t04[i];
                }

                return t17;
            }

            if (_Value is ushort[])
            {
                ushort[] t05 = _Value as ushort[];
                uint[] t16 = new uint[t05.Length];

                for (int i = 0; i < t05.Length; i += 1)
                {
                    t16[i] = t05[i];
                }

                return t16;
            }

            if (_Value is int[])
            {
                int[] t06 = _Value as int[];
                uint[] t2 = new uint[t06.Length];

                for (int i = 0; i < t06.Length; i += 1)
                {
                    // The int's bits are reused, so -1 becomes 4294967295.
                    t2[i] = (uint)t06[i];
                }

                return t2;
            }

            // long[], ulong[] and floating-point arrays give null.
            return null;
        }

        /// <summary>
        /// Converts the object into a long array(Int64)
        /// </summary>
        public long[] ToInt64Array()
        {
            if (_Value == null || !_Value.GetType().IsArray)
            {
                return null;
            }

            long[] t02 = _Value as long[];

            if (t02 != null)
            {
                return t02;
            }

            if (_Value is byte[])
            {
                byte[] t01 = _Value as byte[];

                // Eight bytes per long; any remainder gives null.
                if (t01.Length % 8 != 0)
                {
                    return null;
                }

                int z = t01.Length / 8;
                long[] t12 = new long[z];

                for (int i = 0; i < t01.Length; i += 8)
                {
                    t12[i / 8] = BitConverter.ToInt64(t01, i);
                }

                return t12;
            }

            if (_Value is short[])
            {
                short[] t04 = _Value as short[];
                long[] t07 = new long[t04.Length];

                for (int i = 0; i < t04.Length; i += 1)
                {
                    // Shorts, ushorts and ints widen to long without loss.
                    t07[i] = t04[i];
                }

                return t07;
            }

            if (_Value is ushort[])
            {
                ushort[] t05 = _Value as ushort[];
                long[] t17 = new long[t05.Length];

                for (int i = 0; i < t05.Length; i += 1)
                {
                    t17[i] = t05[i];
                }

                return t17;
            }

            if (_Value is int[])
            {
                int[] t06 = _Value as int[];
                long[] t2 = new long[t06.Length];

                for (int i = 0; i < t06.Length; i += 1)
                {
                    t2[i] = t06[i];
                }

                return t2;
            }

            // uint[], ulong[] and floating-point arrays are not handled and give null.
            return null;
        }

        /// <summary>
        /// Converts the object into a float array(Single)
        /// </summary>
        public float[] ToSingleArray()
        {
            if (_Value == null || !_Value.GetType().IsArray)
            {
                return null;
            }

            float[] t00 = _Value as float[];

            if (t00 != null)
            {
                return t00;
            }

            if (_Value is double[])
            {
                double[] t01 = _Value as double[];
                float[] t3 = new float[t01.Length];

                for (int i = 0; i < t01.Length; i += 1)
                {
                    // Each double is rounded to the nearest float, so precision is lost and values
                    // beyond float range become infinity.
                    t3[i] = (float)t01[i];
                }

                return t3;
            }

            if (_Value is byte[])
            {
                byte[] t02 = _Value as byte[];

                if (t02.Length % 4 != 0)
                {
                    return null;
                }

                float[] t4 = new float[t02.Length / 4];

                for (int t = 0; t < t02.Length; t += 4)
                {
                    // Reads four bytes at offset t as an IEEE 754 single in machine byte order;
                    // t/4 gives the element index.
                    float f = BitConverter.ToSingle(t02, t);
                    t4[t / 4] = f;
                }

                return t4;
            }

            return null;
        }

        /// <summary>
        /// Converts the object into a double array(Double)
        /// </summary>
        public double[] ToDoubleArray()
        {
            if (_Value == null || !_Value.GetType().IsArray)
            {
                return null;
            }

            double[] t00 = _Value as double[];

            if (t00 != null)
            {
                return t00;
            }

            if (_Value is float[])
            {
                float[] t01 = _Value as float[];
                double[] t3 = new double[t01.Length];

                for (int i = 0; i < t01.Length; i += 1)
                {
                    // Widening float to double is exact.
                    t3[i] = t01[i];
                }

                return t3;
            }

            if (_Value is byte[])
            {
                byte[] t2 = _Value as byte[];

                if (t2.Length % 8 != 0)
                {
                    return null;
                }

                double[] t4 = new double[t2.Length / 8];

                for (int t = 0; t < t2.Length; t += 8)
                {
                    // Reads eight bytes at offset t as a double in machine byte order; t/8 gives
                    // the element index.
                    double d = BitConverter.ToDouble(t2, t);
                    t4[t / 8] = d;
                }

                return t4;
            }

            // Integer arrays are not converted to double and give null.
            return null;
        }

    }
}
