using System;
using System.Collections.Generic;
using System.ComponentModel;
#if !NETSTANDARD1_6
#endif // !NETSTANDARD1_6

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrief : License, wcrilh
    {
        private wcrilh innerLicense;

        public wcrief(wcrilh license)
        {
            if (license != null)
            {
                this.innerLicense = license;
            }
            else
            {
                throw new ArgumentNullException(nameof(license));
            }
        }

        ~wcrief()
        {
            this.Dispose(disposing: false);
        }

        public System.Collections.Generic.ICollection<string> uetskg { get { return this.innerLicense.uetskg; } }
        public System.Collections.Generic.ICollection<string> uetskh { get { return this.innerLicense.uetskh; } }
        public System.DateTime? uetskc { get { return this.innerLicense.uetskc; } set { this.innerLicense.uetskc = value; } }
        public System.DateTime? uetskd { get { return this.innerLicense.uetskd; } set { this.innerLicense.uetskd = value; } }
        public System.Collections.Generic.ICollection<global::DrabeRelCode.Extensions.wcrilb> uetski { get { return this.innerLicense.uetski; } }
        public System.Collections.Generic.ICollection<global::DrabeRelCode.Extensions.wcrilc> uetskj { get { return this.innerLicense.uetskj; } }
        public string uetsjz { get { return this.innerLicense.uetsjz; } set { this.innerLicense.uetsjz = value; } }
        public System.DateTime? uetskb { get { return this.innerLicense.uetskb; } set { this.innerLicense.uetskb = value; } }
        public global::DrabeRelCode.Extensions.wcrilj uetske { get { return this.innerLicense.uetske; } set { this.innerLicense.uetske = value; } }
        public override System.String LicenseKey { get { return this.innerLicense.LicenseKey; } }
        public global::DrabeRelCode.Extensions.wcriln uetskf { get { return this.innerLicense.uetskf; } set { this.innerLicense.uetskf = value; } }
        public System.Collections.Generic.ICollection<global::DrabeRelCode.Extensions.wcriiw> uetskk { get { return this.innerLicense.uetskk; } }
        public System.String uetska { get { return this.innerLicense.uetska; } set { this.innerLicense.uetska = value; } }
        public override void Dispose()
        {
            this.Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            while (disposing)
            {
                if (this.innerLicense is System.IDisposable)
                {
                    ((System.IDisposable)this.innerLicense).Dispose();
                }

                return;
            }
        }
    }
}
