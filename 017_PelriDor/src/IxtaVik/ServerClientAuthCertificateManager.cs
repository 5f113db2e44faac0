/*
 * Restricts the server manager to client-authentication certificates. Import is turned off, no
 * instance is used, and SetCertificate reports success without sending any request.
 */
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using TzServices;

namespace IxtaVik
{
    public  class ServerClientAuthCertificateManager: ServerCertificateManager
    {
        protected override bool OnGetCanImportCertificate()
        {
 	         return false;
        }

        public ServerClientAuthCertificateManager(IWin32Window owner,  IQueryManager manager)
            : base(owner, manager, null)
        {
        }
        public  override bool SetCertificate(X509Certificate2 certificate)
        {
            return true;
        }
        protected override bool IsValid(string oid)
        {
            // Accepts this OID whatever X509CertificateType returns, so the base's type check does
            // not apply here.
            if (oid == "1.3.6.1.5.5.7.3.2")
                return true;
            return false;
        }
        
    }
}
