/*
 * Decodes strings using key bytes read once from an embedded resource whose name is built by
 * qvqupm. Decrypt XORs every character with the same mask: the key byte picked by the key's low
 * four bits, ORed with the whole key and cut to 16 bits by the char cast. If the resource is
 * missing, keyBytes stays null and Decrypt throws for any non-empty text.
 */
using System.IO;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnrhr
	{
		private delegate string ResourceNameProvider();

		private sealed class KeyTable
		{
			private static readonly ResourceNameProvider resourceName;

			public static readonly KeyTable instance;

			private byte[] keyBytes;

			static KeyTable()
			{
				resourceName = new ResourceNameProvider(qvqupm);
				instance = new KeyTable();
			}

			private KeyTable()
			{
				Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName());
				if (stream != null)
				{
					int length = unchecked(-((-~717556054 ^ -645721690 ^ 181787822) + -493238645 - -600995078));
					keyBytes = new byte[length];
					stream.Read(keyBytes, 0, keyBytes.Length);
				}
			}

			public string Decrypt(string text, int key)
			{
				char[] chars = text.ToCharArray();
				for (int index = text.Length - 1; index >= 0; index--)
				{
					// Because key & 15 picks the byte, only the first 16 key bytes are ever used.
					chars[index] = (char)(chars[index] ^ (keyBytes[key & 15] | key));
				}
				return new string(chars);
			}
		}

		public static string qvqupl(string str, int key)
		{
			return KeyTable.instance.Decrypt(str, key);
		}

		public static string qvqupm()
		{
			char[] chars = "ëëÝÑ".ToCharArray();
			for (int index = chars.Length - 1; index >= 0; index--)
			{
				chars[index] = (char)(chars[index] ^ 146);
			}
			return new string(chars);
		}
	}
}
