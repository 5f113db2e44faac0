/*
 * Loads an RSA private key and turns it into an RSA object. The factories take a key container
 * name, a certificate file or bytes with a password, or a raw blob file or bytes. The container
 * and certificate routes export the provider's CSP blob with private parameters. Every route ends
 * in iqpnjc, which checks fixed header bytes against shyhmb.dpdmfl values and fills the eight key
 * fields. iqpnjd then copies those fields into RSAParameters and imports them into a new
 * RSACryptoServiceProvider, so it needs a prior successful parse.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace DrabeRelCode.Extensions
{
	internal sealed class shycmw
	{
		private byte[] keyBlob;

		private byte[] exponent;

		private byte[] modulus;

		private byte[] prime1;

		private byte[] prime2;

		private byte[] exponent1;

		private byte[] exponent2;

		private byte[] coefficient;

		private byte[] privateExponent;

		public static shycmw iqpnix(string keyContainer, string certificatePath, string password)
		{
			try
			{
				// A null or empty container name falls back to the certificate route, so iqpnja is
				// never reached with an empty name from here.
				if (string.IsNullOrEmpty(keyContainer))
				{
					return iqpniy(certificatePath, password);
				}
				return iqpnja(keyContainer);
			}
			catch (Exception ex)
			{
				// Any failure from either route, including a null path returned as null being used
				// later, is not caught here, but every thrown exception is wrapped as
				// InvalidOperationException.
				throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv(" invalid format.", 63340), shyhmb.dpdmfl(1148)), ex);
			}
		}

		public static shycmw iqpniy(string path, string password)
		{
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}
			// With a password, the file is imported as a certificate and its private key is
			// exported. Without one, the file itself must already be a key blob in the format
			// iqpnjc reads.
			if (password != null)
			{
				X509Certificate2 certificate = new X509Certificate2();
				certificate.Import(path, password, (X509KeyStorageFlags)shyhmb.dpdmfl(10));
				// The as-cast gives null when the private key is not an RSACryptoServiceProvider,
				// and that case is reported as an ArgumentException.
				RSACryptoServiceProvider provider = certificate.PrivateKey as RSACryptoServiceProvider;
				if (provider == null)
				{
					throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv(" exportable.", 62496), shyhmb.dpdmfl(1149)), shycxr.jhdhry(shyhme.dpdmfv(" certPath", 57901), shyhmb.dpdmfl(1150)));
				}
				return new shycmw(provider.ExportCspBlob(includePrivateParameters: true));
			}
			return new shycmw(path);
		}

		public static shycmw iqpniz(byte[] data, string password)
		{
			// This is the byte-array twin of iqpniy; null or empty data returns null rather than
			// throwing.
			if (data == null || data.Length == 0)
			{
				return null;
			}
			if (password != null)
			{
				X509Certificate2 certificate = new X509Certificate2();
				certificate.Import(data, password, (X509KeyStorageFlags)shyhmb.dpdmfl(10));
				RSACryptoServiceProvider provider = certificate.PrivateKey as RSACryptoServiceProvider;
				if (provider == null)
				{
					throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv(" exportable.", 60644), shyhmb.dpdmfl(1151)), shycxr.jhdhry(shyhme.dpdmfv(" contentsOfCertificate", 60549), shyhmb.dpdmfl(684)));
				}
				return new shycmw(provider.ExportCspBlob(includePrivateParameters: true));
			}
			return new shycmw(data);
		}

		public static shycmw iqpnja(string containerName)
		{
			if (containerName == null)
			{
				return null;
			}
			return new shycmw(OpenKeyContainer(containerName).ExportCspBlob(includePrivateParameters: true));
		}

		private static RSACryptoServiceProvider OpenKeyContainer(string containerName)
		{
			CspParameters parameters = new CspParameters(shyhmb.dpdmfl(2));
			parameters.Flags = (CspProviderFlags)shyhmb.dpdmfl(2);
			parameters.KeyContainerName = containerName;
			parameters.KeyNumber = shyhmb.dpdmfl(9);
			return new RSACryptoServiceProvider(parameters);
		}

		public shycmw()
		{
		}

		public shycmw(byte[] data)
		{
			iqpnjc(new BinaryReader(new MemoryStream(data)));
		}

		public shycmw(string path)
		{
			// The finally block disposes the file even when parsing throws.
			FileStream fileStream = File.OpenRead(path);
			try
			{
				iqpnjc(new BinaryReader(fileStream));
			}
			finally
			{
				if (fileStream != null)
				{
					((IDisposable)fileStream).Dispose();
				}
			}
		}

		public void iqpnjc(BinaryReader reader)
		{
			try
			{
				// keyBlob is cleared and is not set again anywhere in this method.
				keyBlob = null;
				if (reader.ReadByte() != shyhmb.dpdmfl(48))
				{
					throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv(" ASN sequence.", 59680), shyhmb.dpdmfl(1152)));
				}
				if (reader.ReadByte() != shyhmb.dpdmfl(9))
				{
					throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv(" ASN sequence.", 60879), shyhmb.dpdmfl(1153)));
				}
				reader.ReadUInt16();
				if ((int)reader.ReadUInt32() != shyhmb.dpdmfl(1142))
				{
					throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv(" number of bytes.", 62723), shyhmb.dpdmfl(1154)));
				}
				if ((int)reader.ReadUInt32() != shyhmb.dpdmfl(1155))
				{
					throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv(" of bytes in size.", 62354), shyhmb.dpdmfl(1156)));
				}
				uint bitLength = reader.ReadUInt32();
				exponent = shycmx.kmynpo(reader, shyhmb.dpdmfl(10));
				// The modulus and private exponent take bitLength / dpdmfl(4) bytes, and the five
				// CRT values take bitLength / dpdmfl(74). The reads below follow the blob's stored
				// order, so reordering them would assign bytes to the wrong key parts.
				int fullLength = (int)(bitLength / (uint)shyhmb.dpdmfl(4));
				int halfLength = (int)(bitLength / (uint)shyhmb.dpdmfl(74));
				modulus = shycmx.kmynpo(reader, fullLength);
				prime1 = shycmx.kmynpo(reader, halfLength);
				prime2 = shycmx.kmynpo(reader, halfLength);
				exponent1 = shycmx.kmynpo(reader, halfLength);
				exponent2 = shycmx.kmynpo(reader, halfLength);
				coefficient = shycmx.kmynpo(reader, halfLength);
				privateExponent = shycmx.kmynpo(reader, fullLength);
			}
			catch (IOException ex)
			{
				// Truncated input raises EndOfStreamException, an IOException, and it is rethrown
				// here wrapped with the cause.
				throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv(" RSA key format.", 62976), shyhmb.dpdmfl(1157)), ex);
			}
		}

		public RSA iqpnjd()
		{
			// On an instance built with the parameterless constructor, every field copied here is
			// still null.
			RSAParameters parameters = default(RSAParameters);
			parameters.Modulus = modulus;
			parameters.Exponent = exponent;
			parameters.P = prime1;
			parameters.Q = prime2;
			parameters.D = privateExponent;
			parameters.DP = exponent1;
			parameters.DQ = exponent2;
			parameters.InverseQ = coefficient;
			RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
			// On import failure the new provider is disposed before rethrowing; on success the
			// caller owns the returned provider and must dispose it.
			try
			{
				provider.ImportParameters(parameters);
				return provider;
			}
			catch
			{
				((IDisposable)provider).Dispose();
				throw;
			}
		}
	}
}
