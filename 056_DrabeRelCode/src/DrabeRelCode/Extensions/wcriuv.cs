/*
 * Decodes encoded strings by XOR-ing each character with a byte from a key table read from an
 * embedded assembly resource. Callers go through qibeqg, which forwards to a single shared
 * ResourceCipher instance. Building that instance first calls qibeqh to get the resource name, and
 * qibeqh decodes that name with its own XOR loop.
 */
using System.IO;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal sealed class wcriuv
	{
		private delegate string StringProvider();

		private sealed class ResourceCipher
		{
			private static readonly StringProvider resourceNameProvider;

			public static readonly ResourceCipher Instance;

			private byte[] keyBytes;

			static ResourceCipher()
			{
				// The provider must be assigned before Instance is created, because the private
				// constructor calls it.
				resourceNameProvider = new StringProvider(wcriuv.qibeqh);
				Instance = new ResourceCipher();
			}

			private ResourceCipher()
			{
				// The stream's presence picks which skip expression is used, and the key table is
				// only read when skip comes out zero.
				Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceNameProvider());
				int skip;
				if (stream != null)
				{
					skip = wcrmye.sqfrgc(3) >> wcrmye.sqfrgc(20) << wcrmye.sqfrgc(29);
				}
				else
				{
					skip = (~-(wcrmye.sqfrgc(2231) << wcrmye.sqfrgc(2)) << wcrmye.sqfrgc(2)) + wcrmye.sqfrgc(2232) >> wcrmye.sqfrgc(47);
				}
				if (skip == 0)
				{
					this.keyBytes = new byte[~(~(-(~-wcrmye.sqfrgc(2233) - wcrmye.sqfrgc(2234)) + wcrmye.sqfrgc(2235)) ^ wcrmye.sqfrgc(2236)) ^ wcrmye.sqfrgc(2237)];
					stream.Read(this.keyBytes, -(~(wcrmye.sqfrgc(2238) ^ wcrmye.sqfrgc(2239)) >> wcrmye.sqfrgc(9) ^ wcrmye.sqfrgc(2240)), this.keyBytes.Length);
				}
			}

			public string Decode(string text, int key)
			{
				int index = text.Length;
				char[] chars = text.ToCharArray();
				// Walks the characters from the end toward the start, so the result keeps the
				// input's length.
				while ((index = index - ~-(~~-wcrmye.sqfrgc(2244) - wcrmye.sqfrgc(2245))) >= (-~((wcrmye.sqfrgc(2246) ^ wcrmye.sqfrgc(2247)) - wcrmye.sqfrgc(2248)) ^ wcrmye.sqfrgc(2249)))
				{
					// The key both selects the table entry, through a mask, and is OR-ed into the
					// XOR value.
					chars[index] = (char)(chars[index] ^ (this.keyBytes[key & -wcrmye.sqfrgc(2241) + wcrmye.sqfrgc(2242) - wcrmye.sqfrgc(2243)] | key));
				}
				return new string(chars);
			}
		}

		public wcriuv()
		{
		}

		public static string qibeqg(string text, int key)
		{
			return wcriuv.ResourceCipher.Instance.Decode(text, key);
		}

		public static string qibeqh()
		{
			char[] chars = wcrmyh.sqfrgm("\uE4B1\uE4A1\uE487\uE49E", 58433).ToCharArray();
			int index = chars.Length;
			while ((index = index - (~wcrmye.sqfrgc(2226) >> wcrmye.sqfrgc(29))) >= ((wcrmye.sqfrgc(2227) ^ wcrmye.sqfrgc(2228)) + wcrmye.sqfrgc(2229) - wcrmye.sqfrgc(2230) >> wcrmye.sqfrgc(2)))
			{
				chars[index] = (char)(chars[index] ^ ~(-(wcrmye.sqfrgc(2223) + wcrmye.sqfrgc(2224)) ^ wcrmye.sqfrgc(2225)));
			}
			return new string(chars);
		}
	}
}
