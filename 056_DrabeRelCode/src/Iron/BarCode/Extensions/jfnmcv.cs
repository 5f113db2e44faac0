/*
 * Signs data with a key held on a PKCS#11 token and returns the padded, hex-encoded CMS signature
 * defined by the base class. The base constructor runs jiojbs, which loads the library, finds the
 * token by label, logs in, takes a signing-capable private key and its matching certificate, and
 * parses that certificate. urvpix builds a detached CMS container whose signature comes from the
 * token through jfnmct, lets the base add a timestamp, and pads the result. urvpiy writes that
 * output into a caller's buffer, and the session stays open for signing until Dispose runs jiojbt.
 */
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.X509.Store;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.X509;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Iron.BarCode.Extensions
{
    internal class jfnmcv : jfnmcr
    {
        private Pkcs11InteropFactories factories;
        private IPkcs11Library library;
        private ISlot slot;
        private ISession session;
        private IObjectHandle privateKey;
        private CKM mechanism;
        private DerObjectIdentifier signatureAlgorithm;

        /// <summary>
        /// The base constructor has already run jiojbs before signatureAlgorithm and mechanism are
        /// assigned here, so initialization must not rely on them; urvpix is their first user.
        /// </summary>
        public jfnmcv(
            string scqxeb,                                  // pkcs11library
            string scqxec,                                  // pin
            string scqxed,                                  // token label
            string scqxee,                                  // identifier
            string scqxef = "SHA256",                       // digest algorithm
            string scqxeg = "RSA")                          // encryption algorithm
            : base(scqxeb, scqxec, scqxed, scqxee)
        {
            (signatureAlgorithm, mechanism) = jfnlzr.wyoabv(scqxef, scqxeg);
        }

        protected override void jiojbs()
        {
            // Initialize common fields
            qjmfqg = jfnmfl.imlbnm(50004);
            qjmfqh = jfnmfl.imlbnm(50019);
            // This is the exact length evddnw pads the CMS container to, and also the largest
            // container it accepts before throwing.
            qjmfqi = 12;

            // Initialize PKCS#11 session
            factories = new Pkcs11InteropFactories();
            library = factories.Pkcs11LibraryFactory.LoadPkcs11Library(factories, qjmfqc, AppType.MultiThreaded);

            IList<ISlot> slots = library.GetSlotList(SlotsType.WithTokenPresent);
            slot = null;
            foreach (ISlot candidate in slots)
            {
                ITokenInfo tokenInfo = candidate.GetTokenInfo();
                // The label is trimmed because PKCS#11 token labels are blank-padded fixed-width
                // fields; the comparison is exact and case-sensitive, and the first matching slot
                // wins.
                if (tokenInfo.Label.Trim() == qjmfqe)
                {
                    slot = candidate;
                    break;
                }
            }

            if (slot == null)
            {
                throw new Exception(jfnmfl.imlbnm(49807) + qjmfqe + jfnmfl.imlbnm(49820));
            }

            session = slot.OpenSession(SessionType.ReadWrite);
            // Logging in as the normal user makes private key objects visible, so the key search
            // below depends on this step.
            session.Login(CKU.CKU_USER, qjmfqd);

            // Find the private signing key.
            List<IObjectAttribute> keyTemplate = new List<IObjectAttribute>
            {
                factories.ObjectAttributeFactory.Create(CKA.CKA_CLASS, CKO.CKO_PRIVATE_KEY),
                factories.ObjectAttributeFactory.Create(CKA.CKA_SIGN, true)
            };

            IList<IObjectHandle> keys = session.FindAllObjects(keyTemplate);
            // When several keys can sign, the first one the token reports is used.
            privateKey = keys.FirstOrDefault();

            if (privateKey == null)
            {
                throw new Exception(jfnmfl.imlbnm(49808));
            }

            // Find the certificates on the token
            List<IObjectAttribute> certificateTemplate = new List<IObjectAttribute>
            {
                factories.ObjectAttributeFactory.Create(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE)
            };

            IList<IObjectHandle> certificates = session.FindAllObjects(certificateTemplate);
            if (certificates == null || certificates.Count == 0)
            {
                throw new InvalidOperationException(jfnmfl.imlbnm(49841));
            }

            byte[] keyId = jiojbo(privateKey);
            IObjectHandle certificate;

            // Match the certificate to the private key by its ID; without a key ID, fall back to the last certificate.
            if (keyId == null || keyId.Length == 0)
            {
                IronSoftware.Logger.Log(jfnmfl.imlbnm(49874), ConsoleColor.DarkYellow);
                // The last certificate the token lists is chosen without being checked against the
                // key.
                certificate = certificates.LastOrDefault();
            }
            else
            {
                List<byte[]> certificateIds = new List<byte[]>(certificates.Count);
                foreach (IObjectHandle handle in certificates)
                {
                    certificateIds.Add(jiojbo(handle));
                }

                int index = jiojbp(
                    keyId,
                    certificateIds
                );

                if (index < 0)
                {
                    throw new InvalidOperationException(jfnmfl.imlbnm(49772));
                }

                // jiojbp returns 0 for a single certificate even when its ID differs, so this
                // re-check only logs a warning and signing continues with that certificate.
                if (certificates.Count == 1)
                {
                    if (certificateIds[0] == null || !certificateIds[0].SequenceEqual(keyId))
                    {
                        IronSoftware.Logger.Log(jfnmfl.imlbnm(49631), ConsoleColor.DarkYellow);
                    }
                }

                certificate = certificates[index];
            }

            // CKA_VALUE holds the DER-encoded certificate that X509CertificateParser reads below.
            byte[] certificateBytes = session.GetAttributeValue(certificate, new List<CKA>(1) { CKA.CKA_VALUE })[0].GetValueAsByteArray();

            if (certificateBytes == null || certificateBytes.Length == 0)
            {
                throw new InvalidOperationException(jfnmfl.imlbnm(49841));
            }

            qjmfqf = new X509CertificateParser().ReadCertificate(certificateBytes);
            // urvpiw and urvpix check this flag; it becomes true only after every step above has
            // succeeded.
            qjmfqk = true;
        }

        /// <summary>
        /// Any failure to read CKA_ID, such as an object that lacks the attribute, is swallowed and
        /// reported as null, which callers treat as having no ID.
        /// </summary>
        private byte[] jiojbo(IObjectHandle scqxeb)
        {
            try
            {
                return session.GetAttributeValue(scqxeb, new List<CKA>(1) { CKA.CKA_ID })[0].GetValueAsByteArray();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Example: with candidate IDs [A, null, B] and key ID B, the loop skips the null entry and
        /// returns 2. With key ID C it returns -1. With a single candidate it returns 0 without
        /// comparing.
        /// </summary>
        internal static int jiojbp(byte[] scqxeb, IReadOnlyList<byte[]> scqxec)
        {
            if (scqxec == null || scqxec.Count == 0)
            {
                // no certificates to choose from
                return -1;
            }

            if (scqxec.Count == 1)
            {
                // only one certificate: use it
                return 0;
            }

            if (scqxeb != null && scqxeb.Length > 0)
            {
                for (int i = 0; i < scqxec.Count; i++)
                {
                    if (scqxec[i] != null && scqxec[i].SequenceEqual(scqxeb))
                    {
                        // ID matches the private key
                        return i;
                    }
                }
            }

            return -1;
        }

        public override X509Certificate2 urvpiw()
        {
            if (!qjmfqk)
            {
                throw new InvalidOperationException(jfnmfl.imlbnm(49388));
            }

            return new X509Certificate2(qjmfqf.GetEncoded());
        }

        public override byte[] urvpix(byte[] scqxeb)
        {
            if (!qjmfqk)
            {
                throw new InvalidOperationException(jfnmfl.imlbnm(49153));
            }

            // load certificate chain
            IX509Store certificateStore = X509StoreFactory.Create(
                jfnmfl.imlbnm(53172),
                new X509CollectionStoreParameters(new List<Org.BouncyCastle.X509.X509Certificate> { qjmfqf })
            );

            // create external signature calculator factory
            jfnmct signatureFactory = new jfnmct(session, privateKey, signatureAlgorithm, mechanism);

            // create signed attributes generator
            CmsAttributeTableGenerator signedAttributes = new DefaultSignedAttributeTableGenerator();

            // create signer info generator
            SignerInfoGenerator signerInfo = new SignerInfoGeneratorBuilder()
                .WithSignedAttributeGenerator(signedAttributes)
                .Build(signatureFactory, qjmfqf);

            // create CMS generator
            CmsSignedDataGenerator generator = new CmsSignedDataGenerator();

            // The signer info uses jfnmct, so the signature over the signed attributes is computed
            // on the token. The container receives only the signing certificate.
            generator.AddSignerInfoGenerator(signerInfo);
            generator.AddCertificates(certificateStore);

            // generate signature
            CmsProcessable content = new CmsProcessableByteArray(scqxeb);
            // Passing false makes the signature detached: the container keeps no copy of the data,
            // only its digest inside the signed attributes.
            CmsSignedData signedData = generator.Generate(content, false);

            // evddnv returns the plain encoding when no timestamp authority is set; otherwise it
            // adds a timestamp token to the first signer.
            byte[] encoded = evddnv(signedData);
            if (encoded == null)
            {
                throw new Exception(jfnmfl.imlbnm(53213));
            }

            return evddnw(encoded);
        }

        public override bool urvpiy(byte[] scqxeb, byte[] scqxec, int scqxed, int scqxee)
        {
            byte[] signatures = urvpix(scqxec);

            // scqxee is the start and scqxed the end of the reserved slot in scqxeb. Example:
            // start 100 and end 130 need exactly 30 bytes from urvpix, or this throws before
            // anything is written.
            if (scqxed - scqxee != signatures.Length)
            {
                throw new Exception(jfnmfl.imlbnm(52998));
            }

            Buffer.BlockCopy(signatures, 0, scqxeb, scqxee, signatures.Length);
            return true;
        }

        protected override void jiojbt()
        {
            try
            {
                if (session != null)
                {
                    // The session is logged out before it is disposed, and the library is released
                    // last. Any error here is swallowed, so this method never throws from Dispose.
                    session.Logout();
                    session.Dispose();
                }

                if (library != null)
                {
                    library.Dispose();
                }
            }
            catch
            {
                // ignore
            }
        }
    }
}
