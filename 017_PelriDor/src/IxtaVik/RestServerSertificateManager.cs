/*
 * Points certificate reads and writes at the REST-specific commands while keeping the base
 * manager's import, listing and validation logic. Only these two methods change, and the owner,
 * query manager and instance are held by the base class.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Data;
using System.Windows.Forms;
using TzServices;

namespace IxtaVik
{
    public class RestServerSertificateManager : ServerCertificateManager
    {
        public RestServerSertificateManager(IWin32Window owner, IQueryManager manager, string instance) : base(owner, manager, instance)
        {
        }

        public override X509Certificate2 GetCertificate(string certThumbprint)
        {
            using (TzQuery q = new TzQuery(TzCommand.GetRestCertificate))
            {
                // Builds a one-row Certificate table holding only the instance. The thumbprint
                // argument is not used, and any non-OK result gives null.
                DataTable table = q.DS.Tables.Add("Certificate");
                table.Columns.Add("instance", typeof(string));
                table.Rows.Add(this.instance);
                using (TzQuery r = this.manager.ProcessQuery(q, true, null))
                {
                    if (r.Result != TzCommandError.OK)
                        return null;
                    return new X509Certificate2((byte[])r.DS.Tables["Certificate"].Rows[0]["rawData"]);
                }
            }
        }
        public override bool SetCertificate(X509Certificate2 certificate)
        {
            using (TzQuery q = new TzQuery(TzCommand.SetRestCertificate))
            {
                DataTable table = q.DS.Tables.Add("Certificate");
                table.Columns.Add("thumbPrint", typeof(System.String));
                // Unlike the base version, the row carries only the thumbprint and no instance,
                // and a null certificate is sent as an empty thumbprint.
                table.Rows.Add(certificate == null ? string.Empty : certificate.Thumbprint);
                return this.manager.Query(q) == TzCommandError.OK;
            }
        }

    }
}
