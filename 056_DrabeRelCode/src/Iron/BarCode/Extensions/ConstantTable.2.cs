/*
 * Loads typed constant tables from an embedded manifest resource and serves them by index, and
 * also rebuilds typed arrays from packed byte blobs. The first call to any Get method runs the
 * nested Data type's static initializer, which resolves the resource name, unpacks the stream and
 * fills the tables once. Later calls only index those arrays.
 */
using System;
using System.IO;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    internal class ConstantTable
    {
        /// <summary>
        /// An index past the loaded table throws IndexOutOfRangeException; if the resource held no
        /// Int32 entries, the array was never created and the lookup throws NullReferenceException.
        /// </summary>
        public static int GetInt32(int index)
        {
            return Data.Instance.Int32Values[index];
        }

        public static long GetInt64(int index)
        {
            return Data.Instance.Int64Values[index];
        }

        public static float GetSingle(int index)
        {
            return Data.Instance.SingleValues[index];
        }

        public static double GetDouble(int index)
        {
            return Data.Instance.DoubleValues[index];
        }

        /// <summary>
        /// Runs the bytes through the same unpack step as the resource and disposes the unpacked
        /// stream once parsing ends.
        /// </summary>
        public static Array ReadArray(byte[] data)
        {
            using (var stream = ResourceStreamReader.Unpack(new MemoryStream(data)))
            {
                return Data.ReadArray(stream);
            }
        }

        /// <summary>
        /// Each character of the literal is XOR-ed with 123 on its own, so the backward loop order
        /// does not change the name.
        /// </summary>
        public static string GetResourceName()
        {
            var chars = "\u0014:\u0002-".ToCharArray();
            for (var i = chars.Length - 1; i >= 0; i--)
            {
                chars[i] = (char)(chars[i] ^ 123);
            }
            return new string(chars);
        }

        public ConstantTable()
        {
        }

        private sealed class Data
        {
            private static readonly ResourceNameResolver NameResolver;
            public static readonly Data Instance;
            internal int[] Int32Values;
            internal long[] Int64Values;
            internal float[] SingleValues;
            internal double[] DoubleValues;

            /// <summary>
            /// NameResolver must be assigned before Instance because the Data constructor calls it;
            /// the runtime runs this initializer once, on first use of Data.
            /// </summary>
            static Data()
            {
                NameResolver = new ResourceNameResolver(GetResourceName);
                Instance = new Data();
            }

            private Data()
            {
                var stream = ResourceStreamReader.Unpack(typeof(Data).GetTypeInfo().Assembly.GetManifestResourceStream(NameResolver()));
                Load(stream);
            }

            /// <summary>
            /// Reads four sections in a fixed order (Int32, Int64, Single, Double), each an Int32
            /// count XOR-ed with its own key followed by the values. A count that decodes to zero
            /// or less skips its section and leaves that array null.
            /// </summary>
            private void Load(Stream input)
            {
                var reader = new BinaryReader(input);

                var count = reader.ReadInt32() ^ 60035234;
                if (count > 0)
                {
                    Int32Values = new int[count];
                    // The pre-decrement fills from the last index down to 0: a count of 3 writes
                    // indices 2, 1, then 0, so the stream holds values in reverse index order.
                    while (--count >= 0)
                    {
                        Int32Values[count] = reader.ReadInt32() ^ 911258215;
                    }
                }

                count = reader.ReadInt32() ^ 206355246;
                if (count > 0)
                {
                    Int64Values = new long[count];
                    while (--count >= 0)
                    {
                        // The int key widens to a long with zero high bits, so only the low 32
                        // bits of each value change.
                        Int64Values[count] = reader.ReadInt64() ^ 1162044195;
                    }
                }

                count = reader.ReadInt32() ^ 648969577;
                if (count > 0)
                {
                    SingleValues = new float[count];
                    while (--count >= 0)
                    {
                        SingleValues[count] = reader.ReadSingle();
                    }
                }

                count = reader.ReadInt32() ^ 1831043594;
                if (count > 0)
                {
                    DoubleValues = new double[count];
                    while (--count >= 0)
                    {
                        DoubleValues[count] = reader.ReadDouble();
                    }
                }
            }

            /// <summary>
            /// The header is a length-prefixed type name, an Int32 count XOR-ed with a key, and a
            /// one-byte type code. GetType is told to throw, so a name that cannot be resolved
            /// fails even for byte and char results.
            /// </summary>
            internal static Array ReadArray(MemoryStream input)
            {
                var reader = new BinaryReader(input);
                var typeName = reader.ReadString();
                var count = reader.ReadInt32() ^ 1456567484;
                var typeCode = reader.ReadByte();
                var elementType = Type.GetType(typeName, true);
                // Codes 1 and 2 read in bulk; ReadChars decodes with the reader's default UTF-8
                // encoding, so count means characters, not bytes.
                if (typeCode == 1)
                {
                    var bytes = new byte[count];
                    reader.Read(bytes, 0, count);
                    return bytes;
                }
                if (typeCode == 2)
                {
                    return reader.ReadChars(count);
                }
                var array = Array.CreateInstance(elementType, count);
                FillArray(typeCode, array, count, reader);
                return array;
            }

            /// <summary>
            /// Codes 3 to 13 each pick a BinaryReader method. Any other code throws
            /// InvalidOperationException on the first element, but a count of zero returns without
            /// reading. Each boxed value must suit the array's element type, or SetValue throws.
            /// </summary>
            private static void FillArray(byte typeCode, Array array, int count, BinaryReader reader)
            {
                for (var i = 0; i < count; i++)
                {
                    object value;
                    switch (typeCode)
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
                    array.SetValue(value, i);
                }
            }
        }

        private delegate string ResourceNameResolver();
    }
}
