/*
 * Wraps a block-cipher engine in a text and byte API, and separately makes recursive
 * reflection-based copies of objects. Every public method of wcrijo funnels into Process, which
 * builds a fresh wcripz from the shared engine and padding, initializes it with the key and a
 * direction flag, and runs the whole input in one call. Text goes in as UTF-8, and the output is
 * either Base64 or passes through a caller-supplied wcrikx encoder. wcrijp copies a value field by
 * field, recursing through arrays and nested objects.
 */
#pragma warning disable 1591

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrijo
    {
        private readonly System.Text.Encoding encoding;
        private readonly wcrioq engine;
        /// <summary>
        /// Reassigned on every Process call, so one instance carries per-call cipher state.
        /// </summary>
        private wcripz cipher;
        private wcripy padding;

        public wcrijo()
        {
            // Engine and padding are created once here and reused for every call.
            engine = new wcriqd();
            padding = new wcriqa();
            encoding = System.Text.Encoding.UTF8;
        }

        public string makakz(string text, byte[] key)
        {
            // The direction flag comes from wcrmye.sqfrgc(2), and the result is Base64-encoded.
            return System.Convert.ToBase64String(Process(wcrmye.sqfrgc(2) != 0, encoding.GetBytes(text), key));
        }

        public string makala(string text, byte[] key, wcrikx encoder)
        {
            byte[] bytes = encoding.GetBytes(text);
            byte[] encrypted = Process(wcrmye.sqfrgc(2) != 0, bytes, key);

            return encoder.xxpenc(encrypted);
        }

        public byte[] makalb(byte[] data, byte[] key)
        {
            return Process(wcrmye.sqfrgc(2) != 0, data, key);
        }
        
        public string makalc(string text, byte[] key)
        {
            byte[] encodedBytes = Process(wcrmye.sqfrgc(3) != 0, System.Convert.FromBase64String(text), key);

            return encoding.GetString(encodedBytes, wcrmye.sqfrgc(3), encodedBytes.Length);
        }

        public string makald(string text, byte[] key, wcrikx encoder)
        {
            // The encoder turns the text back into bytes before processing, mirroring makala's use
            // of it.
            byte[] bytes = encoder.xxpenb(text);
            byte[] encoded = Process(wcrmye.sqfrgc(3) != 0, bytes, key);

            return encoding.GetString(encoded, wcrmye.sqfrgc(3), encoded.Length);
        }

        public byte[] makale(byte[] data, byte[] key)
        {
            return Process(wcrmye.sqfrgc(3) != 0, data, key);
        }
        
        private byte[] Process(bool forEncryption, byte[] input, byte[] key)
        {
            try
            {
                // The constructor always sets padding, so the padded cipher is built unless
                // padding is later cleared.
                cipher = (padding != null) ? new wcripz(engine, padding) : new wcripz(engine);

                cipher.rglvke(forEncryption, new wcripo(key));

                return cipher.rglvkt(input);
            }
            catch (wcrion ex)
            {
                // Only the message is kept, and the original exception is not attached as the
                // inner exception.
                throw new System.InvalidOperationException(ex.Message);
            }
        }
    }
}

namespace DrabeRelCode.Extensions
{
    internal static class wcrijp
    {
        public static T kjrjts<T>(T value)
        {
            if (value == null)
                throw new System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("xJ" + wcrlvk.qhoqxy(wcrmye.sqfrgc(62457), "") + "y£", 61799), wcrmye.sqfrgc(927)));
            else
                return (T)CloneObject(value);
        }

        private static object CloneObject(object source)
        {
            if (source == null)
                return null;

            System.Type type = source.GetType();

            // Immutable leaf values are returned as they are instead of being copied.
            if (type.IsPrimitive || type.IsEnum || type == typeof(string))
            {
                return source;
            }

            if (type.IsArray)
            {
                // The element type is recovered by removing a fixed string from the array type's
                // full name and resolving the result with Type.GetType.
                System.Type et = System.Type.GetType(type.FullName.Replace(wcriuv.qibeqg(wcrmyh.sqfrgm("0ø" + wcrlvk.qhoqxy(wcrmye.sqfrgc(62269), "") + "1£", 62269), wcrmye.sqfrgc(928)), string.Empty));
                System.Array arr = source as System.Array;
                System.Array clone = System.Array.CreateInstance(et, arr.Length);

                for (int idx = 0; idx < arr.Length; idx++)
                {
                    clone.SetValue(CloneObject(arr.GetValue(idx)), idx);
                }

                return clone;
            }

            if (!type.IsClass && !type.IsValueType)
                return source;

            // This needs a parameterless constructor and throws without one.
            object obj = System.Activator.CreateInstance(source.GetType());

            System.Reflection.FieldInfo[] fieldInfo = type.GetFields((System.Reflection.BindingFlags)wcrmye.sqfrgc(191));

            for (int idx = 0; idx < fieldInfo.Length; idx++)
            {
                System.Reflection.FieldInfo field = fieldInfo[idx];
                object fieldValue = field.GetValue(source);

                // Null fields are skipped, so they keep whatever the constructor assigned.
                if (fieldValue != null)
                    field.SetValue(obj, CloneObject(fieldValue));
            }

            return obj;
        }
    }
}
