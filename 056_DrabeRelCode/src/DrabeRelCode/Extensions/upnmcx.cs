/*
 * Connects the System.ComponentModel licensing entry point to an abstract GetLicense overload that
 * takes upnmet contexts. The override wraps the framework context in upnmfq and sets its vefhnj
 * before calling the overload. It returns a result that is already a License as it is, and wraps
 * any other result in upnmcs.
 */
using System;
using System.ComponentModel;

namespace DrabeRelCode.Extensions
{
	internal abstract class upnmcx : LicenseProvider, upnmev
	{
		public abstract upnmju GetLicense(upnmet context, Type type, object instance);

		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (context == null)
			{
				return null;
			}
			try
			{
				upnmfq licenseContext = new upnmfq(context);
				licenseContext.vefhnj = upnmfk.syjbbm.jscsro;
				upnmju license = GetLicense(licenseContext, type, instance);
				if (license == null)
				{
					return null;
				}
				if ((object)license is License)
				{
					return (License)(object)license;
				}
				return new upnmcs(license);
			}
			catch (Exception innerException)
			{
				// If allowExceptions is false, any failure is swallowed and null is returned, the
				// same as when no license is found.
				if (allowExceptions)
				{
					throw new LicenseException(type, instance, innerException.Message, innerException);
				}
			}
			return null;
		}

		protected upnmcx()
		{
		}
	}
}
