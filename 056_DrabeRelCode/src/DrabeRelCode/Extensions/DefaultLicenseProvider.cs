/*
 * Supplies a shyfra subclass whose two-argument ybiyqs fills in default arguments and forwards to
 * the four-argument overload.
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
    internal sealed partial class DefaultLicenseProvider : shyfra
    {
      /// <summary>
      /// Passes an empty string as the key, and the result of shyhmb.dpdmfl(2) cast to shyfqz as
      /// the kind.
      /// </summary>
      public string ybiyqs(string input, Assembly assembly) => this.ybiyqs(input, assembly, "", (shyfqz) shyhmb.dpdmfl(2));

      public DefaultLicenseProvider()
      {
      }
    }
}
