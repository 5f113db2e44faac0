/*
 * Encrypts and decrypts strings and byte arrays with a padded block cipher, and deep-copies object
 * graphs through reflection. Every encrypt and decrypt method of upnmib goes through Transform,
 * which builds a new upnmom from the shared engine and padding, keys it and runs all the data in
 * one call. String methods turn text into UTF-8 bytes before encrypting and back after decrypting,
 * using Base64 or a caller-supplied upnmjk for the cipher text. upnmic walks an object recursively
 * and copies arrays and fields one by one, returning primitives, enums and strings as they are.
 */
using System;
using System.Text;
using System.Reflection;
using System.Security.Cryptography;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnmib
    {
        private readonly System.Text.Encoding encoding;
        private readonly upnmnd engine;
        /// <summary>
        /// Replaced on every Transform call, so it only holds the cipher of the latest operation.
        /// </summary>
        private upnmom cipher;
        private upnmol padding;

        public upnmib()
        {
            engine = new upnmoq();
            padding = new upnmon();
            encoding = System.Text.Encoding.UTF8;
        }

        public string rvslyo(string text, byte[] key)
        {
            // The cipher bytes are Base64-encoded here, so rvslyr is the matching decryption.
            return System.Convert.ToBase64String(Transform(true, encoding.GetBytes(text), key));
        }

        public string rvslyp(string text, byte[] key, upnmjk encoder)
        {
            byte[] plainBytes;
            var textBytes = encoding.GetBytes(text);
            plainBytes = textBytes;
            var cipherBytes = Transform(true, plainBytes, key);
            // The encoder chooses the text form of the cipher bytes, so decrypt with rvslys and
            // the same upnmjk.
            string result = encoder.jlgwit(cipherBytes);
            return result;
        }

        public byte[] rvslyq(byte[] data, byte[] key)
        {
            return Transform(true, data, key);
        }

        public string rvslyr(string text, byte[] key)
        {
            // Throws FormatException from Convert when the text is not valid Base64, before any
            // decryption runs.
            byte[] plainBytes = Transform(false, System.Convert.FromBase64String(text), key);
            return encoding.GetString(plainBytes, 0, plainBytes.Length);
        }

        public string rvslys(string text, byte[] key, upnmjk encoder)
        {
            byte[] cipherBytes;
            var decodedBytes = encoder.jlgwis(text);
            cipherBytes = decodedBytes;
            var plainBytes = Transform(false, cipherBytes, key);
            string result = encoding.GetString(plainBytes, 0, plainBytes.Length);
            return result;
        }

        public byte[] rvslyt(byte[] data, byte[] key)
        {
            return Transform(false, data, key);
        }

        private byte[] Transform(bool forEncryption, byte[] data, byte[] key)
        {
            byte[] result = default(byte[]);

            try
            {
                // A null padding would give an unpadded cipher; the constructor always sets one.
                cipher = (padding == null ? new upnmom(engine) : new upnmom(engine, padding));
                // The direction flag decides whether yqjabb encrypts or decrypts with this key.
                cipher.yqjaam(forEncryption, new upnmob(key));
                result = cipher.yqjabb(data);
                return result;
            }
            catch (upnmna exception)
            {
                // Only upnmna failures are rewrapped, keeping the message but not the original
                // exception.
                throw new System.InvalidOperationException(exception.Message);
            }
        }
    }

    internal static class upnmic
    {
        public static T dxsmuz<T>(T source)
        {
            // Null input throws here, while nested null values are simply returned as null by
            // CloneObject.
            if ((object)source == null)
            {
                throw new System.ArgumentNullException(("source"));
            }
            return (T)CloneObject((object)source);
        }

        private static object CloneObject(object source)
        {
            if (source == null)
            {
                return null;
            }
            System.Type type = source.GetType();
            // Immutable values are shared, not copied.
            if (type.IsPrimitive || type.IsEnum || type == (typeof(string)))
            {
                return source;
            }
            if (type.IsArray)
            {
                // The element type is found by removing a substring from the array type's full
                // name and looking that name up again.
                System.Type elementType = System.Type.GetType(type.FullName.Replace(upnmti.vjwmtr(upnrhr.qvqupl("', », », 20181)", 62496), upnrho.qvqupb(1095)), string.Empty));
                System.Array sourceArray = (source as System.Array);
                System.Array copyArray = System.Array.CreateInstance(elementType, sourceArray.Length);
                for (int index = 0; index < sourceArray.Length; index++)
                {
                    // Each element is cloned recursively, so an int[3] becomes a new int[3] with
                    // the same values and nested objects are copied too.
                    copyArray.SetValue(CloneObject(sourceArray.GetValue(index)), index);
                }
                return copyArray;
            }
            if (!type.IsClass && !type.IsValueType)
            {
                return source;
            }
            // Needs a public parameterless constructor; value types always have one.
            object copy = System.Activator.CreateInstance(source.GetType());
            // The binding flags value sets which fields are copied; fields it leaves out keep
            // whatever the constructor gave them.
            System.Reflection.FieldInfo[] fields = type.GetFields((System.Reflection.BindingFlags)upnrho.qvqupb(138));
            for (int index = 0; index < fields.Length; index++)
            {
                System.Reflection.FieldInfo field = fields[index];
                object value = field.GetValue(source);
                // A null source field is skipped, so the copy keeps the constructor's value for it
                // rather than null.
                if (value != null)
                {
                    field.SetValue(copy, CloneObject(value));
                }
            }
            return copy;
        }
    }
}
