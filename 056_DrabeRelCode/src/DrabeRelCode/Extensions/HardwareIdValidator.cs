/*
 * Checks hardware IDs through a class that needs a system-information object when it is built, and
 * returns the result as a boolean.
 */
using System;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
	internal sealed class HardwareIdValidator
	{
		private ISystemInformation systemInformation;

		public HardwareIdValidator(ISystemInformation systemInformation)
		{
			int check = systemInformation == null ? wbbqdx.ivdtqr(3) : wbbqdx.ivdtqr(2);
			// A zero from the helper throws ArgumentNullException.
			if (check == 0)
			{
				throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("Ⴠ\u10ca\u10c0\u10c7\u10d7\u10df", 57608), wbbqdx.ivdtqr(1109)));
			}
			this.systemInformation = systemInformation;
		}

		public bool IsValid(string hardwareId)
		{
			try
			{
				return HardwareId.IsValid(hardwareId);
			}
			catch (Exception)
			{
			}
			// Only reached when HardwareId.IsValid throws.
			return wbbqdx.ivdtqr(3) != 0;
		}
	}
}
