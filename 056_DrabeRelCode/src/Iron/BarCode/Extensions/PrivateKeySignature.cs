using IronSoftware.Drawing;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Iron.BarCode.Extensions;

/// <summary>
/// A signature class to be used when signing with certificate and private key strings.
/// </summary>
internal class PrivateKeySignature
{
	/// <summary>
	/// The signature field name.
	/// </summary>
	internal string signatureFieldName;

	/// <summary>
	/// The page index, -1 when not set.
	/// </summary>
	internal int pageIndex = -1;

	/// <summary>
	/// The signature type enum.
	/// </summary>
	private SignatureTypeEnum signatureTypeEnum = SignatureTypeEnum.PKCS7;

	/// <summary>
	/// The signature permissions.
	/// </summary>
	private SignaturePermissions permissions;

	/// <summary>
	/// The cert, with its chain
	/// </summary>
	public string cert = null;

	/// <summary>
	/// The timestamp Server URL
	/// </summary>
	public string tsaServer;

	/// <summary>
	/// The cipher object
	/// </summary>
	internal ICipherParameters privateKey = null;

	/// <summary>
	/// The electronic signature timestamp.
	/// </summary>
	public DateTime? signingTime = null;

	/// <summary>
	/// The timestamp time.
	/// </summary>
	internal DateTime? timestampTime;

	/// <summary>
	/// The certificate chain.
	/// </summary>
	internal Org.BouncyCastle.X509.X509Certificate[] certificateChain = null;

	/// <summary>
	/// The signature image.
	/// </summary>
	public SignatureImage signatureImage;

	/// <summary>
	/// The organization name of the certificate issuer.
	/// </summary>
	public string issuerOrganizationName;

	/// <summary>
	/// The certificate.
	/// </summary>
	private X509Certificate2 cer;

	/// <summary>
	/// Initializes a new instance of the <see cref="PrivateKeySignature"/> class.
	/// </summary>
	public PrivateKeySignature(X509Certificate2 cer)
	{
		// This constructor stores no key bytes or password, so privateKeyBytes and
		// PrivateKeyPassword stay null.
		SetCertificate(cer);
	}

	public PrivateKeySignature(string certificateFilePath, string password, string tsaServer = null)
	{
		// The whole PKCS#12 file is read. Exportable keeps the private key extractable for later
		// signing.
		var pk12 = File.ReadAllBytes(certificateFilePath);
		SetCertificate(new X509Certificate2(pk12, password, X509KeyStorageFlags.Exportable));
		// The raw file bytes and password are kept so the key store can be parsed again when
		// signing.
		privateKeyBytes = pk12;
		privateKeyPassword = password;
		this.tsaServer = tsaServer;
	}

	public PrivateKeySignature(byte[] privateKeyBytes, string privateKeyPassword, string tsaServer = null)
	{
		if (privateKeyBytes == null)
		{
			throw new ArgumentNullException(nameof(privateKeyBytes));
		}

		try
		{
			// Both the bytes and the password must be valid, or X509Certificate2 throws before any
			// field is assigned.
			SetCertificate(new X509Certificate2(privateKeyBytes, privateKeyPassword, X509KeyStorageFlags.Exportable));
		}
		catch (System.Security.Cryptography.CryptographicException ex)
		{
			//specific issue with .NET System.Security framework
			if (ex.Message.Contains("internal error"))
			{
				// Only the opaque "internal error" failure is mapped to this message. Every other
				// cryptographic error is rethrown unchanged.
				throw new Org.BouncyCastle.Security.InvalidKeyException(@"Invalid PFX File. Only md5WithRSA and sha-1WithRSA is supported by DalveVo at this time");
			}
			throw;
		}

		// A copy is kept so that later changes to the caller's array do not change the stored key.
		this.privateKeyBytes = (byte[])privateKeyBytes.Clone();
		this.privateKeyPassword = privateKeyPassword;
		this.tsaServer = tsaServer;
	}

	/// <summary>
	/// Creates an instance from a base64 certificate string.
	/// </summary>
	/// <param name="certificate">The certificate string.</param>
	/// <param name="password">The password.</param>
	/// <param name="tsaServer">The timestamp Server URL.</param>
	/// <returns></returns>
	public static PrivateKeySignature Create(string certificate, string password = null, string tsaServer = null)
	{
		// Each listed marker is removed before decoding. Any other non-base64 text makes
		// FromBase64String throw a FormatException.
		var base64 = certificate
			.Replace("placeholder-1", null)
			.Replace("placeholder-2", null)
			.Replace("placeholder-3", null)
			.Replace("placeholder-4", null)
			.Replace("placeholder-5", null)
			.Replace("placeholder-6", null);
		var bytes = Convert.FromBase64String(base64);
		return new PrivateKeySignature(bytes, password, tsaServer);
	}

	/// <summary>
	/// Sets the certificate and reads the issuer organization from it.
	/// </summary>
	/// <param name="certificate">The certificate.</param>
	internal void SetCertificate(X509Certificate2 certificate)
	{
		// Cer must be assigned before the issuer is read, because ReadIssuerOrganizationName works
		// on Cer.
		Cer = certificate;
		ReadIssuerOrganizationName();
	}

	/// <summary>
	/// Gets or sets the signature permissions.
	/// </summary>
	public SignaturePermissions Permissions
	{
		get => permissions;
		set => permissions = value;
	}

	/// <summary>
	/// Gets or sets the signature type.
	/// </summary>
	public SignatureTypeEnum SignatureType
	{
		get => signatureTypeEnum;
		set => signatureTypeEnum = value;
	}

	/// <summary>
	/// Sets the signature image from a file.
	/// </summary>
	public void SetSignatureImage(string imagePath, int pageIndex, Rectangle rectangle)
	{
		signatureImage = new SignatureImage(imagePath, pageIndex, rectangle);
	}

	/// <summary>
	/// Sets the signature image from a stream, keeping the stream position.
	/// </summary>
	public void SetSignatureImage(Stream imageStream, int pageIndex, Rectangle rectangle)
	{
		// If the stream cannot seek, position stays 0 and both seek attempts are silently skipped.
		long position = 0;
		try
		{
			position = imageStream.Position;
			// Rewinding lets the whole image be decoded even if the caller has already read part
			// of the stream.
			imageStream.Position = 0;
		}
		catch (Exception)
		{
			// the stream may not be seekable
		}

		// The bitmap is decoded here, so the stream is not needed after this call.
		signatureImage = new SignatureImage(AnyBitmap.FromStream(imageStream), pageIndex, rectangle);

		try
		{
			// Restores the caller's original position so that sharing the stream has no visible
			// side effect.
			imageStream.Position = position;
		}
		catch (Exception)
		{
			// the stream may not be seekable
		}
	}

	/// <summary>
	/// Gets or sets the signature field name.
	/// </summary>
	[Browsable(false)]
	[Bindable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public string SignatureFieldName
	{
		get => signatureFieldName;
		set => signatureFieldName = value;
	}

	/// <summary>
	/// Gets or sets the page index.
	/// </summary>
	[Browsable(false)]
	[Bindable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public int PageIndex
	{
		get => pageIndex;
		set => pageIndex = value;
	}

	/// <summary>
	/// Gets the private key password.
	/// </summary>
	[Browsable(false)]
	[Bindable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public string PrivateKeyPassword
	{
		get => privateKeyPassword;
	}

	/// <summary>
	/// Gets or sets the X509 Certificate
	/// </summary>
	[Browsable(false)]
	[Bindable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public X509Certificate2 Cer
	{
		get => cer; private set => cer = value;
	}

	/// <summary>
	/// Reads the organization name of the certificate issuer.
	/// </summary>
	private void ReadIssuerOrganizationName()
	{
		// The issuer name is split on commas and on '='. The first "O" entry wins; if there is
		// none, the previous value is kept.
		var issuerNameSplit = Cer.IssuerName.Name.Split(',');
		foreach (var row in issuerNameSplit)
		{
			var kvp = row.Split('=');
			if (kvp[0].Trim().Equals("O", StringComparison.OrdinalIgnoreCase))
			{
				issuerOrganizationName = kvp[1].Trim();
				break;
			}
		}
	}

	/// <summary>
	/// Gets or sets the reason.
	/// </summary>
	public string reason;

	/// <summary>
	/// Gets or sets the location.
	/// </summary>
	public string location;

	/// <summary>
	/// Gets or sets the contact.
	/// </summary>
	public string contact;

	/// <summary>
	/// The private key bytes
	/// </summary>
	internal byte[] privateKeyBytes;

	/// <summary>
	/// The private key password
	/// </summary>
	internal string privateKeyPassword;
}
