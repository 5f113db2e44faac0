/*
 * Raises locjbj and lowers locjbi, each by a kytdkl.bpqynq(2) result.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed partial class kysyov : kysyoj
	{
		private void dasvhi()
		{
			this.locjbj += kytdkl.bpqynq(2);
			// The ushort cast wraps the difference around if it goes below zero.
			this.locjbi = (ushort)(this.locjbi - kytdkl.bpqynq(2));
		}
	}
}
