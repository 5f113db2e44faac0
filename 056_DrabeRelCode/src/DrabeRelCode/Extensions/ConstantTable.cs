/*
 * Supplies numeric constants by index from a table read out of an embedded manifest resource. The
 * first call to any Get method runs Store's static constructor. That constructor builds the
 * resource name with GetResourceName, passes the resource stream through kytdkp.bpqyod, and loads
 * four arrays of ints, longs, floats and doubles in that fixed order. DeserializeArray instead
 * passes a caller's byte array through the same kytdkp.bpqyod wrapper and reads an Array from it
 * with BinaryFormatter.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace DrabeRelCode.Extensions;

internal sealed class ConstantTable
{
    private delegate string ResourceNameProvider();

    private class Store
    {
        private static readonly ResourceNameProvider resourceNameProvider;

        internal static readonly Store Instance;

        internal int[] Ints;

        internal long[] Longs;

        internal float[] Singles;

        internal double[] Doubles;

        static Store()
        {
            // The provider must be set before Instance is created, because the private constructor
            // calls it; swapping these two lines would call a null delegate.
            resourceNameProvider = new ResourceNameProvider(ConstantTable.GetResourceName);
            Instance = new Store();
        }

        private Store()
        {
            Stream stream = kytdkp.bpqyod(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceNameProvider()));
            Load(stream);
        }

        private void Load(Stream input)
        {
            BinaryReader reader = new BinaryReader(input);
            // Each section starts with an Int32 count XORed with its own key. A count of zero or
            // less leaves that array null, so any later Get on it throws NullReferenceException.
            // Entries are filled from the last index down to index 0, and the four sections must
            // be read in this order because they follow each other in one stream.
            int count = reader.ReadInt32() ^ 1327642719;
            if (count > 0)
            {
                Ints = new int[count];
                while (--count >= 0)
                {
                    Ints[count] = reader.ReadInt32() ^ 1809073726;
                }
            }

            count = reader.ReadInt32() ^ 939399924;
            if (count > 0)
            {
                Longs = new long[count];
                while (--count >= 0)
                {
                    Longs[count] = reader.ReadInt64() ^ 589296718L;
                }
            }

            count = reader.ReadInt32() ^ 1459826394;
            if (count > 0)
            {
                Singles = new float[count];
                while (--count >= 0)
                {
                    // Float and double entries are read as stored, with no XOR key.
                    Singles[count] = reader.ReadSingle();
                }
            }

            count = reader.ReadInt32() ^ 762346432;
            if (count > 0)
            {
                Doubles = new double[count];
                while (--count >= 0)
                {
                    Doubles[count] = reader.ReadDouble();
                }
            }
        }

        internal static Array DeserializeArray(byte[] data)
        {
            MemoryStream memoryStream = new MemoryStream(data);
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            Stream stream = kytdkp.bpqyod(memoryStream);
            try
            {
                // A result that is not an Array throws InvalidCastException; the wrapped stream is
                // disposed in finally either way.
                return (Array)binaryFormatter.Deserialize(stream);
            }
            finally
            {
                Stream stream2 = stream;
                if (stream2 != null)
                {
                    ((IDisposable)stream2).Dispose();
                }
            }
        }
    }

    /// <summary>
    /// The index is passed straight to the array, so an out-of-range index throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static int GetInt32(int index)
    {
        return Store.Instance.Ints[index];
    }

    public static long GetInt64(int index)
    {
        return Store.Instance.Longs[index];
    }

    public static float GetSingle(int index)
    {
        return Store.Instance.Singles[index];
    }

    public static double GetDouble(int index)
    {
        return Store.Instance.Doubles[index];
    }

    public static Array DeserializeArray(byte[] data)
    {
        return Store.DeserializeArray(data);
    }

    public static string GetResourceName()
    {
        // Builds the name by XORing every character with 0x6F, walking from the last character to
        // the first.
        char[] array = "#.\u0002\u000C\u001B".ToCharArray();
        int num = array.Length;
        while (--num >= 0)
        {
            array[num] = (char)(array[num] ^ 0x6F);
        }

        string result = new string(array);
        return result;
    }
}
