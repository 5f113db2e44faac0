/*
 * Serves Int32, Int64, Single and Double constants by index from arrays that are loaded once, when
 * Storage is first touched, from a manifest resource of the executing assembly. Every getter goes
 * through Storage.Instance, whose static constructor first builds the resource-name delegate and
 * then the single instance. That instance's constructor passes the resource stream through
 * wbbqeb.ivdtre and reads four count-prefixed sections in a fixed order. DeserializeArray runs a
 * BinaryFormatter over caller bytes, using a binder that admits only core-library types whose
 * innermost element type is primitive, string, decimal, DateTime or TimeSpan.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DrabeRelCode.Extensions
{
    sealed class ConstantPool
    {
        /// <summary>
        /// Indexes the loaded array directly. An index outside the section throws
        /// IndexOutOfRangeException. A section whose stored count decoded to zero or less leaves
        /// its array null, so any call then throws NullReferenceException. The other three getters
        /// work the same way.
        /// </summary>
        public static int GetInt32(int index)
        {
            return Storage.Instance.Int32Values[index];
        }

        public static long GetInt64(int index)
        {
            return Storage.Instance.Int64Values[index];
        }

        public static float GetSingle(int index)
        {
            return Storage.Instance.SingleValues[index];
        }

        public static double GetDouble(int index)
        {
            return Storage.Instance.DoubleValues[index];
        }

        public static Array DeserializeArray(byte[] objData)
        {
            return Storage.DeserializeArray(objData);
        }
        /// <summary>
        /// Builds the resource name by XOR-ing each character with 130, walking from the last index
        /// down to zero. Each character is handled on its own, so the walking order does not affect
        /// the result.
        /// </summary>
        public static string GetResourceName()
        {
            char[] charArray = "ÁÊéÎ".ToCharArray();
            int i;
            for (i = charArray.Length; --i >= 0;)
            {
                charArray[i] ^= (char) 130;
            }

            return new string(charArray);
        }
        private delegate string ResourceNameProvider();
        private sealed class Storage
        {
            private static readonly ResourceNameProvider resourceNameProvider;
            internal static readonly Storage Instance;
            /// <summary>
            /// The delegate must be assigned before Instance, because the Storage constructor
            /// invokes it. Swapping these two lines would invoke a null delegate.
            /// </summary>
            static Storage()
            {
                resourceNameProvider = new ResourceNameProvider(GetResourceName);
                Instance = new Storage();
            }
            internal int[] Int32Values;
            internal long[] Int64Values;
            internal float[] SingleValues;
            internal double[] DoubleValues;
            private Storage()
            {
                Stream stream = wbbqeb.ivdtre(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceNameProvider.Invoke()));
                Load(stream);
            }

            /// <summary>
            /// Sections are read in the order Int32, Int64, Single, Double. Each section is an
            /// Int32 count XORed with its own key, followed by that many values. Only the Int32 and
            /// Int64 values are XORed; floats and doubles are read as stored. The Int64 key is a
            /// positive int widened to long, so only the low 32 bits of each long change.
            /// </summary>
            private void Load(Stream inputStream)
            {
                BinaryReader binaryReader = new BinaryReader(inputStream);
                int count = binaryReader.ReadInt32() ^ 1087041377;
                if (count > 0)
                {
                    Int32Values = new int[count];
                    // Decrementing before the test runs the loop exactly count times and fills
                    // indices from count-1 down to 0. For example, with count 3 the first value in
                    // the stream lands at index 2 and the third at index 0.
                    while ((count = count - 1) >= 0)
                    {
                        Int32Values[count] = binaryReader.ReadInt32() ^ 1691165063;
                    }
                }

                count = binaryReader.ReadInt32() ^ 489976947;
                if (count > 0)
                {
                    Int64Values = new long[count];
                    while ((count = count - 1) >= 0)
                    {
                        Int64Values[count] = binaryReader.ReadInt64() ^ 1270387953;
                    }
                }

                count = binaryReader.ReadInt32() ^ 322737650;
                if (count > 0)
                {
                    SingleValues = new float[count];
                    while ((count = count - 1) >= 0)
                    {
                        SingleValues[count] = binaryReader.ReadSingle();
                    }
                }

                // The key is two constants XORed together, which acts as one constant.
                count = binaryReader.ReadInt32() ^ (-1954187427 ^ -501973038);
                if (count > 0)
                {
                    DoubleValues = new double[count];
                    while ((count = count - 1) >= 0)
                    {
                        DoubleValues[count] = binaryReader.ReadDouble();
                    }
                }
            }

            /// <summary>
            /// The finally disposes the wrapped stream however Deserialize ends. The cast throws
            /// InvalidCastException when the root object is not an array, for example a single
            /// boxed int that the binder allows.
            /// </summary>
            internal static Array DeserializeArray(byte[] objData)
            {
                MemoryStream serializationStream = new MemoryStream(objData);
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Binder = new PrimitiveArrayBinder();
                Stream stream = wbbqeb.ivdtre(serializationStream);
                try
                {
                    return (Array) binaryFormatter.Deserialize(stream);
                }
                finally
                {
                    if (stream != null)
                    {
                        ((IDisposable) stream).Dispose();
                    }
                }
            }
        }

        private sealed class PrimitiveArrayBinder : SerializationBinder
        {
            /// <summary>
            /// Looks typeName up only in the assembly that defines object, ignoring assemblyName; a
            /// name not found there gives null and is rejected. Array layers are peeled before the
            /// check, so System.Int32[][] goes to System.Int32[] and then to System.Int32 and
            /// passes. System.Collections.ArrayList fails the check and throws with typeName as its
            /// message.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = typeof(object).Assembly.GetType(typeName, false);
                Type elementType = type;
                while (elementType != null && elementType.IsArray)
                {
                    elementType = elementType.GetElementType();
                }

                if (elementType == null || !(elementType.IsPrimitive || elementType == typeof(string) ||
                                             elementType == typeof(decimal) || elementType == typeof(DateTime) ||
                                             elementType == typeof(TimeSpan)))
                {
                    throw new SerializationException(typeName);
                }

                return type;
            }
        }
    }
}
