/*
 * Serves numeric constants from four typed arrays, which are loaded once from an embedded assembly
 * resource. The nested table's static constructor gets the resource name from qvqupg and builds
 * the single instance, so the first call to any accessor performs the read. Each accessor just
 * indexes its array. An accessor throws if the index is out of range, or if the array was never
 * created because its stored count was zero or negative. qvqupf turns a byte array into an Array
 * by passing it through upnrhs.qvqupo and BinaryFormatter.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnrho
    {
        private delegate string ResourceNameProvider();

        private class ConstantTable
        {
            private static readonly ResourceNameProvider resourceName;

            internal static readonly ConstantTable instance;

            internal int[] ints;

            internal long[] longs;

            internal float[] floats;

            internal double[] doubles;

            static ConstantTable()
            {
                // resourceName has to be assigned before instance is built, because the private
                // constructor calls it.
                resourceName = new ResourceNameProvider(upnrho.qvqupg);
                instance = new ConstantTable();
            }

            private ConstantTable()
            {
                // The resource stream goes through upnrhs.qvqupo before any values are read from
                // it.
                Stream stream = upnrhs.qvqupo(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName()));
                Load(stream);
            }

            private void Load(Stream stream)
            {
                // The format has four sections, each made of an Int32 count XORed with its own
                // constant followed by that many values. Ints and longs are also XORed value by
                // value, while floats and doubles are read raw. Values fill each array from the
                // last slot backwards.
                BinaryReader reader = new BinaryReader(stream);

                int count = reader.ReadInt32() ^ 0x7C2E875F;
                // When the decoded count is zero or negative, nothing is read for that section and
                // the array stays null.
                if (count > 0)
                {
                    ints = new int[count];
                    while (--count >= 0)
                    {
                        ints[count] = reader.ReadInt32() ^ 785066619;
                    }
                }

                count = reader.ReadInt32() ^ 497711030;
                if (count > 0)
                {
                    longs = new long[count];
                    while (--count >= 0)
                    {
                        // The mask is a positive long literal, so only the low 32 bits of each
                        // value are flipped.
                        longs[count] = reader.ReadInt64() ^ 0x67CE39D7L;
                    }
                }

                count = reader.ReadInt32() ^ 1285160337;
                if (count > 0)
                {
                    floats = new float[count];
                    while (--count >= 0)
                    {
                        floats[count] = reader.ReadSingle();
                    }
                }

                count = reader.ReadInt32() ^ 1218192893;
                if (count > 0)
                {
                    doubles = new double[count];
                    while (--count >= 0)
                    {
                        doubles[count] = reader.ReadDouble();
                    }
                }
            }

            /// <summary>
            /// Disposes the wrapped stream even if deserialisation fails, and throws
            /// InvalidCastException if the result is not an array.
            /// </summary>
            internal static Array Deserialize(byte[] data)
            {
                MemoryStream serializationStream = new MemoryStream(data);
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                Stream stream = upnrhs.qvqupo(serializationStream);
                try
                {
                    return (Array)binaryFormatter.Deserialize(stream);
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
            }
        }

        public static int qvqupb(int index)
        {
            return ConstantTable.instance.ints[index];
        }

        public static long qvqupc(int index)
        {
            return ConstantTable.instance.longs[index];
        }

        public static float qvqupd(int index)
        {
            return ConstantTable.instance.floats[index];
        }

        public static double qvqupe(int index)
        {
            return ConstantTable.instance.doubles[index];
        }

        public static Array qvqupf(byte[] info)
        {
            return ConstantTable.Deserialize(info);
        }

        /// <summary>
        /// Builds the resource name by XORing each character of a fixed string with one constant
        /// key.
        /// </summary>
        public static string qvqupg()
        {
            char[] chars = "\u001B 9\u0018".ToCharArray();
            for (int index = chars.Length - 1; index >= 0; index--)
            {
                chars[index] = (char)(chars[index] ^ 85);
            }
            return new string(chars);
        }
    }
}
