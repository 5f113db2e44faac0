/*
 * Holds four integer settings for the codecs, built by scvasz from a source record.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class kytczy
	{
		/// <summary>
		/// Copies the first setting as is; each of the other three falls back to a fixed default
		/// when the source holds zero, so a zero in those three never reaches the result.
		/// </summary>
		public static kytczy scvasz(kytcwx.ehraix source)
		{
			kytczy result = new kytczy();
			result.mpuhqg = source.jmkifg;
			int useDefaultSecond;
			if (source.jmkiff != 0)
			{
				useDefaultSecond = 0;
			}
			else
			{
				useDefaultSecond = 1;
			}
			// The flag and ternary pair is only a zero test: nonzero source values pass through
			// unchanged.
			int secondSetting = (useDefaultSecond != 0) ? kytdkl.bpqynq(2) : source.jmkiff;
			result.mpuhqf = secondSetting;
			int useDefaultThird;
			if (source.jmkife != 0)
			{
				useDefaultThird = 0;
			}
			else
			{
				useDefaultThird = 1;
			}
			int thirdSetting = (useDefaultThird != 0) ? kytdkl.bpqynq(2) : source.jmkife;
			result.mpuhqe = thirdSetting;
			int useDefaultFourth;
			if (source.jmkifd != 0)
			{
				useDefaultFourth = 0;
			}
			else
			{
				useDefaultFourth = 1;
			}
			int fourthSetting = (useDefaultFourth != 0) ? kytdkl.bpqynq(4) : source.jmkifd;
			result.mpuhqd = fourthSetting;
			return result;
		}

		public int mpuhqd
		{
			get
			{
				return this.fourthValue;
			}
			set
			{
				this.fourthValue = value;
			}
		}

		public int mpuhqe
		{
			get
			{
				return this.thirdValue;
			}
			set
			{
				this.thirdValue = value;
			}
		}

		public int mpuhqf
		{
			get
			{
				return this.secondValue;
			}
			set
			{
				this.secondValue = value;
			}
		}

		public int mpuhqg
		{
			get
			{
				return this.firstValue;
			}
			set
			{
				this.firstValue = value;
			}
		}

		private int fourthValue;

		private int thirdValue;

		private int secondValue;

		private int firstValue;
	}
}
