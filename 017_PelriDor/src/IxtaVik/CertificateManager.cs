/*
 * Lets the user import, view and pick SSL certificates through WinForms dialogs.
 * CertificateManager.ImportCertificate has the user choose a file. If the file will not load, it
 * asks for a password and tries again. It can strip private keys and can write the result into an
 * X509 store. ShowCertificate exports a certificate to a temporary .cer file and opens it.
 * CertificateManagerHelper wraps TzFormCertificate so that any ICertificateManager can set, clear
 * or choose a certificate by thumbprint. ClientCertificateManager implements ICertificateManager
 * over the CurrentUser personal store: it lists certificates usable for client authentication and
 * imports new ones with their private keys.
 */
using System;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using PelriDor;

namespace IxtaVik
{
	public class CertificateManager
	{
		/// <summary>
		/// Returns the first certificate from the chosen file. It returns null when the file dialog
		/// or the password prompt is cancelled, when the file yields no certificates, or when the
		/// user stops retrying. password and path start empty, so they are defined on every exit;
		/// path gets the chosen file and password gets the string that finally imported.
		/// </summary>
		public static X509Certificate2? ImportCertificate(IWin32Window? owner, bool withPrivateKey,
			bool saveToStore, out string password, out string path, StoreName name = StoreName.My, StoreLocation location = StoreLocation.CurrentUser)
		{
			X509Certificate2? certificate = null;

			string? filename = null;

			password = string.Empty;

			path = string.Empty;

			using (var dlgOpen = new OpenFileDialog())
			{
				dlgOpen.Title = TzLocalization.CreateToolTipText(308010, ("Choose SSL Certificate"));
				// Public-only imports also accept .cer and .cert files; imports that need the
				// private key are limited to PKCS#12 containers (.p12 and .pfx).
				dlgOpen.Filter = TzLocalization.CreateText(308010, "Certificate files{0}", withPrivateKey ? "|*.p12;*.pfx" : "|*.cer;*.cert;*.p12;*.pfx");

				if (dlgOpen.ShowDialog(owner) != DialogResult.OK)
				{
					return certificate;
				}
				filename = dlgOpen.FileName;

				path = filename;
			}

			// The first attempt uses an empty password, so a file without a password imports with
			// no prompt. Setting buf to null marks that the next pass must ask the user.
			var buf = string.Empty;

			Exception? priorEx = null;
			bool retry;
			do
			{
				retry = false;
				try
				{
					if (buf == null)
					{
						using (var dlg = new FormPassword())
						{
							dlg.Text = "Certificate Password";
							if (dlg.ShowDialog(owner) != DialogResult.OK)
							{
								break;
							}

							buf = dlg.Password;
						}
					}

					var certificates = new X509Certificate2Collection();

					// MachineKeySet together with PersistKeySet puts imported private keys in the
					// machine key container and keeps them after these objects are released.
					certificates.Import(filename, buf, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);

					password = buf;

					if (certificates.Count > 0)
					{
						if (!withPrivateKey)
						{
							var publicCertificates = new X509Certificate2Collection();

							int i = -1;
							int j = certificates.Count - 1;

							// The comparison uses i before the increment. For Count 2, j is 1: the
							// checks -1<1 and 0<1 pass with i becoming 0 and then 1, and 1<1 stops
							// the loop, so every index is visited once.
							while (i++ < j)
							{
								X509Certificate2 currCert = certificates[i];

								if (currCert.HasPrivateKey)
								{
									// Rebuilding from RawData yields a certificate that carries
									// only the public part, so no private key reaches the caller
									// or the store.
									currCert = new X509Certificate2(currCert.RawData);
								}

								publicCertificates.Add(currCert);
							}
							certificates.Clear();
							certificates = publicCertificates;
						}

						// Every certificate in the collection is added to the store, even though
						// only the first one is returned.
						if (saveToStore)
						{
							var x509Store = new X509Store(name, location);
							x509Store.Open(OpenFlags.ReadWrite);

							foreach (X509Certificate2 currCert in certificates)
							{
								x509Store.Add(currCert);
							}

							x509Store.Close();
						}

						return certificates[0];
					}

				}
				catch (Exception ex)
				{
					buf = null;
					// The first failure retries silently, which turns an empty-password failure
					// into a password prompt. Later failures show the error and let the user
					// choose Retry or Cancel.
					if (priorEx == null)
					{
						priorEx = ex;
						retry = true;
					}
					else
					{
						priorEx = ex;
						retry = MessageBox.Show(owner, ex.Message, TzLocalization.CreateText(308011, ("Certificate password")), MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry;
					}
				}
			} while (retry);

			// Reached on cancel, on a file that yields nothing, or on a declined retry;
			// certificate is still null here.
			return certificate;
		}

		public static void ShowCertificate(X509Certificate2? certificate)
		{
			if (certificate == null)
			{
				return;
			}

			// The file is named by thumbprint, so showing the same certificate again overwrites
			// the same temporary file.
			var temp = Path.Combine(TzTypesSettings.GetTempDirectory(), (certificate.Thumbprint + ".cer"));

			File.WriteAllBytes(temp, certificate.Export(X509ContentType.Cert));
			IxtaVik.Shared.Helpers.ProcessHelper.Start(temp, null);
		}

		public static void ShowCertificate(string? certThumbprint)
		{
			if (string.IsNullOrEmpty(certThumbprint))
			{
				MessageBox.Show(TzLocalization.CreateText(308008, "Certificate thumbprint is empty"));
				return;
			}

			var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
			store.Open(OpenFlags.ReadOnly);

			// validOnly is false, so expired or untrusted certificates are still found.
			var certificates = store.Certificates.Find(X509FindType.FindByThumbprint, certThumbprint, false);

			store.Close();

			if (certificates.Count > 0)
			{
				ShowCertificate(certificates[0]);
			}
			else
			{
				MessageBox.Show(TzLocalization.CreateText(308009, "Certificate '{0}' not found", certThumbprint));
			}
		}
	}

	public static class CertificateManagerHelper
	{
		/// <summary>
		/// With set true, the picker opens preloaded with the current thumbprint, which is replaced
		/// only on OK. With set false, the manager is asked to accept no certificate, and the
		/// thumbprint becomes empty only if it agrees.
		/// </summary>
		public static bool SetCertificate(ICertificateManager manager, IWin32Window? owner, bool set, ref string? certThumbprint)
		{
			var result = false;

			if (set)
			{
				using (var dlg = new TzFormCertificate(manager))
				{
					dlg.CertThumbprint = certThumbprint;
					result = dlg.ShowDialog(owner) == DialogResult.OK;
					if (result)
					{
						certThumbprint = dlg.CertThumbprint;

					}
				}
			}
			else
			{
				result = manager.SetCertificate(null);
				if (result)
				{
					certThumbprint = string.Empty;
				}
			}

			return result;
		}

		public static bool ChooseCertificate(this ICertificateManager manager, IWin32Window? owner, ref X509Certificate2? certificate)
		{
			using (var dlg = new TzFormCertificate(manager))
			{
				// Client-certificate mode is forced on and its toggle disabled, so the picker
				// cannot be switched out of it.
				dlg.CertThumbprint = certificate?.Thumbprint;
				dlg.UseClientCertificate = true;
				dlg.UseClientCertificateEnabled = false;
				var result = dlg.ShowDialog(owner) == DialogResult.OK;
				if (result)
				{
					certificate = dlg.SelectedCertificate;
				}

				return result;
			}
		}

		public static bool ChooseCertificate(this ICertificateManager manager, IWin32Window? owner, ref string? certificateThumbprint)
		{
			using (var dlg = new TzFormCertificate(manager))
			{
				dlg.CertThumbprint = certificateThumbprint;
				dlg.UseClientCertificate = true;
				dlg.UseClientCertificateEnabled = false;
				var result = dlg.ShowDialog(owner) == DialogResult.OK;
				if (result)
				{
					// The ! relies on the dialog having a selection whenever it returns OK.
					certificateThumbprint = dlg.SelectedCertificate!.Thumbprint;
				}

				return result;
			}
		}
	}

	public class ClientCertificateManager : ICertificateManager
	{
		public ClientCertificateManager(
			IWin32Window? owner)
		{
			this.owner = owner;
		}

		public bool CanImportCertificate => true;

		private IWin32Window? owner;

		public IWin32Window? Owner
		{
			get => owner;
			set => owner = value;
		}

		X509CertificateEnum ICertificateManager.X509CertificateType => X509CertificateEnum.ClientSSLCertificate;

		public bool AllowEmptyCertificate => true;

		/// <summary>
		/// Returns the first match from TzTypesSettings.FindCertificate in the CurrentUser personal
		/// store, or null when nothing matches.
		/// </summary>
		public X509Certificate2? GetCertificate(string? certThumbprint)
		{
			var certificates = TzTypesSettings.FindCertificate(certThumbprint, System.Security.Cryptography.X509Certificates.StoreName.My, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);

			if (certificates.Count > 0)
			{
				return certificates[0];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// With onlyCompatible false, every certificate in the CurrentUser personal store is
		/// listed. With onlyCompatible true, only those that carry a private key and whose Enhanced
		/// Key Usage includes client authentication are listed.
		/// </summary>
		public System.Collections.Generic.List<X509Certificate2Data> GetCertificates(bool onlyCompatible)
		{
			var result = new System.Collections.Generic.List<X509Certificate2Data>();

			var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
			store.Open(OpenFlags.ReadOnly);

			X509Certificate2Data certificateData;

			// Standard OID for the TLS client authentication key usage.
			const string ClientAuthentication = "1.3.6.1.5.5.7.3.2";

			foreach (var x509cert in store.Certificates)
			{
				if (onlyCompatible)
				{
					var isClientAuth = false;
					foreach (var extension in x509cert.Extensions)
					{
						var ext = extension as X509EnhancedKeyUsageExtension;

						if (ext != null)
						{
							var enumerator = ext.EnhancedKeyUsages.GetEnumerator();

							while (enumerator.MoveNext())
							{
								if (enumerator.Current.Value == ClientAuthentication)
								{
									isClientAuth = true;
									break;
								}
							}
						}
					}
					// A certificate with no Enhanced Key Usage extension leaves isClientAuth false
					// and is skipped as well.
					if (!isClientAuth || !x509cert.HasPrivateKey)
					{
						continue;
					}
				}

				certificateData = new X509Certificate2Data(x509cert, x509cert.HasPrivateKey);

				if (onlyCompatible && !certificateData.HasPrivateKey)
				{
					continue;
				}

				result.Add(certificateData);
			}

			store.Close();

			return result;
		}

		public bool ImportCertificate(out string? certThumbprint)
		{
			certThumbprint = null;
			// Imports with the private key into the default CurrentUser personal store; the
			// password and path outputs are discarded.
			var cert = CertificateManager.ImportCertificate(Owner, withPrivateKey: true, saveToStore: true, out var _, out var _);
			
			if (cert == null)
			{
				return false;
			}

			certThumbprint = cert.Thumbprint;
			return true;
		}

		public bool SetCertificate(bool set, ref string? certThumbprint)
		{
			return CertificateManagerHelper.SetCertificate(this, Owner, set, ref certThumbprint);
		}

		public bool SetCertificate(X509Certificate2? certificate)
		{
			// Accepts clearing (null) or a certificate that has a private key; the method only
			// checks and stores nothing.
			return certificate == null || certificate.HasPrivateKey;
		}
	}
}
