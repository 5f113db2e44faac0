/*
 * Supplies numeric constants and typed arrays unpacked from compressed data embedded in the
 * assembly. The nested Table singleton is built on first use: its static constructor sets the
 * resource-name delegate and then creates the instance. The instance constructor decompresses the
 * manifest resource and fills four arrays of int, long, float and double. The public getters index
 * into those arrays. ReadArray instead decompresses caller-supplied bytes and rebuilds one array
 * from them.
 */
using System;
using System.IO;
using System.Reflection;

namespace Iron.BarCode.Extensions;

internal class ConstantTable
{
    private delegate string NameProvider();

    private sealed class Table
    {
        private static readonly NameProvider resourceName;

        public static readonly Table Instance;

        internal int[] ints;

        internal long[] longs;

        internal float[] floats;

        internal double[] doubles;

        static Table()
        {
            // resourceName must be assigned before Instance, because the Table constructor calls
            // it; with these lines swapped the constructor would invoke a null delegate.
            resourceName = ResourceName;
            Instance = new Table();
        }

        private Table()
        {
            // The decompressed stream is disposed as soon as Load returns, and Load keeps no
            // reference to it.
            using (MemoryStream memoryStream = ResourceCompression.Decompress(typeof(Table).GetTypeInfo().Assembly.GetManifestResourceStream(resourceName())))
            {
                Load(memoryStream);
            }
        }

        /// <summary>
        /// Each section is an Int32 count XORed with its own key, followed by that many elements.
        /// The sections share one reader position, so they must stay in the order int, long, float,
        /// double.
        /// </summary>
        private void Load(Stream stream)
        {
            BinaryReader binaryReader = new BinaryReader(stream);

            int length = binaryReader.ReadInt32() ^ 567919167;
            // If the unmasked count is zero or negative, the array stays null, so a later getter
            // for that section throws NullReferenceException rather than IndexOutOfRangeException.
            if (length > 0)
            {
                ints = new int[length];
                // Elements are filled from last to first: with a count of 3 the loop writes
                // indexes 2, 1 and 0 in that order, so the first value in the stream lands at the
                // highest index.
                while ((length -= 1) >= 0)
                {
                    ints[length] = binaryReader.ReadInt32() ^ 0x7F5BD623;
                }
            }

            length = binaryReader.ReadInt32() ^ 1668840;
            if (length > 0)
            {
                longs = new long[length];
                while ((length -= 1) >= 0)
                {
                    longs[length] = binaryReader.ReadInt64() ^ 842979923L;
                }
            }

            length = binaryReader.ReadInt32() ^ 1407922400;
            if (length > 0)
            {
                floats = new float[length];
                while ((length -= 1) >= 0)
                {
                    // Unlike ints and longs, float and double values are read without an XOR mask.
                    floats[length] = binaryReader.ReadSingle();
                }
            }

            length = binaryReader.ReadInt32() ^ 170739234;
            if (length > 0)
            {
                doubles = new double[length];
                while ((length -= 1) >= 0)
                {
                    doubles[length] = binaryReader.ReadDouble();
                }
            }
        }

        /// <summary>
        /// The layout is a type-name string, an XOR-masked Int32 length, then a kind byte that
        /// chooses how the elements are encoded.
        /// </summary>
        internal static Array ReadArray(MemoryStream stream)
        {
            BinaryReader binaryReader = new BinaryReader(stream);
            string typeName = binaryReader.ReadString();
            int length = binaryReader.ReadInt32() ^ 1094751751;
            byte kind = binaryReader.ReadByte();
            // Because throwOnError is true, a type name that cannot be resolved throws here. This
            // happens even for kinds 1 and 2, which never use the resolved type.
            Type elementType = Type.GetType(typeName, true);
            if (kind == 1)
            {
                byte[] bytes = new byte[length];
                binaryReader.Read(bytes, 0, length);
                return bytes;
            }

            if (kind == 2)
            {
                return binaryReader.ReadChars(length);
            }

            // Kinds 3 to 13 go through FillArray, which boxes each value and stores it with
            // SetValue. The resolved element type must accept the value read for that kind, or
            // SetValue throws.
            Array array = Array.CreateInstance(elementType, length);
            FillArray(kind, array, length, binaryReader);
            return array;
        }

        private static void FillArray(byte kind, Array array, int length, BinaryReader reader)
        {
            for (int index = 0; index < length; index++)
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
                        // Any kind outside 3 to 13 ends the read with InvalidOperationException.
                        throw new InvalidOperationException();
                }

                array.SetValue(value, index);
            }
        }
    }

    /// <summary>
    /// The first call to any getter runs Table's static initialisation, which loads the whole
    /// resource. An index outside the loaded section throws.
    /// </summary>
    public static int GetInt32(int index)
    {
        return Table.Instance.ints[index];
    }

    public static long GetInt64(int index)
    {
        return Table.Instance.longs[index];
    }

    public static float GetSingle(int index)
    {
        return Table.Instance.floats[index];
    }

    public static double GetDouble(int index)
    {
        return Table.Instance.doubles[index];
    }

    /// <summary>
    /// Calling Table.ReadArray also triggers Table's static initialisation, so the embedded
    /// resource is loaded even when only this method is used.
    /// </summary>
    public static Array ReadArray(byte[] data)
    {
        using MemoryStream stream = ResourceCompression.Decompress(new MemoryStream(data));
        return Table.ReadArray(stream);
    }

    public static string ResourceName()
    {
        // The name is built by XORing each character with a fixed character, working from the last
        // index to the first.
        char[] array = "\u000b&\u0015&\f".ToCharArray();
        for (int num = array.Length; (num -= 1) >= 0; array[num] ^= '`')
        {
        }

        return new string(array);
    }
}
