/*
 * Reads two lookup tables from resources embedded in the executing assembly and serves values from
 * them. EncodedStrings builds a dictionary of strings keyed by a number derived from each string's
 * offset in the stream. EncodedConstants loads arrays of int, long, float and double values, and
 * can also rebuild typed arrays from byte buffers. Both pass every stream through orrbkx.jcomqg
 * before reading it. Both load in a static constructor, so loading happens once, on first use, and
 * any failure there surfaces as a TypeInitializationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
namespace Iron.BarCode.Extensions;
internal sealed partial class EncodedStrings
{
    private delegate string ResourceNameDecoder(int key);

    private sealed partial class StringTable
    {
        /// <summary>
        /// Assigned before Instance in the static constructor, because the private constructor
        /// calls it to name the resource.
        /// </summary>
        private static readonly ResourceNameDecoder resourceNameDecoder;

        public static readonly StringTable Instance;

        static StringTable()
        {
            resourceNameDecoder = DecodeResourceName;
            Instance = new StringTable();
        }

        /// <summary>
        /// Reads length-prefixed strings with ReadString until the end of the stream. Each key is
        /// the string's start position plus 16, XOR 35946; a string starting at position 0 gets 16
        /// ^ 35946 = 35962. Start positions differ and XOR is reversible, so keys never collide.
        /// The stream must support Length and Position.
        /// </summary>
        private StringTable()
        {
            Stream stream = orrbkx.jcomqg(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceNameDecoder(0)));
            long length = stream.Length;
            BinaryReader reader = new BinaryReader(stream);
            lnblws = new Dictionary<int, string>();
            while (stream.Position < length)
            {
                lnblws.Add(((int)stream.Position + 16) ^ 35946, reader.ReadString());
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for any id that was not produced by the offset rule above.
        /// </summary>
        public string Get(int id)
        {
            return lnblws[id];
        }
    }

    public static string Lookup(int id)
    {
        return StringTable.Instance.Get(id);
    }

    /// <summary>
    /// Walks the array from its last index down to zero and XORs each character with 114 and then
    /// with key. The constructor passes key 0, so only the 114 step changes the characters.
    /// </summary>
    public static string DecodeResourceName(int key)
    {
        char[] array = "".ToCharArray();
        int index = array.Length;
        while ((index -= 1) >= 0)
        {
            array[index] = (char)(array[index] ^ 114 ^ key);
        }
        return new string(array);
    }
}
internal class EncodedConstants
{
    private delegate string ResourceNameProvider();

    /// <summary>
    /// Each getter indexes straight into a loaded array; an index past the end throws
    /// IndexOutOfRangeException. The long, float and double arrays stay null when the resource
    /// declared no entries, and reading them then throws NullReferenceException.
    /// </summary>
    public static int GetInt32(int index)
    {
        return ConstantTable.Instance.Int32Values[index];
    }

    public static long GetInt64(int index)
    {
        return ConstantTable.Instance.Int64Values[index];
    }

    public static float GetSingle(int index)
    {
        return ConstantTable.Instance.SingleValues[index];
    }

    public static double GetDouble(int index)
    {
        return ConstantTable.Instance.DoubleValues[index];
    }

    /// <summary>
    /// Parses a byte buffer with the same ReadArray layout, and disposes the stream returned by
    /// orrbkx.jcomqg afterwards.
    /// </summary>
    public static Array GetArray(byte[] data)
    {
        using (Stream stream = orrbkx.jcomqg(new MemoryStream(data)))
        {
            return ConstantTable.ReadArray(stream);
        }
    }

    /// <summary>
    /// Uses the same reverse walk as the string table, with a fixed XOR of 94 and no key.
    /// </summary>
    public static string DecodeResourceName()
    {
        char[] array = "".ToCharArray();
        int index = array.Length;
        while ((index -= 1) >= 0)
        {
            array[index] = (char)(array[index] ^ 94);
        }
        return new string(array);
    }

    private sealed class ConstantTable
    {
        /// <summary>
        /// Assigned before Instance, for the same ordering reason as in the string table.
        /// </summary>
        private static readonly ResourceNameProvider resourceNameProvider;

        public static readonly ConstantTable Instance;

        internal int[] Int32Values;

        internal long[] Int64Values;

        internal float[] SingleValues;

        internal double[] DoubleValues;

        static ConstantTable()
        {
            resourceNameProvider = DecodeResourceName;
            Instance = new ConstantTable();
        }

        private ConstantTable()
        {
            Stream stream = orrbkx.jcomqg(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceNameProvider()));
            Load(stream);
        }

        /// <summary>
        /// Reads four sections in a fixed order: int, long, float, double. Each section starts with
        /// a count XORed with its own constant, followed by that many values. The int array is
        /// always created, so a negative count there throws OverflowException. The other three are
        /// created only when their count is positive.
        /// </summary>
        private void Load(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);

            int count = reader.ReadInt32() ^ 458297376;
            Int32Values = new int[count];
            while ((count -= 1) >= 0)
            {
                // Filling runs from the last index down, so the first value in the stream lands at
                // the highest index. Ints and longs are also unmasked by XOR, while floats and
                // doubles are read as stored.
                Int32Values[count] = reader.ReadInt32() ^ 1996080958;
            }

            count = reader.ReadInt32() ^ 1273439885;
            if (count > 0)
            {
                Int64Values = new long[count];
                while ((count -= 1) >= 0)
                {
                    Int64Values[count] = reader.ReadInt64() ^ 1475599498L;
                }
            }

            count = reader.ReadInt32() ^ 365701668;
            if (count > 0)
            {
                SingleValues = new float[count];
                while ((count -= 1) >= 0)
                {
                    SingleValues[count] = reader.ReadSingle();
                }
            }

            count = reader.ReadInt32() ^ 1890111644;
            if (count > 0)
            {
                DoubleValues = new double[count];
                while ((count -= 1) >= 0)
                {
                    DoubleValues[count] = reader.ReadDouble();
                }
            }
        }

        /// <summary>
        /// The layout is a masked element count, a type name and a kind byte. Kinds 1 and 2 return
        /// byte and char arrays directly; the type name is still read so that the stream advances
        /// past it. Other kinds build an array of the named type, and Type.GetType with true throws
        /// if that type cannot be found.
        /// </summary>
        internal static Array ReadArray(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            int count = reader.ReadInt32() ^ 1031790881;
            string typeName = reader.ReadString();
            byte kind = reader.ReadByte();
            if (kind == 1)
            {
                byte[] bytes = new byte[count];
                reader.Read(bytes, 0, count);
                return bytes;
            }
            if (kind == 2)
            {
                return reader.ReadChars(count);
            }
            Array result = Array.CreateInstance(Type.GetType(typeName, true), count);
            ReadElements(kind, result, count, reader);
            return result;
        }

        /// <summary>
        /// Kinds 3 to 13 map to BinaryReader reads for bool, double, short, int, long, sbyte,
        /// float, ushort, uint, ulong and decimal. An unknown kind throws only once an element is
        /// read, so a count of 0 returns an empty array. SetValue throws if a value cannot be
        /// stored in the array's element type.
        /// </summary>
        private static void ReadElements(byte kind, Array array, int count, BinaryReader reader)
        {
            for (int index = 0; index < count; index++)
            {
                object value;
                switch (kind)
                {
                    case 3:
                        value = reader.ReadBoolean();
                        break;
                    case 4:
                        value = reader.ReadDouble();
                        break;
                    case 5:
                        value = reader.ReadInt16();
                        break;
                    case 6:
                        value = reader.ReadInt32();
                        break;
                    case 7:
                        value = reader.ReadInt64();
                        break;
                    case 8:
                        value = reader.ReadSByte();
                        break;
                    case 9:
                        value = reader.ReadSingle();
                        break;
                    case 10:
                        value = reader.ReadUInt16();
                        break;
                    case 11:
                        value = reader.ReadUInt32();
                        break;
                    case 12:
                        value = reader.ReadUInt64();
                        break;
                    case 13:
                        value = reader.ReadDecimal();
                        break;
                    default:
                        throw new InvalidOperationException();
                }
                array.SetValue(value, index);
            }
        }
    }
}
