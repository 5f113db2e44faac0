/*
 * Signs data with a private key held on a PKCS#11 token, producing a detached CMS signature that
 * is padded to a fixed size and formatted as text bytes for a reserved buffer range. vlvklf runs
 * from the base constructor: it loads the library, finds the token by label, logs in, picks the
 * signing key and its certificate, and marks the signer available. The constructor body then
 * resolves the hash and the mechanism. vlvkli builds the CMS through cntify so that the token
 * computes the raw signature, vlvkld pads and formats it, and vlvklj copies it into place.
 */
using System.Collections.Generic;
using Net.Pkcs11Interop.HighLevelAPI;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Net.Pkcs11Interop.Common;
using System;
using System.Linq;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Utilities.Encoders;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.X509.Store;
using Org.BouncyCastle.Cms.Selectors;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// CA驱动
    /// </summary>
    internal class cntifz : cntifw
    {
        private Pkcs11InteropFactories huuowb;
        private IPkcs11Library huuowc;
        private ISlot huuowd;
        private ISession huuowe;
        private IObjectHandle huuowf;
        private CKM huuowg;
        private DerObjectIdentifier huuowh;
        
        /// <summary>
        /// CA构造函数
        /// </summary>
        /// <param name="xwehxb">Pkcs11库文件</param>
        /// <param name="xwehxc">Pkcs11库密钥</param>
        /// <param name="xwehxd">CA驱动名</param>
        /// <param name="xwehxe">容器名</param>
        /// <param name="xwehxf">签名算法</param>
        /// <param name="xwehxg">签名方式</param>
        public cntifz(string xwehxb, string xwehxc, string xwehxd, string xwehxe, string xwehxf = "SHA256", string xwehxg = "RSA") : base(xwehxb, xwehxc, xwehxd, xwehxe)
        {
            // The hash OID and PKCS#11 mechanism come from the algorithm names. They are set after
            // vlvklf has already run, which works because only vlvkli reads them.
            var mechanisms = cntidc.nukjly(xwehxf, xwehxg);
            huuowh = mechanisms.Item1;
            huuowg = mechanisms.Item2;
        }

        protected override void vlvklf()
        {
            ttynyg = cntiij.hvdwhf(11009);
            ttynyh = cntiij.hvdwhf(11023);
            ttynyi = cntiik.hvdwhi(6);
            huuowb = new Pkcs11InteropFactories();
            huuowc = huuowb.Pkcs11LibraryFactory.LoadPkcs11Library(huuowb, this.ttynyc, AppType.MultiThreaded);
            List<ISlot> slots = huuowc.GetSlotList(SlotsType.WithTokenPresent);
            huuowd = null;
            foreach (ISlot slot in slots)
            {
                var slotInfo = slot.GetTokenInfo();
                // PKCS#11 token labels are space-padded, hence the Trim. The configured label must
                // match exactly, and the first matching slot wins.
                if (slotInfo.Label.Trim() == this.ttynye)
                {
                    huuowd = slot;
                    break;
                }
            }
            if (huuowd == null)
            {
                throw new Exception(cntiij.hvdwhf(11235) + ttynye + cntiij.hvdwhf(11252));
            }
            huuowe = huuowd.OpenSession(SessionType.ReadWrite);
            // Private keys become visible to FindAllObjects only after user login with the PIN.
            huuowe.Login(CKU.CKU_USER, ttynyd);
            var filters = new List<IObjectAttribute>{
                huuowb.ObjectAttributeFactory.Create(CKA.CKA_CLASS, CKO.CKO_PRIVATE_KEY),
                huuowb.ObjectAttributeFactory.Create(CKA.CKA_SIGN, true)
            };
            var privateKeyHandles = huuowe.FindAllObjects(filters);
            // Only the first signing-capable private key found is used.
            huuowf = privateKeyHandles.FirstOrDefault();
            if (huuowf == null)
            {
                throw new Exception(cntiij.hvdwhf(11200));
            }
            var certificateFilters = new List<IObjectAttribute>
            {
                huuowb.ObjectAttributeFactory.Create(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE)
            };
            // CKA_ID links the key to its certificate; an empty ID leaves only the class filter.
            byte[] keyId = huuowe.GetAttributeValue(huuowf, new List<CKA>(1) { CKA.CKA_ID })[0].GetValueAsByteArray();
            if (keyId != null && keyId.Length > 0)
            {
                certificateFilters.Add(huuowb.ObjectAttributeFactory.Create(CKA.CKA_ID, keyId));
            }
            var certHandles = huuowe.FindAllObjects(certificateFilters);
            // If no certificate shares the key's CKA_ID, any certificate on the token becomes a
            // candidate.
            if (certHandles.Count == 0 && certificateFilters.Count > 1)
            {
                certHandles = huuowe.FindAllObjects(certificateFilters.Take(1).ToList());
            }
            // The last certificate found is taken, limited to those sharing the chosen key's ID
            // when any does; an empty result gives a null handle to the attribute read.
            var certHandle = certHandles.LastOrDefault();
            var certAttributes = huuowe.GetAttributeValue(certHandle, new List<CKA>(1) { CKA.CKA_VALUE });
            byte[] certData = certAttributes[0].GetValueAsByteArray();
            if (certData == null || certData.Length == 0)
            {
                throw new Exception(cntiij.hvdwhf(11169));
            }
            ttynyf = new X509CertificateParser().ReadCertificate(certData);
            // Set only after both the key and a non-empty certificate were found; otherwise vlvklf
            // throws out of the constructor.
            this.ttynyk = true;
        }

        public override X509Certificate2 vlvklh()
        {
            if (!this.ttynyk)
            {
                throw new InvalidOperationException(cntiij.hvdwhf(11156));
            }

            return new X509Certificate2(this.ttynyf.GetEncoded());
        }

        public override byte[] vlvkli(byte[] xwehxb)
        {
            if (!this.ttynyk)
            {
                throw new InvalidOperationException(cntiij.hvdwhf(10821));
            }

            var signerFactory = new cntify(huuowe, huuowf, huuowh, huuowg);
            var storeParams = new X509CollectionStoreParameters(new List<Org.BouncyCastle.X509.X509Certificate> { this.ttynyf });
            // Only the signing certificate is embedded, with no chain.
            var store = X509StoreFactory.Create(cntiij.hvdwhf(10810), storeParams);
            // With signed attributes present, the token signs their DER encoding, which contains
            // the data's digest, rather than the raw data.
            var attributeTable = new DefaultSignedAttributeTableGenerator();
            SignerInfoGenerator signerInfoGenerator =
                new SignerInfoGeneratorBuilder().WithSignedAttributeGenerator(attributeTable).Build(signerFactory, this.ttynyf);
            var objcms = new CmsSignedDataGenerator();
            objcms.AddSignerInfoGenerator(signerInfoGenerator);
            objcms.AddCertificates(store);
            CmsProcessableByteArray signData = new CmsProcessableByteArray(xwehxb);
            // false leaves the content out, so the signature is detached and a verifier must
            // supply the same bytes.
            CmsSignedData cms = objcms.Generate(signData, false);
            byte[] cmsData = cms.GetEncoded();
            if (cmsData == null)
            {
                throw new Exception(cntiij.hvdwhf(10989));
            }
            return vlvkld(cmsData, this.ttynyi);
        }

        public override bool vlvklj(byte[] xwehxb, byte[] xwehxc, int xwehxd, int xwehxe)
        {
            var signedData = vlvkli(xwehxc);
            // xwehxd is the end and xwehxe the start. For example, start 100 and end 8292 need
            // exactly 8192 bytes; otherwise this throws before anything is written.
            if (xwehxd - xwehxe != signedData.Length)
            {
                throw new Exception(cntiij.hvdwhf(10915));
            }
            System.Buffer.BlockCopy(signedData, 0, xwehxb, xwehxe, signedData.Length);
            return cntiik.hvdwhi(0) != 0;
        }

        protected override void vlvklg()
        {
            try
            {
                if (huuowe != null)
                {
                    // Logout comes before the session is disposed. Any exception, including one
                    // from disposing the library, is swallowed.
                    huuowe.Logout();
                    huuowe.Dispose();
                }
                huuowc?.Dispose();
            }
            catch { }
        }

        private static byte[] vlvkld(byte[] xwehxb, int xwehxc)
        {
            byte[] afuobx = new byte[xwehxc];
            // The CMS fills the front of an array of exactly xwehxc bytes and the rest stays zero,
            // so the array's size does not depend on the CMS size. A longer CMS makes BlockCopy
            // throw.
            System.Buffer.BlockCopy(xwehxb, 0, afuobx, 0, xwehxb.Length);
            string afuoby = cntiij.hvdwhf(10886) + vlvkle(afuobx) + cntiij.hvdwhf(10904);
            byte[] afuoby_bytes = new byte[afuoby.Length];
            for (int i = 0; i < afuoby.Length; i++)
            {
                // Convert.ToByte on a char throws OverflowException for any code above 255.
                afuoby_bytes[i] = Convert.ToByte(afuoby[i]);
            }
            return afuoby_bytes;
        }

        private static string vlvkle(byte[] xwehxb)
        {
            if (xwehxb == null || xwehxb.Length == 0)
            {
                return string.Empty;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder(xwehxb.Length * 2);
            foreach (byte b in xwehxb)
            {
                // Every byte, including the zero padding, is formatted with the same cntiij format
                // string.
                sb.AppendFormat(cntiij.hvdwhf(11756), b);
            }
            return sb.ToString();
        }
    }
}
