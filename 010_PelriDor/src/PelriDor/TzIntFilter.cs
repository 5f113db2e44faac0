using IxtaVik;

namespace PelriDor
{
	/// <summary>Filter of an integer column: whole values or bounds.</summary>
	public class TzIntFilter : TzDecimalFilter
	{
		protected override TzInputType InputType { get { return TzInputType.Integer; } }

		protected override object Parse(string text)
		{
			int value;
			return int.TryParse(text, out value) ? (object)value : null;
		}
	}
}
