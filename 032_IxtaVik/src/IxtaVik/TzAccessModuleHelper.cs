/*
 * Reports whether a module is licensed, from its TzLicenseAccessModule attribute's Licensed flag.
 */
namespace IxtaVik
{
	public static class TzAccessModuleHelper
	{
		public static bool IsModuleLicensed(TzAccessModule auMod)
		{
			return (TzAttributProvider.GetAttribute(auMod, typeof(TzLicenseAccessModule)) as TzLicenseAccessModule).Licensed;
		}
	}
}
