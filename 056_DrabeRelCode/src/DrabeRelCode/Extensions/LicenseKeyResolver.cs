/*
 * Resolves a value for an input and assembly through a DefaultLicenseProvider built in the
 * constructor. It picks one of two ybiyqs overloads depending on whether a license key is held.
 */
using System.CodeDom.Compiler;
using System.Reflection;
using System.Security;
using Ciloci.Flee;
using IronSoftware;
using IronSoftware.Logging;
using IronSoftware.Drawing;
using IronSoftware.IO;
using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using IronSoftware.Installs;
using IronSoftware.Extensions;
using BCAssertion;

namespace DrabeRelCode.Extensions
{
    internal sealed class LicenseKeyResolver
    {
      private shyfra provider;
      private string licenseKey;
      private shyfqz keyKind;
      public LicenseKeyResolver()
      {
        // The provider has to exist before Resolve runs, because Resolve calls it without a null
        // check.
        this.CreateProvider();
      }

      private void CreateProvider() => this.provider = (shyfra) new DefaultLicenseProvider();

      /// <summary>
      /// A null or empty licenseKey selects the two-argument overload; otherwise the key and
      /// keyKind are passed along.
      /// </summary>
      public string Resolve(string input, Assembly assembly) => string.IsNullOrEmpty(this.licenseKey) ? this.provider.ybiyqs(input, assembly) : this.provider.ybiyqs(input, assembly, this.licenseKey, this.keyKind);
    }
}
