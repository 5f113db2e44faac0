/*
 * Turns protected string literals back into text by XORing every character with one value derived
 * from a key and a key buffer. The buffer is read once from an embedded resource when KeyStore is
 * first used. The resource name is itself rebuilt at run time, and ResourceName is assigned before
 * Instance because the KeyStore constructor invokes it.
 */
using System.IO;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal sealed class StringCipher
    {
        public static string Decrypt(string text, int key)
        {
            return KeyStore.Instance.Transform(text, key);
        }

        /// <summary>
        /// Rebuilds the resource name by XORing each character of the literal with 145.
        /// </summary>
        public static string GetResourceName()
        {
            char[] chars = "ÛçÙË".ToCharArray();
            for (int i = chars.Length - 1; i >= 0; i--)
            {
                chars[i] = (char)(chars[i] ^ 145);
            }
            return new string(chars);
        }

        private sealed class KeyStore
        {
            private static readonly ResourceNameProvider ResourceName;
            public static readonly KeyStore Instance;
            private byte[] keyBytes;

            static KeyStore()
            {
                ResourceName = new ResourceNameProvider(GetResourceName);
                Instance = new KeyStore();
            }

            /// <summary>
            /// Reads up to 1040 bytes in one Read call; if the resource is missing, keyBytes stays
            /// null.
            /// </summary>
            private KeyStore()
            {
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName.Invoke());
                if (stream != null)
                {
                    keyBytes = new byte[1040];
                    stream.Read(keyBytes, 0, keyBytes.Length);
                }
            }

            public string Transform(string text, int key)
            {
                char[] chars = text.ToCharArray();
                for (int i = text.Length - 1; i >= 0; i--)
                {
                    // Only the low four bits of key pick a byte, so only the first 16 buffer bytes
                    // are used. For key 60743, key & 15 is 7, so every character is XORed with
                    // keyBytes[7] | 60743, truncated to 16 bits by the char cast.
                    chars[i] = (char)(chars[i] ^ (keyBytes[key & 15] | key));
                }
                return new string(chars);
            }
        }

        private delegate string ResourceNameProvider();
    }
}
