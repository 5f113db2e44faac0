/*
 * Serves numeric constants by index and turns byte blobs back into arrays. The first call to any
 * getter runs the nested Store's static constructor. That constructor builds the resource name,
 * opens the manifest resource, passes it through ResourceStream.Unpack and reads four
 * length-prefixed arrays of int, long, float and double in that fixed order. Store.Instance is
 * then shared by all later lookups. DeserializeArray also unpacks its input first, and its binder
 * limits deserialized types to the assembly that defines object.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DrabeRelCode.Extensions
{
    internal sealed class ConstantTable
    {
        /// <summary>
        /// The index is not checked here: an index out of range, or an array left null because its
        /// stored count was not positive, raises an exception from the array access.
        /// </summary>
        public static int GetInt32(int index) { return Store.Instance.Int32Values[index]; }
        public static long GetInt64(int index) { return Store.Instance.Int64Values[index]; }
        public static float GetSingle(int index) { return Store.Instance.SingleValues[index]; }
        public static double GetDouble(int index) { return Store.Instance.DoubleValues[index]; }

        public static Array DeserializeArray(byte[] data)
        {
            return Store.DeserializeArray(data);
        }

        /// <summary>
        /// Builds the resource name at run time by XORing each character of the literal with 91;
        /// the result is the name passed to GetManifestResourceStream.
        /// </summary>
        public static string GetResourceName()
        {
            char[] chars = "-\"\r\u0008".ToCharArray();
            for (int i = chars.Length - 1; i >= 0; i--)
            {
                chars[i] = (char)(chars[i] ^ 91);
            }
            return new string(chars);
        }

        private class Store
        {
            private static readonly ResourceNameProvider ResourceName;
            internal static readonly Store Instance;

            internal int[] Int32Values;
            internal long[] Int64Values;
            internal float[] SingleValues;
            internal double[] DoubleValues;

            /// <summary>
            /// ResourceName must be assigned before Instance, because the Store constructor invokes
            /// ResourceName while Instance is being created.
            /// </summary>
            static Store()
            {
                ResourceName = new ResourceNameProvider(GetResourceName);
                Instance = new Store();
            }

            private Store()
            {
                Stream stream = ResourceStream.Unpack(
                    Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName.Invoke()));
                Load(stream);
            }

            /// <summary>
            /// Each section is a 32-bit count XORed with its own key, followed by that many
            /// elements, and the read order must match the resource layout. Elements are filled
            /// from the last index down to 0, so the first stored element lands at the highest
            /// index. A count of zero or less reads no elements and leaves that array null.
            /// </summary>
            private void Load(Stream stream)
            {
                var reader = new BinaryReader(stream);

                int count = reader.ReadInt32() ^ 1176045176;
                if (count > 0)
                {
                    Int32Values = new int[count];
                    while (--count >= 0)
                    {
                        Int32Values[count] = reader.ReadInt32() ^ 1831726974;
                    }
                }

                count = reader.ReadInt32() ^ 1599712529;
                if (count > 0)
                {
                    Int64Values = new long[count];
                    while (--count >= 0)
                    {
                        // The int key is widened to long, and because it is positive only the low
                        // 32 bits of each value are flipped.
                        Int64Values[count] = reader.ReadInt64() ^ 79479744;
                    }
                }

                count = reader.ReadInt32() ^ 1043766203;
                if (count > 0)
                {
                    SingleValues = new float[count];
                    while (--count >= 0)
                    {
                        // Float and double elements are read as stored, with no XOR step.
                        SingleValues[count] = reader.ReadSingle();
                    }
                }

                count = reader.ReadInt32() ^ 803231416;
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
            /// The result is cast to Array, so a payload that is not an array throws
            /// InvalidCastException; the unpacked stream is disposed once deserialization finishes.
            /// </summary>
            internal static Array DeserializeArray(byte[] data)
            {
                var memory = new MemoryStream(data);
                var formatter = new BinaryFormatter();
                formatter.Binder = new CoreTypesBinder();
                using (Stream stream = ResourceStream.Unpack(memory))
                {
                    return (Array)formatter.Deserialize(stream);
                }
            }
        }

        private sealed class CoreTypesBinder : SerializationBinder
        {
            /// <summary>
            /// A type is bound only when the assembly's simple name matches that of the assembly
            /// defining object. GetType with throwOnError true throws if that assembly has no type
            /// with the given name.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Assembly core = typeof(object).Assembly;
                if (new AssemblyName(assemblyName).Name != core.GetName().Name)
                {
                    throw new SerializationException("Type is not allowed: " + typeName);
                }
                return core.GetType(typeName, true);
            }
        }

        private delegate string ResourceNameProvider();
    }
}
