using System.Windows.Forms;
using TzServices;
using System.Security.Cryptography.X509Certificates;

namespace IxtaVik 
{
    /// <summary>
    /// Works on one user account row; client-auth certificates only, and imports are sent without
    /// the private key.
    /// </summary>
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
            using (TzQuery q = new TzQuery((int)TzCommand.GetUserCertificate))
            {
                // The request identifies the account by Id and carries the password field; the
                // thumbprint argument is ignored.
                q.DS.Tables.Add(userAccount.ExportToDataTable(TzFilter.EmptyFilter | TzUserAccountFilter.Id | TzUserAccountFrnFilter.Password));

                using (TzQuery r = this.manager.ProcessQuery(q,true,null))
                {
                    if (r.Result!=TzCommandError.OK)
                        return null;
                    else
                        return new X509Certificate2(new TzDataTable(TzTable.UserAccount, r.DS).Rows[0][TzUserAccountFrnFilter.CertificateRAW].BytesValue);
                }
            }
        }

        public override bool SetCertificate(X509Certificate2 certificate)
        {
            using (TzQuery q = new TzQuery(this, (int)TzCommand.SetUserCertificate))
            {
                // Saved first so only the thumbprint can be restored if the request fails.
                string oldThumbPrint = this.userAccount[TzUserAccountFilter.Flag1].StringTrimValue;
                if (certificate != null)
                {
                    this.userAccount[TzUserAccountFilter.Flag1].Value = certificate.Thumbprint;
                    this.userAccount[TzUserAccountFrnFilter.CertificateRAW].Value = certificate.RawData;
                }
                else
                {
                    this.userAccount[TzUserAccountFilter.Flag1].Value = string.Empty;
                    this.userAccount[TzUserAccountFrnFilter.CertificateRAW].Value = null;
                }
                // The row is changed before export because the request is built from the row's
                // current values.
                q.DS.Tables.Add(userAccount.ExportToDataTable(TzFilter.EmptyFilter | TzUserAccountFilter.Id | TzUserAccountFrnFilter.Password | TzUserAccountFrnFilter.CertificateRAW));
                TzCommandError result = this.manager.Query(q);

                #region rollback on failure
                // Only Flag1 is rolled back; CertificateRAW keeps the new value after a failed
                // request.
                if (result != TzCommandError.OK)
                    this.userAccount[TzUserAccountFilter.Flag1].Value = oldThumbPrint;
                #endregion

                return result == TzCommandError.OK;
            }
        }
        #endregion
    }
}
