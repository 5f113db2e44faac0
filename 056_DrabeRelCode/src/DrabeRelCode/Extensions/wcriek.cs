/*
 * Routes the framework's LicenseProvider call to a subclass GetLicense over a wrapped context, and
 * returns its result as a License.
 */
using System;
using System.ComponentModel;
using System.Runtime.ConstrainedExecution;


namespace DrabeRelCode.Extensions
{
    internal abstract class wcriek : LicenseProvider, wcrigi
	{
		public abstract wcrilh GetLicense(wcrigg context, Type type, object instance);
		public sealed override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			wcrilh license = null;
			// A null context returns null, even when allowExceptions is true.
			if (context is null)
			{
				return null;
			}
			try
			{
				wcrihd innerContext = new wcrihd(context);
				innerContext.nraraf = wcrigx.cosdmd.jggpos;
				license = GetLicense(innerContext, type, instance);
				if (license is null)
				{
					return null;
				}
				// A result that already derives from License is returned as is; any other result
				// is wrapped in wcrief.
				if (license is License)
				{
					return (License)(object)license;
				}
				else
				{
					return new wcrief(license);
				}
			}
			catch (Exception exception)
			{
				// When allowExceptions is false, a failure is dropped and null is returned.
				if (allowExceptions)
				{
					throw new LicenseException(type, instance, exception.Message, exception);
				}
			}
			return null;
		}
	}
}
