/*
 * Wraps one value of any type and converts it on request to a single number, a string, or an array
 * of bytes or numbers. The scalar methods unbox the value directly when its runtime type code
 * matches and otherwise hand it to System.Convert. The array methods test the runtime array type
 * in a fixed order. They return the wrapped array itself when it already has the target element
 * type, copy it element by element with casts, or reinterpret raw bytes in chunks of the element's
 * size. Inputs they do not handle give null rather than an exception.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    /// <summary>
    /// Wraps a value and converts it to other data types,
    /// either single values or arrays of numbers.
    /// </summary>
    internal struct Converter
    {
        /// <summary>
        /// The only state: the wrapped object, which may be null or any boxed value or array.
        /// Because Converter is a struct, every copy carries its own reference to this object.
        /// </summary>
        private object value;

        /// <summary>
        /// Initializes a new instance of the <see cref="Converter" /> structure.
        /// </summary>
        /// <param name="value">The value to get converted.</param>
        internal Converter(object value)
        {
            // Null is accepted here. The scalar conversions that call GetType on the value then
            // throw NullReferenceException, while the array conversions return null.
            this.value = value;
        }

        /// <summary>
        /// Sets the value of the object.
        /// </summary>
        /// <param name="value">The new value.</param>
        internal void SetValue(object value)
        {
            // Since Converter is a struct, this changes only the instance it is called on. A
            // converter passed by value, or read from a property or collection, keeps its previous
            // value.
            this.value = value;
        }

        /// <summary>
        /// Gets the value associated to the converter.
        /// </summary>
        public object Value
        {
            get
            {
                return this.value;
            }
        }

        /// <summary>
        /// Converts the value of the converter to Byte value.
        /// </summary>
        /// <returns>The value as a byte.</returns>
        public byte ToByte()
        {
            // Convert.ToByte throws OverflowException for values outside 0..255, for example 256
            // or -1, and returns 0 for a null value.
            return Convert.ToByte(this.value);
        }

        /// <summary>
        /// Converts the value of the converter to Int16 value.
        /// </summary>
        /// <returns>The value as a short.</returns>
        public short ToInt16()
        {
            // The type code is checked first because unboxing needs the exact boxed type. Casting
            // a boxed ushort straight to short would throw InvalidCastException, so each
            // same-width type gets its own unbox-then-cast branch. A null value throws here at
            // GetType.
            switch (Type.GetTypeCode(this.value.GetType()))
            {
                case TypeCode.Int16:
                    // Exact type match, so this is a plain unbox with no range check.
                    return (short)this.value;

                case TypeCode.UInt16:
                    // The bits are reinterpreted rather than range-checked in the default
                    // unchecked context, so a ushort of 65535 becomes -1 instead of throwing.
                    return (short)(ushort)this.value;

                default:
                    // Every other type goes through Convert, which is range-checked: an int of
                    // 40000 throws OverflowException, and a string such as "12" is parsed.
                    return Convert.ToInt16(this.value);
            }
        }

        /// <summary>
        /// Converts the value of the converter to UInt16 value.
        /// </summary>
        /// <returns>The value as an unsigned short.</returns>
        [CLSCompliant(false)]
        public ushort ToUInt16()
        {
            // Same pattern as ToInt16 with the roles swapped, so a boxed short is unboxed as short
            // before it is cast.
            switch (Type.GetTypeCode(this.value.GetType()))
            {
                case TypeCode.UInt16:
                    return (ushort)this.value;

                case TypeCode.Int16:
                    // Reinterprets the bits, so a short of -1 becomes 65535 instead of the
                    // OverflowException that Convert.ToUInt16 would raise.
                    return (ushort)(short)this.value;

                default:
                    // Range-checked: negative ints and values above 65535 throw OverflowException.
                    return Convert.ToUInt16(this.value);
            }
        }

        /// <summary>
        /// Converts the value of the converter to Int32 value.
        /// </summary>
        /// <returns>The value as an int.</returns>
        public int ToInt32()
        {
            // Unboxes the exact 32-bit types directly; anything else is converted with range
            // checks.
            switch (Type.GetTypeCode(this.value.GetType()))
            {
                case TypeCode.Int32:
                    return (int)this.value;

                case TypeCode.UInt32:
                    // Reinterprets the bits, so a uint of 4294967295 becomes -1 and 2147483648
                    // becomes -2147483648.
                    return (int)(uint)this.value;

                default:
                    // Smaller integer types widen without loss. A long above int.MaxValue throws
                    // OverflowException, and doubles are rounded to the nearest integer.
                    return Convert.ToInt32(this.value);
            }
        }

        /// <summary>
        /// Converts the value of the converter to UInt32 value.
        /// </summary>
        /// <returns>The value as an unsigned int.</returns>
        [CLSCompliant(false)]
        public uint ToUInt32()
        {
            // Mirrors ToInt32: the exact 32-bit types are unboxed, everything else goes through
            // Convert.
            switch (Type.GetTypeCode(this.value.GetType()))
            {
                case TypeCode.UInt32:
                    return (uint)this.value;

                case TypeCode.Int32:
                    // Reinterprets the bits, so an int of -1 becomes 4294967295.
                    return (uint)(int)this.value;

                default:
                    // Negative values of other types, such as a short of -1 or a long of -5, throw
                    // OverflowException here.
                    return Convert.ToUInt32(this.value);
            }
        }

        /// <summary>
        /// Converts the value of the converter to single (float) value.
        /// </summary>
        /// <returns>The value as a single.</returns>
        public float ToSingle()
        {
            // Convert.ToSingle accepts numeric types and parseable strings; a double outside float
            // range becomes infinity rather than throwing.
            return Convert.ToSingle(this.value);
        }

        /// <summary>
        /// Converts the value of the converter to double value.
        /// </summary>
        /// <returns>The value as a double.</returns>
        public double ToDouble()
        {
            return Convert.ToDouble(this.value);
        }

        /// <summary>
        /// Converts the value of the converter to string value.
        /// </summary>
        /// <returns>The value as a string.</returns>
        public override string ToString()
        {
            // A byte array is decoded as a whole rather than formatted, so it does not print as
            // its type name the way Convert.ToString would.
            byte[] b = this.value as byte[];
            if (b != null)
            {
                // The entire array is handed to wcriyt.lsbwzl.GetString.
                return wcriyt.lsbwzl.GetString(b);
            }

            // Every non-byte-array value, including scalars and other arrays, is formatted by
            // Convert.ToString.
            return Convert.ToString(this.value);
        }

        /// <summary>
        /// Converts the value of the converter to an array of bytes.
        /// </summary>
        /// <returns>The value as an array of bytes.</returns>
        public byte[] ToByteArray()
        {
            // Null maps to null instead of throwing, and the same holds in each array conversion
            // below.
            if (this.value == null)
            {
                return null;
            }

            // Arrays are copied as raw memory, while the only non-array values accepted are a
            // string and a boxed int.
            if (value.GetType().IsArray)
            {
                if (this.value is byte[])
                {
                    // Returns the same array instance, so a caller that writes into the result
                    // also changes the wrapped value.
                    return value as byte[]; // no conversion needed.
                }
                else if (this.value is short[])
                {
                    short[] shortValue = this.value as short[];
                    // The output length is the element count times the element size in bytes: a
                    // short[] of 3 elements gives 6 bytes.
                    byte[] cur = new byte[shortValue.Length * 2];

                    // Buffer.BlockCopy copies bytes in machine order. On a little-endian machine
                    // the shorts {1, -1} become {0x01, 0x00, 0xFF, 0xFF}.
                    Buffer.BlockCopy(shortValue, 0, cur, 0, cur.Length);
                    return cur;
                }
                else if (this.value is ushort[])
                {
                    ushort[] shortValue = this.value as ushort[];
                    byte[] cur = new byte[shortValue.Length * 2];

                    Buffer.BlockCopy(shortValue, 0, cur, 0, cur.Length);
                    return cur;
                }
                else if (this.value is int[])
                {
                    int[] shortValue = this.value as int[];
                    // Four bytes per element, so an int[] of 2 becomes 8 bytes.
                    byte[] cur = new byte[shortValue.Length * 4];

                    Buffer.BlockCopy(shortValue, 0, cur, 0, cur.Length);
                    return cur;
                }
                else if (this.value is uint[])
                {
                    uint[] shortValue = this.value as uint[];
                    byte[] cur = new byte[shortValue.Length * 4];

                    Buffer.BlockCopy(shortValue, 0, cur, 0, cur.Length);
                    return cur;
                }
                else if (this.value is long[])
                {
                    long[] longValue = this.value as long[];
                    // Eight bytes per element for the 64-bit integer arrays.
                    byte[] cur = new byte[longValue.Length * 8];

                    Buffer.BlockCopy(longValue, 0, cur, 0, cur.Length);
                    return cur;
                }
                else if (this.value is ulong[])
                {
                    ulong[] longValue = this.value as ulong[];
                    byte[] cur = new byte[longValue.Length * 8];

                    Buffer.BlockCopy(longValue, 0, cur, 0, cur.Length);
                    return cur;
                }
                else if (this.value is float[])
                {
                    float[] singleValue = this.value as float[];
                    // Floats are copied as their IEEE 754 bit patterns, not rounded to integers,
                    // so 1.0f contributes the 4 bytes of its bit pattern.
                    byte[] cur = new byte[singleValue.Length * 4];

                    Buffer.BlockCopy(singleValue, 0, cur, 0, cur.Length);
                    return cur;
                }
                else if (this.value is double[])
                {
                    double[] valuetoCopy = this.value as double[];
                    // Doubles likewise contribute their 8-byte IEEE 754 bit patterns.
                    byte[] cur = new byte[valuetoCopy.Length * 8];

                    Buffer.BlockCopy(valuetoCopy, 0, cur, 0, cur.Length);
                    return cur;
                }
            }
            else
            {
                if (this.value is string)
                {
                    // A string becomes whatever wcriyt.lsbwzl.GetBytes returns for it.
                    return wcriyt.lsbwzl.GetBytes(this.value as string);
                }
                else if (this.value is int)
                {
                    // A boxed int becomes 4 bytes in machine order. Other scalars, including
                    // short, long and double, are not matched and fall through to null.
                    return BitConverter.GetBytes((int)this.value);
                }
            }

            // Reached for unhandled array element types such as char[] or bool[] and for unhandled
            // scalars, so callers must expect null as well as an array.
            return null;
        }

        /// <summary>
        /// Converts the value of the converter to an array of bytes,
        /// casting each element to a byte.
        /// </summary>
        /// <returns>The value as an array of bytes.</returns>
        public byte[] ToTruncatedByteArray()
        {
            // Unlike ToByteArray, this keeps one output byte per input element rather than every
            // byte of it.
            if (this.value == null)
            {
                return null;
            }

            if (value.GetType().IsArray)
            {
                if (this.value is byte[])
                {
                    // The same instance is returned, with no copy.
                    return value as byte[]; // no conversion needed.
                }
                else if (this.value is short[])
                {
                    short[] temp = this.value as short[];
                    // The output has as many bytes as the input has elements.
                    byte[] cur = new byte[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        // The cast keeps only the low 8 bits: 300 becomes 44 and -1 becomes 255.
                        cur[i] = (byte)temp[i];
                    }

                    return cur;
                }
                else if (this.value is ushort[])
                {
                    ushort[] temp = this.value as ushort[];
                    byte[] cur = new byte[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Same truncation for ushort: 65535 becomes 255.
                        cur[i] = (byte)temp[i];
                    }

                    return cur;
                }
                else if (this.value is int[])
                {
                    int[] temp = this.value as int[];
                    byte[] cur = new byte[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        // For ints only the low byte survives, so 256 becomes 0 and 511 becomes
                        // 255.
                        cur[i] = (byte)temp[i];
                    }

                    return cur;
                }
                else if (this.value is uint[])
                {
                    uint[] temp = this.value as uint[];
                    byte[] cur = new byte[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Same low-byte truncation for uint values.
                        cur[i] = (byte)temp[i];
                    }

                    return cur;
                }
            }
            else
            {
                if (this.value is string)
                {
                    // A string goes through wcriyt.lsbwzl.GetBytes exactly as in ToByteArray.
                    return wcriyt.lsbwzl.GetBytes(this.value as string);
                }
            }

            // Arrays of long, float or double and all other scalars give null here.
            return null;
        }

        /// <summary>
        /// Converts the value of the converter to a list of short values.
        /// </summary>
        /// <returns>The value as an array of short values.</returns>
        public short[] ToInt16Array()
        {
            // Converts to short[] from bytes by reinterpretation and from other integer arrays by
            // per-element casts.
            if (this.value == null)
            {
                return null;
            }

            if (value.GetType().IsArray)
            {
                if (this.value is short[])
                {
                    // Returns the wrapped array itself, not a copy.
                    return this.value as short[];
                }
                else if (this.value is byte[])
                {
                    byte[] baseBytes = this.value as byte[];

                    // The bytes must split evenly into 2-byte elements; a 5-byte array yields null
                    // rather than a partial result.
                    if (baseBytes.Length % 2 != 0)
                    {
                        return null;
                    }

                    // For example, 6 bytes give 3 shorts read from offsets 0, 2 and 4.
                    int cr = baseBytes.Length / 2;
                    short[] cur = new short[cr];
                    int i = 0, j = 0;

                    // i counts output elements while j advances 2 bytes at a time through the
                    // input.
                    for (; i < cr; ++i, j += 2)
                    {
                        // BitConverter reads in machine order, so on a little-endian machine the
                        // bytes {0x34, 0x12} give 0x1234, which is 4660.
                        short value = BitConverter.ToInt16(baseBytes, j);

                        switch (i)
                        {
                            default:
                                {
                                    cur[i] = value;
                                    break;
                                }
                        }
                    }

                    return cur;
                }
                else if (this.value is ushort[])
                {
                    ushort[] temp = this.value as ushort[];
                    short[] cur = new short[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Reinterprets the bits: 65535 becomes -1 and 32768 becomes -32768.
                        cur[i] = (short)temp[i];
                    }

                    return cur;
                }
                else if (this.value is int[])
                {
                    int[] temp = this.value as int[];
                    short[] cur = new short[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Keeps the low 16 bits of each int: 70000 becomes 4464 (70000 - 65536),
                        // and 32768 becomes -32768.
                        cur[i] = (short)temp[i];
                    }

                    return cur;
                }
                else if (this.value is uint[])
                {
                    uint[] uintValue = this.value as uint[];
                    short[] cur = new short[uintValue.Length];
                    int i = 0;

                    for (; i < uintValue.Length; i++)
                    {
                        // The same low-16-bit truncation applies to uint elements.
                        cur[i] = (short)uintValue[i];
                    }

                    return cur;
                }
            }

            // Arrays of long, float or double, and every non-array value, give null.
            return null;
        }

        /// <summary>
        /// Converts the value of the converter to a list of unsigned short values.
        /// </summary>
        /// <returns>The value as an array of unsigned short values.</returns>
        [CLSCompliant(false)]
        public ushort[] ToUInt16Array()
        {
            // The same structure as ToInt16Array, with ushort as the target type.
            if (this.value == null)
            {
                return null;
            }

            if (value.GetType().IsArray)
            {
                if (this.value is ushort[])
                {
                    // Returns the wrapped array itself.
                    return this.value as ushort[];
                }
                else if (this.value is byte[])
                {
                    byte[] baseBytes = this.value as byte[];

                    // An odd byte count cannot form whole 2-byte elements, so the result is null.
                    if (baseBytes.Length % 2 != 0)
                    {
                        return null;
                    }

                    int cr = baseBytes.Length / 2;
                    ushort[] cur = new ushort[cr];
                    int i = 0, j = 0;

                    for (; i < cr; ++i, j += 2)
                    {
                        // Reads 2 bytes at offset j in machine order: {0xFF, 0xFF} gives 65535.
                        ushort value = BitConverter.ToUInt16(baseBytes, j);

                        switch (i)
                        {
                            default:
                                {
                                    cur[i] = value;
                                    break;
                                }
                        }
                    }

                    return cur;
                }
                else if (this.value is short[])
                {
                    short[] temp = this.value as short[];
                    ushort[] cur = new ushort[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        // A short of -1 becomes 65535, since the cast reinterprets the bits.
                        cur[i] = (ushort)temp[i];
                    }

                    return cur;
                }
                else if (this.value is int[])
                {
                    int[] temp = this.value as int[];
                    ushort[] cur = new ushort[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Keeps the low 16 bits of each int: -1 becomes 65535 and 65536 becomes 0.
                        cur[i] = (ushort)temp[i];
                    }

                    return cur;
                }
                else if (this.value is uint[])
                {
                    uint[] uintValue = this.value as uint[];
                    ushort[] cur = new ushort[uintValue.Length];
                    int i = 0;

                    for (; i < uintValue.Length; i++)
                    {
                        // The same truncation applies to uint elements: 65537 becomes 1.
                        cur[i] = (ushort)uintValue[i];
                    }

                    return cur;
                }
            }

            // Non-array values and unhandled element types give null.
            return null;
        }

        /// <summary>
        /// Converts the value of the converter to a list of int values.
        /// </summary>
        /// <returns>The value as an array of int values.</returns>
        public int[] ToInt32Array()
        {
            // Converts to int[] from raw bytes or from other integer arrays. The narrower types
            // widen exactly, and the wider ones are truncated.
            if (this.value == null)
            {
                return null;
            }

            if (value.GetType().IsArray)
            {
                if (this.value is int[])
                {
                    // Returns the wrapped array itself.
                    return this.value as int[];
                }
                else if (this.value is byte[])
                {
                    byte[] baseBytes = this.value as byte[];

                    // The byte count must be a multiple of 4; 10 bytes yield null.
                    if (baseBytes.Length % 4 != 0)
                    {
                        return null;
                    }

                    // For example, 8 bytes give 2 ints read from offsets 0 and 4.
                    int cr = baseBytes.Length / 4;
                    int[] cur = new int[cr];
                    int i = 0, j = 0;

                    for (; i < cr; ++i, j += 4)
                    {
                        // Reads 4 bytes in machine order: {0x01, 0x00, 0x00, 0x00} gives 1 on a
                        // little-endian machine.
                        int value = BitConverter.ToInt32(baseBytes, j);

                        switch (i)
                        {
                            default:
                                {
                                    cur[i] = value;
                                    break;
                                }
                        }
                    }

                    return cur;
                }
                else if (this.value is short[])
                {
                    short[] temp = this.value as short[];
                    int[] cur = new int[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        // The implicit widening keeps the sign, so -1 stays -1.
                        cur[i] = temp[i];
                    }

                    return cur;
                }
                else if (this.value is ushort[])
                {
                    ushort[] temp = this.value as ushort[];
                    int[] cur = new int[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Widening from ushort always fits, so 65535 stays 65535.
                        cur[i] = temp[i];
                    }

                    return cur;
                }
                else if (this.value is uint[])
                {
                    uint[] uintValue = this.value as uint[];
                    int[] cur = new int[uintValue.Length];
                    int i = 0;

                    for (; i < uintValue.Length; i++)
                    {
                        // Reinterprets the bits: 4294967295 becomes -1.
                        cur[i] = (int)uintValue[i];
                    }

                    return cur;
                }
                else if (this.value is ulong[])
                {
                    ulong[] ulongValue = this.value as ulong[];
                    int[] cur = new int[ulongValue.Length];
                    int i = 0;

                    for (; i < ulongValue.Length; i++)
                    {
                        // Keeps the low 32 bits: 4294967296 becomes 0.
                        cur[i] = (int)ulongValue[i];
                    }

                    return cur;
                }
            }

            // A long[] is not among the handled types and yields null, as do float and double
            // arrays.
            return null;
        }

        /// <summary>
        /// Converts the value of the converter to a list of unsigned int values.
        /// </summary>
        /// <returns>The value as an array of unsigned int values.</returns>
        [CLSCompliant(false)]
        public uint[] ToUInt32Array()
        {
            // Converts to uint[] using the same byte-chunking and per-element casts as
            // ToInt32Array.
            if (this.value == null)
            {
                return null;
            }

            if (value.GetType().IsArray)
            {
                if (this.value is uint[])
                {
                    // Returns the wrapped array itself.
                    return this.value as uint[];
                }
                else if (this.value is byte[])
                {
                    byte[] baseBytes = this.value as byte[];

                    // The bytes must split evenly into 4-byte elements, otherwise the result is
                    // null.
                    if (baseBytes.Length % 4 != 0)
                    {
                        return null;
                    }

                    int cr = baseBytes.Length / 4;
                    uint[] cur = new uint[cr];
                    int i = 0, j = 0;

                    for (; i < cr; ++i, j += 4)
                    {
                        // Reads 4 bytes at offset j in machine order.
                        uint value = BitConverter.ToUInt32(baseBytes, j);

                        switch (i)
                        {
                            default:
                                {
                                    cur[i] = value;
                                    break;
                                }
                        }
                    }

                    return cur;
                }
                else if (this.value is short[])
                {
                    short[] temp = this.value as short[];
                    uint[] cur = new uint[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Negative shorts are sign-extended before reinterpretation, so -1 becomes
                        // 4294967295 rather than 65535.
                        cur[i] = (uint)temp[i];
                    }

                    return cur;
                }
                else if (this.value is ushort[])
                {
                    ushort[] temp = this.value as ushort[];
                    uint[] cur = new uint[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Widening from ushort is exact.
                        cur[i] = temp[i];
                    }

                    return cur;
                }
                else if (this.value is int[])
                {
                    int[] intValue = this.value as int[];
                    uint[] cur = new uint[intValue.Length];
                    int i = 0;

                    for (; i < intValue.Length; i++)
                    {
                        // An int of -1 becomes 4294967295, since the cast reinterprets the bits.
                        cur[i] = (uint)intValue[i];
                    }

                    return cur;
                }
            }

            // Arrays of long, ulong, float or double give null.
            return null;
        }

        /// <summary>
        /// Converts the value of the converter to a list of long values.
        /// </summary>
        /// <returns>The value as an array of long values.</returns>
        public long[] ToInt64Array()
        {
            // Converts to long[] from 8-byte chunks or by widening 16- and 32-bit signed and
            // unsigned arrays.
            if (this.value == null)
            {
                return null;
            }

            if (value.GetType().IsArray)
            {
                if (this.value is long[])
                {
                    // Returns the wrapped array itself.
                    return this.value as long[];
                }
                else if (this.value is byte[])
                {
                    byte[] baseBytes = this.value as byte[];

                    // The byte count must be a multiple of 8; 12 bytes yield null.
                    if (baseBytes.Length % 8 != 0)
                    {
                        return null;
                    }

                    int cr = baseBytes.Length / 8;
                    long[] cur = new long[cr];
                    int i = 0, j = 0;

                    for (; i < cr; ++i, j += 8)
                    {
                        // Reads 8 bytes at offset j in machine order.
                        long value = BitConverter.ToInt64(baseBytes, j);

                        switch (i)
                        {
                            default:
                                {
                                    cur[i] = value;
                                    break;
                                }
                        }
                    }

                    return cur;
                }
                else if (this.value is short[])
                {
                    short[] temp = this.value as short[];
                    long[] cur = new long[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Each short, ushort and int element widens into long with no loss.
                        cur[i] = temp[i];
                    }

                    return cur;
                }
                else if (this.value is ushort[])
                {
                    ushort[] temp = this.value as ushort[];
                    long[] cur = new long[temp.Length];

                    for (int i = 0; i < temp.Length; i++)
                    {
                        cur[i] = temp[i];
                    }

                    return cur;
                }
                else if (this.value is int[])
                {
                    int[] temp = this.value as int[];
                    long[] cur = new long[temp.Length];
                    int i = 0;

                    for (; i < temp.Length; i++)
                    {
                        cur[i] = temp[i];
                    }

                    return cur;
                }
            }

            // Arrays of uint and ulong are not handled and give null, as do non-array values.
            return null;
        }

        /// <summary>
        /// Converts the value of the converter to a list of float values.
        /// </summary>
        /// <returns>The value as an array of float values.</returns>
        public float[] ToSingleArray()
        {
            // Converts only from float[], double[] or raw bytes; integer arrays give null.
            if (this.value == null)
            {
                return null;
            }

            if (value.GetType().IsArray)
            {
                if (this.value is float[])
                {
                    // Returns the wrapped array itself.
                    return this.value as float[];
                }
                else if (this.value is double[])
                {
                    double[] baseValue = this.value as double[];
                    float[] cur = new float[baseValue.Length];
                    int i = 0;

                    for (; i < baseValue.Length; i++)
                    {
                        // Narrowing rounds to the nearest float, and doubles beyond float range
                        // become infinity: 1e300 becomes PositiveInfinity.
                        cur[i] = (float)baseValue[i];
                    }

                    return cur;
                }
                else if (this.value is byte[])
                {
                    byte[] baseBytes = this.value as byte[];

                    // The byte count must be a multiple of 4 to form whole floats.
                    if (baseBytes.Length % 4 != 0)
                    {
                        return null;
                    }

                    int index = 0;
                    int cr = baseBytes.Length / 4;
                    float[] cur = new float[cr];
                    int pos = 0;

                    for (; index < cr; index++)
                    {
                        // Interprets 4 bytes at pos as an IEEE 754 single in machine order.
                        float singleValue = BitConverter.ToSingle(baseBytes, pos);

                        switch (index)
                        {
                            default:
                                {
                                    cur[index] = singleValue;
                                    break;
                                }
                        }

                        // pos tracks the byte offset separately from index, advancing one float
                        // width per element.
                        pos += 4;
                    }

                    return cur;
                }
            }

            // Integer arrays and non-array values give null.
            return null;
        }

        /// <summary>
        /// Converts the value of the converter to a list of double values.
        /// </summary>
        /// <returns>The value as an array of double values.</returns>
        public double[] ToDoubleArray()
        {
            // Converts only from double[], float[] or raw bytes.
            if (this.value == null)
            {
                return null;
            }

            if (value.GetType().IsArray)
            {
                if (this.value is double[])
                {
                    // Returns the wrapped array itself.
                    return this.value as double[];
                }
                else if (this.value is float[])
                {
                    float[] baseValue = this.value as float[];
                    double[] cur = new double[baseValue.Length];
                    int i = 0;

                    for (; i < baseValue.Length; i++)
                    {
                        // Widening from float is exact, so every float value, including infinities
                        // and NaN, carries over.
                        cur[i] = baseValue[i];
                    }

                    return cur;
                }
                else if (this.value is byte[])
                {
                    byte[] baseBytes = this.value as byte[];

                    // The byte count must be a multiple of 8; a 4-byte array yields null.
                    if (baseBytes.Length % 8 != 0)
                    {
                        return null;
                    }

                    int index = 0;
                    int cr = baseBytes.Length / 8;
                    double[] cur = new double[cr];
                    int pos = 0;

                    for (; index < cr; index++)
                    {
                        // Interprets 8 bytes at pos as an IEEE 754 double in machine order.
                        double doubleValue = BitConverter.ToDouble(baseBytes, pos);

                        switch (index)
                        {
                            default:
                                {
                                    cur[index] = doubleValue;
                                    break;
                                }
                        }

                        // pos moves forward one double width per element.
                        pos += 8;
                    }

                    return cur;
                }
            }

            // Integer arrays and non-array values give null.
            return null;
        }
    }
}
