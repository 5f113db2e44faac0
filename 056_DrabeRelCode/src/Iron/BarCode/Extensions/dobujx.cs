/*
 * Creates and checks detached signatures over selected byte ranges of a document. drowsm builds
 * the certificate chain and drowsp picks the digest and signing function and creates the dobujv
 * signer. drowsn streams the ranges through dobujw into that signer, has drowsq produce the padded
 * signature and writes its hex text from drowss back into the same file bytes. drowso goes the
 * other way: for each dobujv, drowsr re-reads its ranges from the document so that npfuub and then
 * npfuuc can check it.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using System.Linq;
using BcX509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace Iron.BarCode.Extensions
{
    internal class dobujx
    {
        /// <summary>
        /// The signer is handed to drowsq straight away, so unlike drowsn no document bytes go
        /// through npfuub first.
        /// </summary>
        internal static byte[] drowsl(ICipherParameters privateKey, BcX509Certificate[] chain, string hashAlgorithm, string timestampUrl, string timestampDigest, out string signingFunction)
        {
            var signatureExtension = drowsp(privateKey, chain, hashAlgorithm, out signingFunction);
            return drowsq(signatureExtension, hashAlgorithm, signingFunction, timestampUrl, timestampDigest);
        }

        /// <summary>
        /// A certificate whose subject equals its issuer is returned alone, without building a
        /// chain. Otherwise the list follows the order of the elements from X509Chain.Build, or
        /// holds just the input certificate when there are none.
        /// </summary>
        public static List<X509Certificate2> drowsm(X509Certificate2 certificate)
        {
            //no chain 
            if (certificate.Subject == certificate.Issuer)
                return new List<X509Certificate2>() { certificate };

            var chain = new X509Chain();
            chain.ChainPolicy.RevocationMode = (X509RevocationMode)dobuln.cqlxap(1);
            var valid = chain.Build(certificate);

            var chains = new List<X509Certificate2>();
            if (chain.ChainElements.Count > dobuln.cqlxap(0))
            {
                for (var i = dobuln.cqlxap(1); i < chain.ChainElements.Count; i += dobuln.cqlxap(0))
                    chains.Add(chain.ChainElements[i].Certificate);
            }
            else
            {
                chains.Add(certificate);
            }
            return chains;
        }

        /// <summary>
        /// Signs fileBytes in place and returns the same array. signer must not be null, and its
        /// certificate must carry a private key, otherwise a PasswordException is thrown before any
        /// hashing is done.
        /// </summary>
        internal static byte[] drowsn(byte[] fileBytes, dobuki signer, int[] ranges)
        {
            if (signer == null)
                throw new ArgumentNullException(dobulm.cqlxam(7598), dobulm.cqlxam(7602));

            var cert = signer.tkmrxm;
            var privateKey = cert.PrivateKey;
            if (privateKey == null)
                throw new PasswordException(dobulm.cqlxam(7660));
            // The .NET private key and the chain certificates are converted to BouncyCastle types,
            // because dobujv works with those.
            ICipherParameters bcPrivateKey = DotNetUtilities.GetKeyPair(privateKey).Private;
            var chains = drowsm(cert);
            var hashAOID = dobulm.cqlxam(7294);
            string signingFunction;
            var signatureExtension = drowsp(bcPrivateKey, chains.Select(DotNetUtilities.FromX509Certificate).ToArray(), hashAOID, out signingFunction);
            using (var filestream = new dobujw(fileBytes, ranges))
            {
                //since the file can be very large, we load one chunk at a time
                var buffer = new byte[dobuln.cqlxap(6)];
                var readLength = dobuln.cqlxap(1);
                // dobujw returns at most one range per Read, so this loop keeps going until Read
                // reports no more data. Each chunk is added to the signer as it is read.
                while ((readLength = filestream.Read(buffer, dobuln.cqlxap(1), buffer.Length)) > dobuln.cqlxap(1))
                    signatureExtension.npfuub(buffer, dobuln.cqlxap(1), readLength);
            }

            string signatureContents;
            string digestAlgorithm = null;
            // The digest kind of the signer picks the digest name passed to drowsq as
            // timestampDigest. Any kind other than the first two falls through to the last name.
            var digestKind = (int)signer.mdbout;
            if (digestKind == dobuln.cqlxap(0))
                digestAlgorithm = dobulm.cqlxam(7242);
            else if (digestKind == dobuln.cqlxap(2))
                digestAlgorithm = dobulm.cqlxam(7331);
            else
                digestAlgorithm = dobulm.cqlxam(7352);
            var cmsSignature = drowsq(signatureExtension, hashAOID, signingFunction, signer.mdbouu, digestAlgorithm);
            signatureContents = drowss(cmsSignature);
            //then we load the bytes of the actual text, and inject the contents into the plaintext
            var signatureBytes = Encoding.ASCII.GetBytes(signatureContents);
            // The signature text is written only after hashing, so the bytes it overwrites must
            // lie outside the ranges passed to dobujw, or the digest would no longer match the
            // file.
            Array.Copy(signatureBytes, dobuln.cqlxap(1), fileBytes, ranges[dobuln.cqlxap(0)] + dobuln.cqlxap(0), signatureBytes.Length);


            return fileBytes;

        }

        /// <summary>
        /// A single MemoryStream serves every signature. drowsr seeks to each range before reading
        /// it, so earlier signatures do not affect later ones.
        /// </summary>
        internal static List<dobukl> drowso(List<dobujv> signatures, byte[] documentBytes)
        {
            var result = new List<dobukl>();

            //then we load the entire signed document, so that we can create the CMSSignedData file from _signatures, then we've only compute the verification for it
            using (var ms = new MemoryStream(documentBytes))
            {
                for (var i = dobuln.cqlxap(1); i < signatures.Count; i += dobuln.cqlxap(0))
                {
                    var sigExt = signatures[i];
                    //then we seek to every good range, and load those bytes

                    drowsr(sigExt, ms);

                    bool ok = sigExt.npfuuc();


                    var sig = new dobukl("", sigExt.dtbkoh, sigExt.dtbkoc, sigExt.dtbkoa, "", sigExt.dtbkoe, ok);
                    result.Add(sig);
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a hash algorithm identifier to a digest name, a signing function and a provider
        /// flag. The first two cases share a digest name but differ in signing function. Any other
        /// identifier throws NotSupportedException.
        /// </summary>
        internal static dobujv drowsp(ICipherParameters privateKey, BcX509Certificate[] chain, string hashAlgorithm, out string signingFunction)
        {
            string digestName;
            bool useProvider;
            if (hashAlgorithm == dobulm.cqlxam(7302))
            {
                digestName = dobulm.cqlxam(7409);
                signingFunction = dobulm.cqlxam(7412);
                useProvider = dobuln.cqlxap(1) != 0;
            }
            else if (hashAlgorithm == dobulm.cqlxam(7316))
            {
                digestName = dobulm.cqlxam(7409);
                signingFunction = dobulm.cqlxam(7369);
                useProvider = dobuln.cqlxap(0) != 0;
            }
            else if (hashAlgorithm == dobulm.cqlxam(7392))
            {
                digestName = dobulm.cqlxam(7385);
                signingFunction = dobulm.cqlxam(7389);
                useProvider = dobuln.cqlxap(1) != 0;
            }
            else
            {
                throw new NotSupportedException(dobulm.cqlxam(7985) + hashAlgorithm + dobulm.cqlxam(7946));
            }
            // The cast throws InvalidCastException if privateKey is not an AsymmetricKeyParameter.
            return new dobujv((AsymmetricKeyParameter)privateKey, chain, digestName, useProvider);
        }

        /// <summary>
        /// Chooses npfuui or the timestamped npfuuj by the signing function. It then returns the
        /// signature followed by padding whose length depends on hashAlgorithm, filled with one
        /// constant byte value.
        /// </summary>
        internal static byte[] drowsq(dobujv signer, string hashAlgorithm, string signingFunction, string timestampUrl, string timestampDigest)
        {
            var sig = signingFunction == dobulm.cqlxam(7967) ? signer.npfuui() : signer.npfuuj(timestampUrl, timestampDigest);
            var extraLengthRequired = dobuln.cqlxap(1);
            //approximation: PKCS#7 Starting Headers + Extra Length + Ending Headers
            var extraLength = hashAlgorithm == dobulm.cqlxam(8048) ? extraLengthRequired : dobuln.cqlxap(28);
            //we may allocate more than required but that should be fine, we're going to truncate later anyway
            var totalAllocation = sig.Length + extraLength;
            var result = new byte[totalAllocation];
            Array.Copy(sig, result, sig.Length);
            for (var i = sig.Length; i < totalAllocation; i += dobuln.cqlxap(0))
                result[i] = (byte)dobuln.cqlxap(1);
            return result;
        }

        /// <summary>
        /// Feeds every range listed in signer.dtbkol into the signer, reading from the given stream
        /// in fixed-size blocks.
        /// </summary>
        internal static void drowsr(dobujv signer, Stream stream)
        {
            var signatureValidationBuf = new byte[dobuln.cqlxap(6)];
            for (var j = dobuln.cqlxap(1); j < signer.dtbkol.Length; j += dobuln.cqlxap(0))
            {
                var start = signer.dtbkol[j];
                // The index expression also advances j, so each pass uses a start entry together
                // with the entry after it, which counts down as the remaining length.
                var end = signer.dtbkol[j = j + dobuln.cqlxap(0)];
                stream.Seek(start, SeekOrigin.Begin);
                while (end > dobuln.cqlxap(1))
                {
                    // Each read is capped at what is left of the range, so bytes past the range
                    // end are never hashed.
                    var blockLength = stream.Read(signatureValidationBuf, dobuln.cqlxap(1), Math.Min(end, signatureValidationBuf.Length));

                    if (blockLength <= dobuln.cqlxap(1))
                        break; //this should never happen...but just in case
                    end -= blockLength;
                    //and add every byte in this block
                    signer.npfuub(signatureValidationBuf, dobuln.cqlxap(1), blockLength);
                }
            }
        }

        /// <summary>
        /// Turns the signature into one formatted string per byte. drowsn then writes its ASCII
        /// bytes into the file.
        /// </summary>
        internal static string drowss(byte[] bytes)
        {
            var sb = new StringBuilder(bytes.Length * dobuln.cqlxap(2)); // Each byte converts to 2 hex chars
            foreach (byte b in bytes)
                sb.AppendFormat(dobulm.cqlxam(8062), b);

            return sb.ToString();
        }
    }
}
