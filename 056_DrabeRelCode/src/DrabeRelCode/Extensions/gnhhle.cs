/*
 * Declares four private integer constants for gnhhle and keeps its constructor private.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed partial class wcrkzk
	{
		internal partial class gnhhle : wcrkvi
		{
			private const int whrxpy = 571;

			private const int whrxqa = 2;

			private const int whrxqb = 5;

			private const int whrxqc = 10;

			private gnhhle()
			{
			}
		}
	}
}
