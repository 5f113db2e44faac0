/*
 * Exception holding a sequence of validation failures, always raised with one fixed error code, so
 * its message comes from that code; a null sequence is rejected.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;

    internal sealed class LicenseValidationException : LicenseException
    {
        /// <summary>
        /// The caller's sequence is kept as given, so Failures yields whatever that sequence holds
        /// when enumerated.
        /// </summary>
        private IEnumerable<shycju> failures;

        public LicenseValidationException(IEnumerable<shycju> failures)
            : base((shycoi)shyhmb.dpdmfl(52))
        {
            if (failures == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv(null, 60172), shyhmb.dpdmfl(124)));
            }

            this.failures = failures;
        }

        public IEnumerable<shycju> Failures
        {
            get
            {
                return failures;
            }
        }
    }
}
