using System.Text;
using Ionic;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	///             A selection criterion based on a file size.
	///             </summary>
	internal sealed partial class wbboeu : wbboet
	{
		/// <summary>
		///             The ComparisonOperator used to compare the size of the file in a FileInfo.
		///             </summary>
		internal Ionic.ComparisonOperator yrwqos;

		/// <summary>
		///             The value against which the file size is compared.
		///             </summary>
		internal long yrwqot;

		/// <summary>
		///             Returns a string representation of the current criterion.
		///             </summary>
		/// <returns>a string representation of the criterion.</returns>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("(size ").Append(wbbofb.logieh(yrwqos)).Append(" ").Append(yrwqot.ToString());
			return stringBuilder.ToString();
		}

		internal override bool xdpjhx(string fileName)
		{
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
			return esuiqw(fileInfo.Length);
		}

		internal override bool xdpjhx(wbbohf entry)
		{
			return esuiqw(entry.necujw);
		}
	}
}
