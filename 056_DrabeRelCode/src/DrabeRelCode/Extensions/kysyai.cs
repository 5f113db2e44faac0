using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// RSA key pair read from a private key blob.
    /// </summary>
    internal sealed class kysyai
    {

        /// <summary>
        /// Loads the key from a key container, or else from a key or certificate file.
        /// </summary>
        public static kysyai xhbdex(string containerName, string path, string password)
        {
            try {
                // Key container
                if ( !String.IsNullOrEmpty(containerName))
return xhbdfa(containerName);

                // Key or certificate file
                return xhbdey(path, password);
            } catch (Exception e) {
                throw new InvalidOperationException("Failed to decode Public Key in file.", e);
            }
        }

        /// <summary>
        /// Loads the key from a key file or a certificate file.
        /// </summary>
        public static kysyai xhbdey(string path, string password)
        {
            if ( !String.IsNullOrEmpty(path))
{
                // Data file.
                if (password == null)
return new kysyai(path);
                // Certificate File.
                // data,password
                var certificate = new X509Certificate2();
                certificate.Import(path, password, X509KeyStorageFlags.Exportable);

                var rsap = certificate.PrivateKey as RSACryptoServiceProvider;
                if (rsap == null)
                    throw new ArgumentException("Failed to decode Public Key in file.", "data2");

                // Export the key pair
                return new kysyai(rsap.ExportCspBlob(true));
            }
            return null;
        }

        /// <summary>
        /// Loads the key from a key buffer or a certificate buffer.
        /// </summary>
        public static kysyai xhbdez(byte[] data, string password)
        {
            if (data == null || data.Length==0)
return null;
            // Data buffer.
            if (password == null)
return new kysyai(data);
            // Certificate Buffer.
            // data,password
            var certificate = new X509Certificate2();
            certificate.Import(data, password, X509KeyStorageFlags.Exportable);

            var rsap = certificate.PrivateKey as RSACryptoServiceProvider;
            if (rsap == null)
                throw new ArgumentException("Failed to decode Public Key in file.", "ds2");

            // Export the key pair
            return new kysyai(rsap.ExportCspBlob(true));
        }

        /// <summary>
        /// Loads the key from a machine key container.
        /// </summary>
        public static kysyai xhbdfa(string containerName)
        {
            if (containerName == null)
                return null;
            // Key Container.
            var cp = OpenKeyContainer(containerName);
            // Export the key pair.
            return new kysyai(cp.ExportCspBlob(true));
        }

        /// <summary>
        /// Opens a machine key container.
        /// </summary>
        private static RSACryptoServiceProvider OpenKeyContainer(string containerName)
        {
            return new RSACryptoServiceProvider(new CspParameters(1) { Flags = CspProviderFlags.UseMachineKeyStore, KeyContainerName = containerName, KeyNumber = (int)KeyNumber.Signature });
        }

        /// <summary>
        /// Ctor
        /// </summary>
        public kysyai()
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        public kysyai(byte[] keyBytes)
        {
            xhbdfc(new BinaryReader(new MemoryStream(keyBytes)));
        }

        /// <summary>
        /// Ctor
        /// </summary>
        public kysyai(string path)
        {
            using (var input = File.OpenRead(path))
            {
                xhbdfc(new BinaryReader(input));
            }
        }

        /// <summary>
        /// Reads in a private key blob.
        /// </summary>
        public void xhbdfc(BinaryReader reader)
        {
            try {
                rawBlob = null;
                if (reader.ReadByte() != kytdkl.bpqynq(48))
                    throw new InvalidOperationException("Unsupported Public Key File. (0x01)");
                if (reader.ReadByte() != kytdkl.bpqynq(9))
                    throw new InvalidOperationException("Unsupported Public Key File. (0x02)");
                reader.ReadUInt16();
                if ((int)reader.ReadUInt32() != kytdkl.bpqynq(1149))
                    throw new InvalidOperationException("Unsupported Public Key Algorithm. (0x03)");
                if ((int)reader.ReadUInt32() != kytdkl.bpqynq(1162))
                    throw new InvalidOperationException("Invalid Public Key File. (0x04)");
                var bitLength = reader.ReadUInt32();
                exponent = kysyaj.ovssql(reader, kytdkl.bpqynq(10));
                var fullLength = (int)(bitLength / (uint)kytdkl.bpqynq(4));
                var halfLength = (int)(bitLength / (uint)kytdkl.bpqynq(66));
                modulus = kysyaj.ovssql(reader, fullLength);
                p = kysyaj.ovssql(reader, halfLength);
                q = kysyaj.ovssql(reader, halfLength);
                dp = kysyaj.ovssql(reader, halfLength);
                dq = kysyaj.ovssql(reader, halfLength);
                inverseQ = kysyaj.ovssql(reader, halfLength);
                d = kysyaj.ovssql(reader, fullLength);
            } catch (IOException e) {
                throw new InvalidOperationException("Unexpected File EOF.", e);
            }
        }

        // Components.

        private byte[] rawBlob;

        private byte[] exponent;

        private byte[] modulus;

        private byte[] p;

        private byte[] q;

        private byte[] dp;

        private byte[] dq;

        private byte[] inverseQ;

        private byte[] d;

        /// <summary>
        /// Creates an RSA provider from the key components.
        /// </summary>
        public RSA xhbdfd()
        {
            var rsap = new RSAParameters();
            // Load PARAMS
            rsap.Exponent = exponent;
            // Modulus
            rsap.Modulus = modulus;
            // Primes
            rsap.P = p;
            rsap.Q = q;
            rsap.DP = dp;
            rsap.DQ = dq;
            // Coefficients
            rsap.InverseQ = inverseQ;
            rsap.D = d;

            var ret = new RSACryptoServiceProvider();
            try {
                ret.ImportParameters(rsap);
                return ret;
            } catch {
                ((IDisposable)ret).Dispose();
                throw;
            }
        }
    }
}
