/*
 * Adapts a LicenseContext to the ILicenseHost and ILicenseServiceProvider interfaces and sends
 * saved-key reads and writes to that context. An optional inner host, set through License, is a
 * fallback for service lookups. When an inner host is present, it supplies UsageMode in place of
 * the locally stored value.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.ComponentModel;

    internal sealed class LicenseInformation : ILicenseHost, ILicenseServiceProvider
    {
        // Fields
        private ILicenseHost license;
        private readonly LicenseContext owner;
        private LicenseUsage usageMode;

        // Methods
        public LicenseInformation(LicenseContext context)
        {
            // A context is required because every service lookup and saved-key call goes through
            // it.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            this.owner = context;
            this.usageMode = new LicenseUsage();
        }

        public object GetService(Type serviceType)
        {
            // The context is asked first. The inner host is consulted only when the context
            // returns null, and null comes back when neither has the service.
            object service = this.owner.GetService(serviceType);
            if (service != null)
            {
                return service;
            }
            if (this.license != null)
            {
                return this.license.GetService(serviceType);
            }
            return null;
        }

        public string GetSavedLicenseKey(Type type)
        {
            return this.owner.GetSavedLicenseKey(type, null);
        }

        public void SetSavedLicenseKey(Type type, string key)
        {
            this.owner.SetSavedLicenseKey(type, key);
        }

        // Properties
        public string LicenseKey
        {
            get
            {
                // This comes from the context's mode, not from UsageMode. So it reports "Runtime"
                // only in runtime mode and "Design-Time" otherwise.
                if (this.owner.UsageMode == LicenseUsageMode.Runtime)
                {
                    return "Runtime";
                }
                return "Design-Time";
            }
        }

        public ILicenseHost License
        {
            get
            {
                return this.license;
            }
            set
            {
                this.license = value;
            }
        }

        public LicenseUsage UsageMode
        {
            get
            {
                if (this.license != null)
                {
                    // While an inner host is set, it overrides the local value, so a value
                    // assigned through the setter is hidden until License is cleared.
                    return this.license.UsageMode;
                }
                return this.usageMode;
            }
            set
            {
                this.usageMode = value;
            }
        }
    }
}
