/*
 * Abstract base with a per-pass start hook and a row conversion call that takes its input and
 * output counters by reference.
 */
namespace DrabeRelCode.Extensions
{
	internal abstract class Upsampler
	{
		/// <summary>
		/// Stays false unless a subclass sets it, and is read through NeedContextRows.
		/// </summary>
		protected bool needContextRows;

		public abstract void StartPass();

		public abstract void Upsample(wbblsc[] inputBuffer, ref int inputRowGroupCounter, int inputRowGroupsAvailable, byte[][] outputBuffer, ref int outputRowCounter, int outputRowsAvailable);

		public bool NeedContextRows()
		{
			return needContextRows;
		}
	}
}
