/*
 * Loads a PEM-encoded key from a file path or a stream and wraps it in a key provider. Both entry
 * points hand a StreamReader to ReadVersionC, which reads PEM objects in order. A key pair ends
 * the scan, while single keys keep replacing one another, so the last one read is kept. RSA keys
 * become an RsaKeyProvider built from encoded key text, and other keys become a
 * GenericKeyProvider.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.IO;

    internal static class VersionReader
    {
        public static KeyProvider ReadVersionA(string VersionFile)
        {
            // Disposing the reader at the end of the block also closes the file opened here.
            using (StreamReader reader = new StreamReader(File.OpenRead(VersionFile)))
            {
                return ReadVersionC(reader);
            }
        }

        public static KeyProvider ReadVersionB(Stream VersionStream)
        {
            // Disposing the reader also closes the caller's stream, so the stream can't be reused
            // after this call.
            using (StreamReader reader = new StreamReader(VersionStream))
            {
                return ReadVersionC(reader);
            }
        }

        private static KeyProvider ReadVersionC(TextReader reader)
        {
            PemReader pemReader = new PemReader(reader);
            AsymmetricKeyPair keyPair = null;
            object obj = pemReader.ReadObject();
            AsymmetricKeyParameters key = null;

            // Objects of any other type are skipped.
            while (obj != null)
            {
                if (obj is AsymmetricKeyParameters)
                {
                    key = (AsymmetricKeyParameters)obj;
                }
                else if (obj is AsymmetricKeyPair)
                {
                    keyPair = (AsymmetricKeyPair)obj;
                    break;
                }
                obj = pemReader.ReadObject();
            }

            // A key pair takes priority over any single key read earlier in the stream.
            if (keyPair != null)
            {
                // An RSA pair has both halves encoded to text and passed together. For other pairs
                // the public half is preferred, and the private half is used only when the public
                // half isn't a PublicKeyParameters.
                if (keyPair.Public is RsaPublicKeyParameters && keyPair.Private is RsaPrivateKeyParameters)
                {
                    KeyEncoder encoder = new KeyEncoder();
                    RsaPublicKeyParameters publicKey = (RsaPublicKeyParameters)keyPair.Public;
                    string publicText = encoder.Encode(publicKey.PublicKey.GetEncoded());
                    RsaPrivateKeyParameters privateKey = (RsaPrivateKeyParameters)keyPair.Private;
                    return RsaKeyProvider.Create(encoder.Encode(privateKey.PrivateKey.GetEncoded()), publicText);
                }
                if (keyPair.Public is PublicKeyParameters)
                {
                    return new GenericKeyProvider(new GenericKeyProvider.KeyMaterial((PublicKeyParameters)keyPair.Public));
                }
                if (!(keyPair.Private is PrivateKeyParameters))
                {
                    throw new NotSupportedException("Not supported");
                }
                return new GenericKeyProvider(new GenericKeyProvider.KeyMaterial((PrivateKeyParameters)keyPair.Private));
            }

            // This is reached when the stream held no key pair and no single key, for example an
            // empty file.
            if (key == null)
            {
                throw new InvalidOperationException("Should not be reached");
            }

            if (key is RsaPrivateKeyParameters)
            {
                KeyEncoder encoder = new KeyEncoder();
                RsaPrivateKeyParameters privateKey = (RsaPrivateKeyParameters)key;
                // A lone RSA private key yields a provider with no public text.
                return RsaKeyProvider.Create(encoder.Encode(privateKey.PrivateKey.GetEncoded()), null);
            }

            // A lone key that is neither an RSA private key nor a PrivateKeyParameters is
            // rejected.
            if (!(key is PrivateKeyParameters))
            {
                throw new NotSupportedException("Not supported");
            }
            return new GenericKeyProvider(new GenericKeyProvider.KeyMaterial((PrivateKeyParameters)key));
        }
    }
}
