/*
 * Its constructor only reports one fixed kysylm value to the owner through hkpcyz.
 */
using DrabeRelCode;

namespace DrabeRelCode.Extensions
{
	internal sealed class kysymz : kysymr
	{
		public kysymz(kysylk owner)
		{
			owner.hkpcyz((kysylm)kytdkl.bpqynq(31));
		}
	}
}
