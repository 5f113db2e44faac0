/*
 * Manages a server's certificate through query commands sent via an IQueryManager: reading the
 * configured certificate, listing the available ones, importing a file and selecting one by
 * thumbprint. Each request is a TzQuery whose DataSet carries a Certificate table, and success
 * means the result equals TzCommandError.OK. Derived managers change behaviour through virtual
 * hooks. OnGetCanImportCertificate controls whether import is offered, X509CertificateType and
 * IsValid drive the compatibility filter, and withKey decides whether imported private keys are
 * sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using TzTypes;
using System.Security.Cryptography.X509Certificates;
using System.Data;
using System.Windows.Forms;
using TzServices;

namespace IxtaVik
{
    public class ServerCertificateManager:ICertificateManager
    {
        #region variables
        protected IWin32Window owner;
        protected IQueryManager manager;
        protected string instance;
        /// <summary>
        /// True by default, so an imported file is attached as chosen. When false, a certificate
        /// with a private key is re-exported as public-only before sending.
        /// </summary>
        protected bool withKey=true;
        #endregion
        #region interface
        #region constructor
        public ServerCertificateManager(IWin32Window owner, IQueryManager manager, string instance)
        {
            this.owner = owner;
            this.manager = manager;
            this.instance = instance;
        }
        #endregion
        #region Events, Properties
        public bool CanImportCertificate
        {
            // Routed through a virtual hook so derived managers can turn import off; the base
            // returns true.
            get { return this.OnGetCanImportCertificate(); }
        }
        public IWin32Window Owner 
        {
            get {return this.owner;}
            set { this.owner = value; }
        }
        public virtual X509CertificateEnum X509CertificateType
        {
            get {return X509CertificateEnum.Server_id_kp_serverAuth;}
        }
        /// <summary>
        /// Fixed at false here and not virtual, so no derived manager can change it.
        /// </summary>
        public  bool AllowEmptyCertificate
        {
            get { return false;}
        }
        #endregion
        #region Functionality
        protected virtual bool OnGetCanImportCertificate()
        {
            return true;
        }
        /// <summary>
        /// The certThumbprint argument is not used: the request identifies the target only by
        /// instance. The certificate is rebuilt from the rawData bytes of the first returned row,
        /// and any non-OK result returns null.
        /// </summary>
        public virtual  X509Certificate2 GetCertificate(string certThumbprint)
        {
            using (TzQuery q = new TzQuery(TzCommand.GetCertificate))
            {
                DataTable table = q.DS.Tables.Add("Certificate");
                table.Columns.Add("instance",typeof(string));
                table.Rows.Add(this.instance);
                using (TzQuery r = this.manager.ProcessQuery(q,true,null))
                {
                    if (r.Result!=TzCommandError.OK)
                        return null;
                    return new X509Certificate2((byte[])r.DS.Tables["Certificate"].Rows[0]["rawData"]);
                }
            }
        }


        public List<X509Certificate2Data> GetCertificates(bool onlyCompatible)
        {
            List<X509Certificate2Data> list= new List<X509Certificate2Data>();
            using (TzQuery q = new TzQuery(TzCommand.GetCertificates))
            {
                using (TzQuery r = this.manager.ProcessQuery(q, true, null))
                {
                    // A failed query yields an empty list rather than null.
                    if (r.Result != TzCommandError.OK)
                        return list;
                    foreach (DataRow row in r.DS.Tables["Certificate"].Rows)
                    {
                        X509Certificate2Data data = new X509Certificate2Data(new X509Certificate2((byte[])row["rawData"]),(bool)row["hasPrivateKey"]);
                        // The filter applies only to certificates with a private key; those
                        // without one are listed even when onlyCompatible is set. A keyed
                        // certificate is kept only if an enhanced key usage OID passes IsValid, so
                        // one with no such extension is skipped. For example, on a base manager a
                        // keyed certificate listing only 1.3.6.1.5.5.7.3.2 is dropped, since
                        // IsValid pairs that OID with Client_id_kp_clientAuth.
                        if (onlyCompatible && data.HasPrivateKey)
                        {
                            bool ok = false;
                            foreach (X509Extension ex in data.Certificate.Extensions)
                            {
                                X509EnhancedKeyUsageExtension keyu=ex as X509EnhancedKeyUsageExtension;
                                if (keyu != null)
                                {
                                    foreach (System.Security.Cryptography.Oid oid in keyu.EnhancedKeyUsages)
                                    {
                                        ok = IsValid(oid.Value);
                                        if (ok)
                                            break;
                                    }                                    
                                }                                
                            }
                            if (!ok)
                                continue;
                        }
                        list.Add(data);
                    }
                }
            }
            return list;
        }
        public bool ImportCertificate(out string certThumbprint)
        {
            certThumbprint = null;
            String password, sfilename;
            X509Certificate2 cert = CertificateManager.ImportCertificate(this.Owner, true, false, out password,out sfilename,StoreName.My,StoreLocation.CurrentUser);
            if (cert == null)
                return false;
            // Set before the server request, so the caller gets the thumbprint even when the
            // method returns false because the query failed.
            certThumbprint = cert.Thumbprint;


            using (TzQuery q = new TzQuery(TzCommand.ChangeCertificate))
            {
                // The password is still sent in the Certificate table below, even when this
                // public-only export is attached instead of the chosen file.
                if (cert.HasPrivateKey && !withKey)
                {
                    sfilename =TzTypesSettings.GetTempFileName(false);
                    File.WriteAllBytes(sfilename, cert.Export(X509ContentType.Cert, password));
                }
                TzQueryAttachment attach = new TzQueryAttachment("certificate", sfilename, false, 0) { removable = false };
                q.Attachments.Add(attach);
                DataTable table = new DataTable("Certificate");
                table.Columns.Add("password", typeof(System.String));
                table.Rows.Add(password);
                q.DS.Tables.Add(table);
                return this.manager.Query(q) == TzCommandError.OK;
            }

        }
        public bool SetCertificate(bool set, ref string certThumbprint)
        {
            return CertificateManagerHelper.SetCertificate(this, this.Owner, set, ref certThumbprint);
        }


        public virtual bool SetCertificate(X509Certificate2 certificate)
        {
            using (TzQuery q = new TzQuery(TzCommand.SetCertificate))
            {
                DataTable table = q.DS.Tables.Add("Certificate");
                table.Columns.Add("thumbPrint",typeof(System.String));
                table.Columns.Add("instance", typeof(string));
                // A null certificate clears the selection by sending an empty thumbprint together
                // with the instance.
                table.Rows.Add( certificate == null ? string.Empty : certificate.Thumbprint, this.instance);
                return this.manager.Query(q) == TzCommandError.OK;
            }
        }
        #endregion
        #region internal
        protected virtual bool IsValid(string oid)
        {
            // Each OID is accepted only for its matching X509CertificateType, so a manager of
            // either type accepts just one of the two usages.
            if (oid == "1.3.6.1.5.5.7.3.1" && this.X509CertificateType == X509CertificateEnum.Server_id_kp_serverAuth)
                return true;
            else if (oid == "1.3.6.1.5.5.7.3.2" && this.X509CertificateType ==  X509CertificateEnum.Client_id_kp_clientAuth) 
                return true;
            return false;
        }
        #endregion
        #endregion
    }
}
