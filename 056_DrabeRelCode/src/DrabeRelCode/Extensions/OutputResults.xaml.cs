namespace DrabeRelCode.Extensions
{
	internal sealed class upnmti
	{
		private sealed class KeyedDecoder
		{
			private static readonly upnmti.StringProvider resourceNameProvider = new upnmti.StringProvider(upnmti.vjwmts);

			public static readonly upnmti.KeyedDecoder Instance = new upnmti.KeyedDecoder();

			private byte[] keyBytes;

			private KeyedDecoder()
			{
				System.IO.Stream manifestResourceStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(upnmti.KeyedDecoder.resourceNameProvider());
				if (manifestResourceStream != null)
				{
					this.keyBytes = new byte[-(~(-upnrho.qvqupb(2463) + upnrho.qvqupb(2464)) + upnrho.qvqupb(2465) ^ upnrho.qvqupb(2466))];
					manifestResourceStream.Read(this.keyBytes, ~(~(~upnrho.qvqupb(2467) ^ upnrho.qvqupb(2468)) - upnrho.qvqupb(2469)) ^ upnrho.qvqupb(2470), this.keyBytes.Length);
				}
			}

			public string Decode(string text, int key)
			{
				char[] array = text.ToCharArray();
				int i = text.Length;
				while ((i = i - -~-(~(-(upnrho.qvqupb(2476) + upnrho.qvqupb(2477)) - upnrho.qvqupb(2478)) + upnrho.qvqupb(2479) << upnrho.qvqupb(10) >> upnrho.qvqupb(9))) >= ~-(~upnrho.qvqupb(2480) ^ upnrho.qvqupb(2481)) + upnrho.qvqupb(2482))
				{
					array[i] = (char)(array[i] ^ (this.keyBytes[key & ((~upnrho.qvqupb(2471) - upnrho.qvqupb(2472) << upnrho.qvqupb(9) ^ upnrho.qvqupb(2473)) - upnrho.qvqupb(2474) ^ upnrho.qvqupb(2475))] | key));
				}
				return new string(array);
			}
		}

		private delegate string StringProvider();

		public static string vjwmtr(string text, int key)
		{
			return upnmti.KeyedDecoder.Instance.Decode(text, key);
		}

        public static string vjwmts()
        {
            char[] array = upnrhr.qvqupl("", 62835).ToCharArray();
            int num = array.Length;
            while ((num = num - ((~((upnrho.qvqupb(2442) + upnrho.qvqupb(2443) ^ upnrho.qvqupb(2444)) - upnrho.qvqupb(2445) ^ upnrho.qvqupb(2446)) >> upnrho.qvqupb(20) ^ upnrho.qvqupb(2447)) + upnrho.qvqupb(2448) - upnrho.qvqupb(2449) + upnrho.qvqupb(2450) - upnrho.qvqupb(2451))) >= ~-upnrho.qvqupb(2))
            {
                array[num] = (char)(array[num] ^ -(-((~(upnrho.qvqupb(2437) - upnrho.qvqupb(2438)) ^ upnrho.qvqupb(2439)) - upnrho.qvqupb(2440) >> upnrho.qvqupb(9)) + upnrho.qvqupb(2441)));
            }
            return new string(array);
        }
    }

    internal sealed class upnmtj
	{
		private const int Modulus = 65521;

		private const int MaxBlockLength = 5552;

		internal long vfwfoc(long checksum, byte[] buffer, int offset, int count)
		{
			if (buffer == null)
			{
				return upnrho.qvqupb(2);
			}
			long num = checksum & upnrho.qvqupb(247);
			long num2 = checksum >> upnrho.qvqupb(74) & upnrho.qvqupb(247);
			while (count > upnrho.qvqupb(3))
			{
				int blockLength = count < upnrho.qvqupb(2483) ? count : upnrho.qvqupb(2483);
				count -= blockLength;
				for (; blockLength >= upnrho.qvqupb(74); blockLength -= upnrho.qvqupb(74))
				{
					for (int step = 0; step < 16; step++)
					{
						num = num + (buffer[offset] & upnrho.qvqupb(27));
						offset = offset + upnrho.qvqupb(2);
						num2 += num;
					}
				}
				if (blockLength != 0)
				{
					do
					{
						num = num + (buffer[offset] & upnrho.qvqupb(27));
						offset = offset + upnrho.qvqupb(2);
						num2 += num;
					}
					while ((blockLength = blockLength - upnrho.qvqupb(2)) != 0);
				}
				num %= upnrho.qvqupb(2484);
				num2 %= upnrho.qvqupb(2484);
			}
			return num2 << upnrho.qvqupb(74) | num;
		}
	}
}
