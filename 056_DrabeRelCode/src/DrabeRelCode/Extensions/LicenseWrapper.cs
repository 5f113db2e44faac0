/*
 * Adapts a shycod object to System.ComponentModel.License, so it can be handed to code that
 * expects a framework License while still exposing the shycod members. Every property, LicenseKey
 * included, forwards its get and set straight to the wrapped object, and the wrapper holds no
 * state of its own. Dispose releases the wrapped object when it implements IDisposable. The
 * finalizer path passes false and leaves the wrapped object untouched.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;

    internal sealed class LicenseWrapper : System.ComponentModel.License, shycod
    {
        /// <summary>
        /// Set once in the constructor and never null afterward, so the forwarding members need no
        /// null checks.
        /// </summary>
        private shycod inner;

        public LicenseWrapper(shycod license)
        {
            if (license == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv(null, 59352), shyhmb.dpdmfl(117)));
            }

            inner = license;
        }

        /// <summary>
        /// Finalization reaches Dispose(false), which does nothing, because the wrapped object may
        /// already have been finalized.
        /// </summary>
        ~LicenseWrapper()
        {
            Dispose(false);
        }

        /// <summary>
        /// Returns the wrapped object's collection itself, so changes made through it reach the
        /// wrapped license.
        /// </summary>
        public ICollection<string> tmsvqi
        {
            get
            {
                return inner.tmsvqi;
            }
        }

        public ICollection<string> tmsvqj
        {
            get
            {
                return inner.tmsvqj;
            }
        }

        /// <summary>
        /// Setters like this one write through, so a change here is a change to the wrapped object.
        /// </summary>
        public DateTime? tmsvqe
        {
            get
            {
                return inner.tmsvqe;
            }

            set
            {
                inner.tmsvqe = value;
            }
        }

        public DateTime? tmsvqf
        {
            get
            {
                return inner.tmsvqf;
            }

            set
            {
                inner.tmsvqf = value;
            }
        }

        public ICollection<shycnx> tmsvqk
        {
            get
            {
                return inner.tmsvqk;
            }
        }

        public ICollection<shycny> tmsvql
        {
            get
            {
                return inner.tmsvql;
            }
        }

        public string tmsvqb
        {
            get
            {
                return inner.tmsvqb;
            }

            set
            {
                inner.tmsvqb = value;
            }
        }

        public DateTime? tmsvqd
        {
            get
            {
                return inner.tmsvqd;
            }

            set
            {
                inner.tmsvqd = value;
            }
        }

        public shycof tmsvqg
        {
            get
            {
                return inner.tmsvqg;
            }

            set
            {
                inner.tmsvqg = value;
            }
        }

        /// <summary>
        /// Overrides the base key so the framework sees the wrapped object's key.
        /// </summary>
        public override string LicenseKey
        {
            get
            {
                return inner.LicenseKey;
            }
        }

        public shycoj tmsvqh
        {
            get
            {
                return inner.tmsvqh;
            }

            set
            {
                inner.tmsvqh = value;
            }
        }

        public ICollection<shycls> tmsvqm
        {
            get
            {
                return inner.tmsvqm;
            }
        }

        public string tmsvqc
        {
            get
            {
                return inner.tmsvqc;
            }

            set
            {
                inner.tmsvqc = value;
            }
        }

        /// <summary>
        /// SuppressFinalize stops the finalizer from running after an explicit Dispose.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The disposing flag is true only when the call comes from the public Dispose.
            if (disposing && inner is IDisposable)
            {
                ((IDisposable)inner).Dispose();
            }
        }
    }
}
