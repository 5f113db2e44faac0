/*
 * Wraps the upnoin base so that, when a name or customization is given, a prefix built from them
 * is fed in at construction and again after each xtvnsn call, followed by zero bytes up to a whole
 * number of blocks; with neither input, sutpbd goes straight to the base.
 */
using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions
{
	sealed class upnoho : upnoin
	{
		private static readonly byte[] padding = new byte[upnrho.qvqupb(45)];

		/// <summary>
		/// Null exactly when name and customization are both null or empty; sutpbd and xtvnsn test
		/// it to choose the base path.
		/// </summary>
		private readonly byte[] diff;

		private static byte[] EncodeString(byte[] str)
		{
			if (upnnak.incdjk(str))
				return upnoiu.bhroeh(upnrho.qvqupb(3));
			return upnnak.incdix(upnoiu.bhroeh(((long)str.Length) * upnrho.qvqupb(4)), str);
		}

		public upnoho(int bitLength, byte[] name, byte[] customization)
			: base(bitLength)
		{
			if ((name == null || name.Length == 0) && (customization == null || customization.Length == 0))
				diff = null;
			else
			{
				byte[][] parts = new byte[upnrho.qvqupb(20)][];
				parts[upnrho.qvqupb(3)] = upnoiu.bhroeh(ysakoa / upnrho.qvqupb(4));
				parts[upnrho.qvqupb(2)] = EncodeString(name);
				parts[upnrho.qvqupb(9)] = EncodeString(customization);
				diff = upnnak.incdiy(parts);
				DiffPadAndAbsorb();
			}
		}

		private void DiffPadAndAbsorb()
		{
			int blockSize = ysakoa / upnrho.qvqupb(4);
			ddhtjp(diff, upnrho.qvqupb(3), diff.Length);
			// Example: with blockSize 100 and a 130-byte diff, remainder is 30, so 70 zero bytes
			// follow.
			int remainder = diff.Length % blockSize;
			if (remainder != 0)
			{
				int required = blockSize - remainder;
				// Whole copies of padding are fed while more than its length is still needed, and
				// the last call feeds only the rest.
				while (required > padding.Length)
				{
					ddhtjp(padding, upnrho.qvqupb(3), padding.Length);
					required -= padding.Length;
				}
				ddhtjp(padding, upnrho.qvqupb(3), required);
			}
		}

		public override string ywjarr
		{
			get
			{
				return upnrhr.qvqupl("", 62242) + ysakoc.ToString();
			}
		}

		public override int sutpbd(byte[] output, int offset, int length)
		{
			if (diff == null)
				return base.sutpbd(output, offset, length);
			// ddhtjq runs only while ysakod is false, before ddhtjs writes the output.
			if (!ysakod)
				ddhtjq(upnrho.qvqupb(3), upnrho.qvqupb(9));
			ddhtjs(output, offset, ((long)length) << upnrho.qvqupb(20));
			return length;
		}

		public override void xtvnsn()
		{
			// After the base call, diff and its padding are fed again, repeating the constructor's
			// last step.
			base.xtvnsn();
			if (diff != null)
				DiffPadAndAbsorb();
		}
	}
}
