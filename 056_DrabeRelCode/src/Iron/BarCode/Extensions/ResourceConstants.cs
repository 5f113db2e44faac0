/*
 * Serves numeric constants and typed arrays decoded from binary data embedded in this assembly.
 * ConstantTable is a lazily built singleton: its static Instance is created on the first use of
 * the class. That opens the manifest resource named by GetResourceName, passes it through
 * lkfscm.gvpawp and reads four sections of Int32, Int64, Single and Double values. GetInt32,
 * GetInt64, GetSingle and GetDouble index directly into those arrays. ReadArray decodes a separate
 * byte blob into a new array every time it is called.
 */
using System;
using System.IO;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    internal class ResourceConstants
    {
        private sealed class ConstantTable
        {
            /// <summary>
            /// Declared before Instance because static initializers run in textual order; if the
            /// order were reversed, the constructor would invoke a null delegate.
            /// </summary>
            private static readonly ResourceNameProvider resourceNameProvider = GetResourceName;

            public static readonly ConstantTable Instance = new ConstantTable();

            /// <summary>
            /// Each array stays null when its section count decodes to zero or less, so the
            /// matching Get method then throws NullReferenceException.
            /// </summary>
            internal int[] Int32Values;

            internal long[] Int64Values;

            internal float[] SingleValues;

            internal double[] DoubleValues;

            /// <summary>
            /// An exception here surfaces as TypeInitializationException, and every later use of
            /// ConstantTable fails the same way.
            /// </summary>
            private ConstantTable()
            {
                Stream manifestResourceStream = typeof(ConstantTable).Assembly.GetManifestResourceStream(resourceNameProvider());
                MemoryStream memoryStream = lkfscm.gvpawp(manifestResourceStream);
                Load(memoryStream);
            }

            /// <summary>
            /// Each section starts with an Int32 count XORed with its own constant, and elements
            /// are filled from the last index down, so a count of 3 fills index 2, then 1, then 0;
            /// integer elements are also XORed with a per-section constant, while floating-point
            /// values are read unchanged.
            /// </summary>
            private void Load(Stream stream)
            {
                BinaryReader binaryReader = new BinaryReader(stream);
                int num = binaryReader.ReadInt32() ^ 0x6045C452;
                if (num > 0)
                {
                    Int32Values = new int[num];
                    while (--num >= 0)
                    {
                        Int32Values[num] = binaryReader.ReadInt32() ^ 0x159FC70D;
                    }
                }

                num = binaryReader.ReadInt32() ^ 0x26016C02;

                if (num > 0)
                {
                    Int64Values = new long[num];
                    while (--num >= 0)
                    {
                        Int64Values[num] = binaryReader.ReadInt64() ^ 0x3D9E122CL;
                    }
                }

                num = binaryReader.ReadInt32() ^ 0x3EDA4FDF;

                if (num > 0)
                {
                    SingleValues = new float[num];
                    while (--num >= 0)
                    {
                        SingleValues[num] = binaryReader.ReadSingle();
                    }
                }

                num = binaryReader.ReadInt32() ^ 0x7ECEFEE7;

                if (num > 0)
                {
                    DoubleValues = new double[num];
                    while (--num >= 0)
                    {
                        DoubleValues[num] = binaryReader.ReadDouble();
                    }
                }
            }

            /// <summary>
            /// Blob layout: a type name, an Int32 length XORed with 0x0F1DD148, and an element-kind
            /// byte; kinds 1 and 2 are read in bulk and return byte[] or char[] whatever typeName
            /// says.
            /// </summary>
            internal static Array ReadArray(MemoryStream stream)
            {
                BinaryReader binaryReader = new BinaryReader(stream);
                string typeName = binaryReader.ReadString();
                int length = binaryReader.ReadInt32() ^ 0x0F1DD148;
                byte elementKind = binaryReader.ReadByte();
                // Resolved before the kind is checked, so an unknown type name throws even for
                // byte or char data.
                Type type = Type.GetType(typeName, throwOnError: true);

                if (elementKind == 1)
                {
                    byte[] array = new byte[length];
                    binaryReader.Read(array, 0, length);
                    return array;
                }

                if (elementKind == 2)
                {
                    return binaryReader.ReadChars(length);
                }

                Array array2 = Array.CreateInstance(type, length);
                FillArray(elementKind, array2, length, binaryReader);
                return array2;
            }

            /// <summary>
            /// Kinds 3 to 13 each map to one BinaryReader read, and any other kind throws
            /// InvalidOperationException on the first element, or never when length is 0. SetValue
            /// needs the value to fit the element type, so typeName and kind must agree, for
            /// example kind 6 with System.Int32.
            /// </summary>
            private static void FillArray(byte elementKind, Array array, int length, BinaryReader reader)
            {
                for (int i = 0; i < length; i++)
                {
                    object value;
                    switch (elementKind)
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

        private delegate string ResourceNameProvider();

        /// <summary>
        /// The first call of any getter triggers the whole table load; an index outside the decoded
        /// section throws IndexOutOfRangeException.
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

        public static Array ReadArray(byte[] data)
        {
            // The stream from lkfscm.gvpawp is disposed after decoding, even when decoding throws.
            MemoryStream memoryStream = lkfscm.gvpawp(new MemoryStream(data));
            try
            {
                return ConstantTable.ReadArray(memoryStream);
            }
            finally
            {
                memoryStream?.Dispose();
            }
        }

        /// <summary>
        /// Builds the resource name by XORing each character with 0x6A, last character first.
        /// </summary>
        public static string GetResourceName()
        {
            char[] array = "\u0018\r\0\u0006".ToCharArray();
            int num = array.Length;
            while (--num >= 0)
            {
                array[num] = (char)(array[num] ^ 0x6A);
            }

            return new string(array);
        }
    }
}
