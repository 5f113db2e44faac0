/*
 * Adapts an upnmju license to the System.ComponentModel.License base type by holding one wrapped
 * instance and forwarding every property to it. Getters read from the wrapped license and setters
 * write straight through, so a change made on the wrapper is a change on the inner license.
 * Disposal reaches the wrapped license only through the explicit Dispose call; the finalizer path
 * passes false and leaves it untouched.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.ComponentModel.Design;

    /// <summary>
    /// A <see cref="System.ComponentModel.License"/> that wraps an <see cref="upnmju"/> license and forwards all members to it.
    /// </summary>
    internal sealed class BindableLicense : System.ComponentModel.License, upnmju
    {
        /// <summary>
        /// Set once in the constructor and never reassigned; the null check there guarantees every
        /// forwarding member can dereference it.
        /// </summary>
        private readonly upnmju innerLicense;

        /// <summary>
        /// Initializes a new instance of the <see cref="BindableLicense"/> class.
        /// </summary>
        /// <param name="license">The <see cref="upnmju"/>-derived instance to wrap.</param>
        public BindableLicense(upnmju license)
        {
            if (license == null)
            {
                // Rejecting null here keeps each forwarding member from failing later with a
                // NullReferenceException.
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\0\0", 62380), upnrho.qvqupb(116)));
            }

            this.innerLicense = license;
        }

        ~BindableLicense()
        {
            // Passes false, so finalization never disposes the wrapped license, which may already
            // have been finalized itself.
            this.ReleaseInner(false);
        }

        public System.Collections.Generic.ICollection<string> woagwh
        {
            get
            {
                // The collection is handed back as the inner license returns it; this wrapper adds
                // no copy or read-only view.
                return this.innerLicense.woagwh;
            }
        }

        public System.Collections.Generic.ICollection<string> woagwi
        {
            get
            {
                return this.innerLicense.woagwi;
            }
        }

        public DateTime? woagwd
        {
            get
            {
                return this.innerLicense.woagwd;
            }

            set
            {
                // Writes through: the wrapper keeps no value of its own, so reading woagwd
                // afterwards returns what the inner license stores.
                this.innerLicense.woagwd = value;
            }
        }

        public DateTime? woagwe
        {
            get
            {
                return this.innerLicense.woagwe;
            }

            set
            {
                this.innerLicense.woagwe = value;
            }
        }

        public System.Collections.Generic.ICollection<upnmjo> woagwj
        {
            get
            {
                return this.innerLicense.woagwj;
            }
        }

        public System.Collections.Generic.ICollection<upnmjp> woagwk
        {
            get
            {
                return this.innerLicense.woagwk;
            }
        }

        public string woagwa
        {
            get
            {
                return this.innerLicense.woagwa;
            }

            set
            {
                this.innerLicense.woagwa = value;
            }
        }

        public DateTime? woagwc
        {
            get
            {
                return this.innerLicense.woagwc;
            }

            set
            {
                this.innerLicense.woagwc = value;
            }
        }

        public upnmjw woagwf
        {
            get
            {
                return this.innerLicense.woagwf;
            }

            set
            {
                this.innerLicense.woagwf = value;
            }
        }

        /// <summary>
        /// Gets the license key of the wrapped license.
        /// </summary>
        public override string LicenseKey
        {
            get
            {
                // Overrides the License base member so code that only sees a
                // System.ComponentModel.License still gets the wrapped key.
                return this.innerLicense.LicenseKey;
            }
        }

        public upnmka woagwg
        {
            get
            {
                return this.innerLicense.woagwg;
            }

            set
            {
                this.innerLicense.woagwg = value;
            }
        }

        public System.Collections.Generic.ICollection<upnmhj> woagwl
        {
            get
            {
                return this.innerLicense.woagwl;
            }
        }

        public string woagwb
        {
            get
            {
                return this.innerLicense.woagwb;
            }

            set
            {
                this.innerLicense.woagwb = value;
            }
        }

        /// <summary>
        /// Disposes the underlying <see cref="upnmju"/> license instance (if disposable).
        /// </summary>
        public override void Dispose()
        {
            // Passes true, which is the only path that disposes the wrapped license.
            this.ReleaseInner(true);
            // Follows the release so the finalizer is not queued for an object that has already
            // been cleaned up.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the underlying <see cref="upnmju"/> license instance (if disposable).
        /// </summary>
        /// <param name="disposing">Indicates whether to dispose the underlying instance.</param>
        private void ReleaseInner(bool disposing)
        {
            // A false argument, as from the finalizer, skips all work; with true, a wrapped
            // license that does not implement IDisposable is left alone without error.
            if (disposing)
            {
                if (this.innerLicense is IDisposable)
                {
                    ((IDisposable)this.innerLicense).Dispose();
                }
            }
        }
    }
}
