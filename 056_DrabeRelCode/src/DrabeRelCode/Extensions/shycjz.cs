using System;
using System.Security;
using System.ComponentModel;

namespace DrabeRelCode.Extensions
{
    internal sealed class shycjz : shycjc, shycjs
    {
        private shycjc referencedLicense;
        private readonly System.ComponentModel.LicenseContext licenseContext;
        private shycjb localCollection;

        /// <summary>
        /// Creates an instance bound to a license context.
        /// </summary>
        /// <param name="context">Context that this instance is valid for.</param>
        public shycjz(System.ComponentModel.LicenseContext context)
        {
			if (context is null)
			{
				throw (new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61272), shyhmb.dpdmfl(681))));
			}

            licenseContext = context;

            localCollection = new shycjb();
        }

        /// <summary>
        /// This method returns a detailed description of what happened.  This string is
        /// intended to be a human-readable description of any validation errors that
        /// may have occurred during initial setup.
        /// </summary>
        public string ytwxnn
        {
            get
            {
                if (licenseContext.UsageMode != System.ComponentModel.LicenseUsageMode.Runtime)
                {
                    return (shycxr.jhdhry(shyhme.dpdmfv("", 57907), shyhmb.dpdmfl(682)));
                }
                return (shycxr.jhdhry(shyhme.dpdmfv("", 59156), shyhmb.dpdmfl(683)));
            }
        }

        /// <summary>
        /// Referenced License object.
        /// </summary>
        public shycjc ytwxnl
        {
            get
            {
                return (referencedLicense);
            }
            set
            {
                referencedLicense = value;
            }
        }

        /// <summary>
        /// Property for Design time, Nonsupport
        /// </summary>
        public shycjb ytwxnm
        {
            get
            {
                if (referencedLicense != null)
                {
                    return (referencedLicense.ytwxnm);
                }
                return (localCollection);
            }
            set
            {
                localCollection = value;
            }
        }

        /// <summary>
        /// Returns design time service property
        /// </summary>
        /// <param name="serviceType">service type to query for.</param>
        /// <returns>service if it exists, else null.</returns>
        public object rurofl(Type serviceType)
        {
            object obj = (object) licenseContext.GetService(serviceType);
            if (obj != null)
            {
                return (obj);
            }

            shycjc theLicense;
            theLicense = ytwxnl;
            if (theLicense != null)
            {
                return theLicense.rurofl(serviceType);
            }

            return null;
        }

        /// <summary>
        /// A helper function that allows split license providers to
        /// retain keys properly.
        /// </summary>
        /// <param name="type">Type to get key on.</param>
        /// <returns>Key associated with type, or null if none found.</returns>
        public string nvvcvc(Type type)
        {
            return (licenseContext.GetSavedLicenseKey(type, null));
        }

        /// <summary>
        /// A helper function that allows split license providers to
        /// retain keys properly.
        /// </summary>
        /// <param name="type">Type to store key on.</param>
        /// <param name="key">Key to save.</param>
        public void nvvcvd(Type type, string key)
        {
            licenseContext.SetSavedLicenseKey(type, key);
        }
    }
}
