using System;
using System.IO;
using System.Text;
using Ionic;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	///             A selection criterion based on the time of last modification, creation, or last access of the given file.
	///             </summary>
	internal sealed partial class wbboev : wbboet
	{
		/// <summary>
		///             The ComparisonOperator used in comparing the time of the file.
		///             </summary>
		internal Ionic.ComparisonOperator yrwqos;

		/// <summary>
		///             Specifies whether the time is to be interpreted as the last
		///             modified, last accessed time, or created time of the file.
		///             </summary>
		internal Ionic.WhichTime yrwqou;

		/// <summary>
		///             The time value to be compared.
		///             </summary>
		internal System.DateTime yrwqov;

		/// <summary>
		///             Returns a string representation of the current criterion.
		///             </summary>
		/// <returns>a string representation of the criterion.</returns>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(yrwqou.ToString()).Append(" ").Append(wbbofb.logieh(yrwqos)).Append(" ")
				.Append(yrwqov.ToString("yyyy-MM-dd-HH:mm:ss"));
			return stringBuilder.ToString();
		}

		internal override bool xdpjhx(string fileName)
		{
			System.DateTime dateTime;
			switch (yrwqou)
			{
			case Ionic.WhichTime.atime:
				dateTime = File.GetLastAccessTime(fileName).ToUniversalTime();
				break;
			case Ionic.WhichTime.ctime:
				dateTime = File.GetCreationTime(fileName).ToUniversalTime();
				break;
			case Ionic.WhichTime.mtime:
				dateTime = File.GetLastWriteTime(fileName).ToUniversalTime();
				break;
			default:
				throw new ArgumentException("Operator");
			}
			return nxpcjn(dateTime);
		}

		internal override bool xdpjhx(wbbohf entry)
		{
			System.DateTime time;
			switch (yrwqou)
			{
			case Ionic.WhichTime.atime:
				time = entry.necujd;
				break;
			case Ionic.WhichTime.mtime:
				time = entry.necujc;
				break;
			case Ionic.WhichTime.ctime:
				time = entry.necuje;
				break;
			default:
				throw new ArgumentException("??time");
			}
			return nxpcjn(time);
		}
	}
}
