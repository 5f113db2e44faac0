/*
 * Handles the certificate stored on a single user account row rather than on a server instance.
 * Requests export the account row itself, with the userID and passwordUser fields, and the row is
 * updated in memory before it is sent. Setting withKey to false makes ImportCertificate send only
 * the public part of a keyed certificate. The client-type X509CertificateType makes the base
 * compatibility filter accept only the OID that IsValid pairs with Client_id_kp_clientAuth.
 */
using System.Windows.Forms;
using TzServices;
using System.Security.Cryptography.X509Certificates;

namespace IxtaVik 
{
    public class UserCertificateManager:ServerCertificateManager
    {
        #region variables
        TzDataRow userAccount;
        #endregion
        #region interface
        public UserCertificateManager(IWin32Window owner, IQueryManager manager, TzDataRow userAccount):
            base(owner,manager,null)
        {
            this.userAccount = userAccount;
            withKey = false;
        }


        public override X509CertificateEnum X509CertificateType
        {
            get { return X509CertificateEnum.Client_id_kp_clientAuth; }
        }

        public override X509Certificate2 GetCertificate(string certThumbprint)
        {
            using (TzQuery q = new TzQuery(TzCommand.GetUserCertificate))
            {
                // The request identifies the account by its id and carries the password field; the
                // thumbprint argument is ignored.
                q.DS.Tables.Add(userAccount.ExportToDataTable(TzFilter.EmptyFilter | TzUserAccountFilter.userID | TzUserAccountFrnFilter.passwordUser));

                using (TzQuery r = this.manager.ProcessQuery(q,true,null))
                {
                    if (r.Result!=TzCommandError.OK)
                        return null;
                    else
                        return new X509Certificate2(new TzDataTable(TzTable.UserAccount, r.DS).Rows[0][TzUserAccountFrnFilter.cert].BytesValue);
                }
            }
        }

        public override bool SetCertificate(X509Certificate2 certificate)
        {
            using (TzQuery q = new TzQuery(this, TzCommand.SetUserCertificate))
            {
                // Saved so the thumbprint can be restored if the request fails.
                string oldThumbPrint = this.userAccount[TzUserAccountFilter.certThumbprint].StringTrimValue;
                // The in-memory row is changed before the request is built, so the exported table
                // carries the new thumbprint and raw bytes. Null clears the thumbprint to empty
                // and the cert to null.
                if (certificate != null)
                {
                    this.userAccount[TzUserAccountFilter.certThumbprint].Value = certificate.Thumbprint;
                    this.userAccount[TzUserAccountFrnFilter.cert].Value = certificate.RawData;
                }
                else
                {
                    this.userAccount[TzUserAccountFilter.certThumbprint].Value = string.Empty;
                    this.userAccount[TzUserAccountFrnFilter.cert].Value = null;
                }
                q.DS.Tables.Add(userAccount.ExportToDataTable(TzFilter.EmptyFilter | TzUserAccountFilter.userID | TzUserAccountFrnFilter.passwordUser | TzUserAccountFrnFilter.cert));
                TzCommandError result = this.manager.Query(q);

                #region rollback on failure
                // Only the thumbprint is rolled back; the certificate keeps the new value after a failed
                // request.
                if (result != TzCommandError.OK)
                    this.userAccount[TzUserAccountFilter.certThumbprint].Value = oldThumbPrint;
                #endregion

                return result == TzCommandError.OK;
            }
        }
        #endregion
    }
}
