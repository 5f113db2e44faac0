/*
 * Maps a key algorithm name and a hash algorithm name to a pair: the BouncyCastle object
 * identifier of the combined signature algorithm and the matching PKCS#11 mechanism from
 * Pkcs11Interop. Both inputs are upper-cased with invariant culture, so the match ignores case.
 * Three key families are recognised, each with five hash names, and any other combination throws
 * NotSupportedException.
 */
using Net.Pkcs11Interop.Common;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X9;
using System;

namespace Iron.BarCode.Extensions
{
    internal static class SignatureAlgorithms
    {
        /// <summary>
        /// A null keyAlgorithm, or a null hashAlgorithm once the key matches, throws from
        /// ToUpperInvariant rather than NotSupportedException.
        /// </summary>
        public static (DerObjectIdentifier SignMechanismAlgorithm, CKM HashMechanismAlgorithm) GetMechanisms(string hashAlgorithm, string keyAlgorithm)
        {
            string keyType = keyAlgorithm.ToUpperInvariant();
            if (keyType == cntiij.hvdwhf(139))
            {
                string hash = hashAlgorithm.ToUpperInvariant();
                // The same five hash constants are reused in all three branches, so each hash name
                // selects the same digest row in every family.
                if (hash == cntiij.hvdwhf(153)) return (PkcsObjectIdentifiers.Sha1WithRsaEncryption, CKM.CKM_SHA1_RSA_PKCS);
                if (hash == cntiij.hvdwhf(156)) return (PkcsObjectIdentifiers.Sha224WithRsaEncryption, CKM.CKM_SHA224_RSA_PKCS);
                if (hash == cntiij.hvdwhf(869)) return (PkcsObjectIdentifiers.Sha256WithRsaEncryption, CKM.CKM_SHA256_RSA_PKCS);
                if (hash == cntiij.hvdwhf(874)) return (PkcsObjectIdentifiers.Sha384WithRsaEncryption, CKM.CKM_SHA384_RSA_PKCS);
                if (hash == cntiij.hvdwhf(883)) return (PkcsObjectIdentifiers.Sha512WithRsaEncryption, CKM.CKM_SHA512_RSA_PKCS);
                // The message carries the caller's original input, not the upper-cased form.
                throw new NotSupportedException(cntiij.hvdwhf(888) + hashAlgorithm);
            }
            if (keyType == cntiij.hvdwhf(143))
            {
                string hash = hashAlgorithm.ToUpperInvariant();
                if (hash == cntiij.hvdwhf(153)) return (X9ObjectIdentifiers.ECDsaWithSha1, CKM.CKM_ECDSA_SHA1);
                if (hash == cntiij.hvdwhf(156)) return (X9ObjectIdentifiers.ECDsaWithSha224, CKM.CKM_ECDSA_SHA224);
                if (hash == cntiij.hvdwhf(869)) return (X9ObjectIdentifiers.ECDsaWithSha256, CKM.CKM_ECDSA_SHA256);
                if (hash == cntiij.hvdwhf(874)) return (X9ObjectIdentifiers.ECDsaWithSha384, CKM.CKM_ECDSA_SHA384);
                if (hash == cntiij.hvdwhf(883)) return (X9ObjectIdentifiers.ECDsaWithSha512, CKM.CKM_ECDSA_SHA512);
                throw new NotSupportedException(cntiij.hvdwhf(855) + hashAlgorithm);
            }
            if (keyType == cntiij.hvdwhf(149))
            {
                string hash = hashAlgorithm.ToUpperInvariant();
                if (hash == cntiij.hvdwhf(153)) return (X9ObjectIdentifiers.IdDsaWithSha1, CKM.CKM_DSA_SHA1);
                // For DSA only the SHA-1 identifier comes from X9ObjectIdentifiers; the SHA-2
                // variants come from NistObjectIdentifiers.
                if (hash == cntiij.hvdwhf(156)) return (NistObjectIdentifiers.DsaWithSha224, CKM.CKM_DSA_SHA224);
                if (hash == cntiij.hvdwhf(869)) return (NistObjectIdentifiers.DsaWithSha256, CKM.CKM_DSA_SHA256);
                if (hash == cntiij.hvdwhf(874)) return (NistObjectIdentifiers.DsaWithSha384, CKM.CKM_DSA_SHA384);
                if (hash == cntiij.hvdwhf(883)) return (NistObjectIdentifiers.DsaWithSha512, CKM.CKM_DSA_SHA512);
                throw new NotSupportedException(cntiij.hvdwhf(820) + hashAlgorithm);
            }
            // Reached when keyAlgorithm matches none of the three families; hashAlgorithm is never
            // examined in that case.
            throw new NotSupportedException(cntiij.hvdwhf(787) + keyAlgorithm);
        }
    }
}
