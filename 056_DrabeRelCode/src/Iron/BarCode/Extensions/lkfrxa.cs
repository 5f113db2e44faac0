/*
 * Maps a hash algorithm name and a key algorithm name to the two identifiers a signature needs: a
 * BouncyCastle signature OID and a PKCS#11 mechanism (CKM). The key name picks one of three
 * branches, which the returned OIDs show to be RSA, ECDSA and DSA. Inside each branch the hash
 * name picks one of five entries, from SHA-1 to SHA-512, using the same five lookup strings in
 * every branch. Both names are upper-cased with the invariant culture before comparison, so the
 * caller's letter case does not matter. A pair outside this table throws NotSupportedException
 * rather than falling back to a default.
 */
using System;
using Net.Pkcs11Interop.Common;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X9;

namespace Iron.BarCode.Extensions
{
    internal static class lkfrxa
    {
        public static (DerObjectIdentifier sigOid, CKM mech) fgdqay(string hashAlgorithm, string keyAlgorithm)
        {
            // Upper-casing with the invariant culture keeps matching independent of the current
            // culture; a null keyAlgorithm throws here before any branch is tried.
            string keyType = keyAlgorithm.ToUpperInvariant();
            if (keyType == lkfscb.gvpate(16306))
            {
                // The hash name is normalised only after a key branch matches, so a null or
                // unknown hash paired with an unknown key still ends at the final throw, which
                // reports the key.
                string hashName = hashAlgorithm.ToUpperInvariant();
                if (hashName == lkfscb.gvpate(16350))
                {
                    return (PkcsObjectIdentifiers.Sha1WithRsaEncryption, (CKM)lkfscc.gvpath(72));
                }
                if (hashName == lkfscb.gvpate(16355))
                {
                    return (PkcsObjectIdentifiers.Sha224WithRsaEncryption, (CKM)lkfscc.gvpath(32));
                }
                if (hashName == lkfscb.gvpate(16362))
                {
                    return (PkcsObjectIdentifiers.Sha256WithRsaEncryption, (CKM)lkfscc.gvpath(29));
                }
                if (hashName == lkfscb.gvpate(15879))
                {
                    return (PkcsObjectIdentifiers.Sha384WithRsaEncryption, (CKM)lkfscc.gvpath(27));
                }
                if (hashName == lkfscb.gvpate(15888))
                {
                    return (PkcsObjectIdentifiers.Sha512WithRsaEncryption, (CKM)lkfscc.gvpath(62));
                }
                // The message joins a lookup prefix with the caller's hash string as it was given,
                // not the upper-cased copy.
                throw new NotSupportedException(lkfscb.gvpate(15899) + hashAlgorithm);
            }
            if (keyType == lkfscb.gvpate(16308))
            {
                string hashName = hashAlgorithm.ToUpperInvariant();
                if (hashName == lkfscb.gvpate(16350))
                {
                    // Each ECDSA entry pairs an X9.62 OID with its own mechanism number; the CKM
                    // value is a plain cast, so nothing checks that the number is a defined enum
                    // member.
                    return (X9ObjectIdentifiers.ECDsaWithSha1, (CKM)lkfscc.gvpath(1102));
                }
                if (hashName == lkfscb.gvpate(16355))
                {
                    return (X9ObjectIdentifiers.ECDsaWithSha224, (CKM)lkfscc.gvpath(1103));
                }
                if (hashName == lkfscb.gvpate(16362))
                {
                    return (X9ObjectIdentifiers.ECDsaWithSha256, (CKM)lkfscc.gvpath(1104));
                }
                if (hashName == lkfscb.gvpate(15879))
                {
                    return (X9ObjectIdentifiers.ECDsaWithSha384, (CKM)lkfscc.gvpath(1105));
                }
                if (hashName == lkfscb.gvpate(15888))
                {
                    return (X9ObjectIdentifiers.ECDsaWithSha512, (CKM)lkfscc.gvpath(1106));
                }
                throw new NotSupportedException(lkfscb.gvpate(15924) + hashAlgorithm);
            }
            if (keyType == lkfscb.gvpate(16346))
            {
                string hashName = hashAlgorithm.ToUpperInvariant();
                if (hashName == lkfscb.gvpate(16350))
                {
                    // DSA with SHA-1 uses the X9 OID, while the SHA-2 sizes below take their OIDs
                    // from the NIST arc.
                    return (X9ObjectIdentifiers.IdDsaWithSha1, (CKM)lkfscc.gvpath(77));
                }
                if (hashName == lkfscb.gvpate(16355))
                {
                    return (NistObjectIdentifiers.DsaWithSha224, (CKM)lkfscc.gvpath(95));
                }
                if (hashName == lkfscb.gvpate(16362))
                {
                    return (NistObjectIdentifiers.DsaWithSha256, (CKM)lkfscc.gvpath(84));
                }
                if (hashName == lkfscb.gvpate(15879))
                {
                    return (NistObjectIdentifiers.DsaWithSha384, (CKM)lkfscc.gvpath(80));
                }
                if (hashName == lkfscb.gvpate(15888))
                {
                    return (NistObjectIdentifiers.DsaWithSha512, (CKM)lkfscc.gvpath(97));
                }
                throw new NotSupportedException(lkfscb.gvpate(15959) + hashAlgorithm);
            }
            // Reached when the key name matches none of the three branches; in that case the hash
            // name is never examined.
            throw new NotSupportedException(lkfscb.gvpate(15984) + keyAlgorithm);
        }

    }
}
