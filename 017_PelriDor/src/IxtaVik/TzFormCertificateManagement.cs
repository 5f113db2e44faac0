using System;
using System.Drawing;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using PelriDor;

namespace IxtaVik
{
    /// <summary>
    /// Decides on a server certificate that failed the checks: it shows the certificate and the
    /// errors and asks whether to trust it; a trusted certificate goes into the user's personal
    /// store, where the next connect finds it. Without a user interface nothing is trusted. With
    /// checkRevocation a certificate whose revocation can't be confirmed counts as failing.
    /// </summary>
    public class TzFormCertificateManagement : TzForm
    {
        private readonly TextBox tb_Details = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
        private readonly Button btn_Trust = new Button { Text = "Trust", DialogResult = DialogResult.OK };
        private readonly Button btn_Cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private readonly Button btn_Show = new Button { Text = "Show..." };
        private X509Certificate2 certificate;

        public TzFormCertificateManagement() : base(false, true)
        {
            Text = "Server certificate";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 220);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { btn_Cancel, btn_Trust, btn_Show });
            Controls.Add(tb_Details);
            Controls.Add(buttons);
            AcceptButton = btn_Trust;
            CancelButton = btn_Cancel;
            btn_Show.Click += (sender, e) => CertificateManager.ShowCertificate(certificate);
            InitForm();
        }

        /// <summary>Whether the user can be asked.</summary>
        public bool WithGUI { get; set; } = true;

        /// <summary>
        /// Decides on a signing certificate whose chain failed: shows it with the chain's errors and
        /// asks whether to accept it for this time; nothing is stored.
        /// </summary>
        public bool ValidateCertificate(IWin32Window owner, string certName, X509Certificate2 cert, X509Chain chain)
        {
            certificate = cert;
            if (!WithGUI)
                return false;

            tb_Details.Text = string.Join(Environment.NewLine,
                "The signature of '" + certName + "' could not be verified:",
                string.Join(Environment.NewLine, chain.ChainStatus.Select(s => s.StatusInformation.Trim())),
                string.Empty,
                "Issued to: " + cert.GetNameInfo(X509NameType.SimpleName, false),
                "Issued by: " + cert.GetNameInfo(X509NameType.SimpleName, true),
                "Thumbprint: " + cert.Thumbprint,
                string.Empty,
                "Trust this certificate?");
            return ShowDialog(owner) == DialogResult.OK;
        }

        public bool ValidateServerCertificate(IWin32Window owner, string certName, X509Certificate serverCertificate, X509Chain chain, SslPolicyErrors sslPolicyErrors, bool checkRevocation)
        {
            certificate = new X509Certificate2(serverCertificate);
            if (checkRevocation)
            {
                using (var revocationChain = new X509Chain())
                {
                    revocationChain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
                    if (!revocationChain.Build(certificate))
                        sslPolicyErrors |= SslPolicyErrors.RemoteCertificateChainErrors;
                }
            }
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;
            if (!WithGUI)
                return false;

            tb_Details.Text = string.Join(Environment.NewLine,
                "The certificate of '" + certName + "' could not be verified: " + sslPolicyErrors + ".",
                string.Empty,
                "Issued to: " + certificate.GetNameInfo(X509NameType.SimpleName, false),
                "Issued by: " + certificate.GetNameInfo(X509NameType.SimpleName, true),
                "Valid: " + certificate.NotBefore + " - " + certificate.NotAfter,
                "Thumbprint: " + certificate.Thumbprint,
                string.Empty,
                "Trust this certificate?");
            if (ShowDialog(owner) != DialogResult.OK)
                return false;

            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            try
            {
                store.Add(certificate);
            }
            finally
            {
                store.Close();
            }
            return true;
        }
    }
}
