namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// License exception that carries the set of registered license providers.
    /// </summary>
    internal sealed class LicenseException : LicenseExceptionBase
    {
        private readonly IEnumerable<upnmfl> providers;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseException"/> class.
        /// </summary>
        /// <param name="providers">The set of registered license providers.</param>
        public LicenseException(IEnumerable<upnmfl> providers)
            : base(upnmjz.rwjokx)
        {
            if (providers == null)
            {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\0\0\0\0\0", 58139), upnrho.qvqupb(123)));
            }

            this.providers = providers;
        }

        /// <summary>
        /// Gets the set of registered license providers.
        /// </summary>
        public IEnumerable<upnmfl> Providers
        {
            get
            {
                return this.providers;
            }
        }
    }
}
