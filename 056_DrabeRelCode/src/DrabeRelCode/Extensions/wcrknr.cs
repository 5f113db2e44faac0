/*
 * Builds a signed request: the field setters feed a wcrlhu builder, and signer certificates and a
 * signature algorithm are collected alongside it. Every setter returns the same instance so calls
 * can be chained. jflpmc and jflpmd get a signer from their source, call jflpme, take tbsRequest
 * from the builder, sign it with ComputeSignature and pass both to GenerateRequest. The algorithm
 * is read only at signing time, so jflpma must be called before either of them.
 */
using System;
using System.Collections;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcrknr
    {
        private wcrlhu requestBuilder;
        private wcrlhp signatureAlgorithm;
        /// <summary>
        /// Delegates to the three-argument constructor, using wcrlht.xkrrgw as the version.
        /// </summary>
        public wcrknr(wcrkwm first, wcrkwm second)
            : this(wcrlht.xkrrgw, first, second)
        {
        }

        IList requests = wcrjcd.kgbefd(), signerCertificates = wcrjcd.kgbefd();

        public wcrknr(int version, wcrkwm first, wcrkwm second)
        {
            requestBuilder = new wcrlhu(version, first, second);
        }

        /// <summary>
        /// Like the other jflpl* setters except jflplu, this forwards its argument straight to
        /// requestBuilder, so the value ends up in the tbsRequest that sxbgpa later produces.
        /// </summary>
        public wcrknr jflpls(byte[] data)
        {
            requestBuilder.sxbgor(data);
            return this;
        }

        public wcrknr jflplt(wcrlhs item)
        {
            requestBuilder.sxbgow(item);
            return this;
        }

        public wcrknr jflplu(wcrlhl request)
        {
            requests.Add(request);
            return this;
        }

        public wcrknr jflplv(wcrktn name)
        {
            requestBuilder.sxbgok(name);
            return this;
        }

        public wcrknr jflplw(byte[] encoded)
        {
            requestBuilder.sxbgop(encoded);
            return this;
        }

        public wcrknr jflplx(byte[] data)
        {
            requestBuilder.sxbgov(data);
            return this;
        }

        public wcrknr jflply(byte[] encoded)
        {
            requestBuilder.sxbgon(encoded);
            return this;
        }

        public wcrknr jflplz(byte[] encoded)
        {
            requestBuilder.sxbgot(encoded);
            return this;
        }

        public wcrknr jflpma(wcrlhp algorithm)
        {
            signatureAlgorithm = algorithm;
            return this;
        }

        /// <summary>
        /// Certificates are kept in the order they were added and are encoded only in
        /// GenerateRequest.
        /// </summary>
        public wcrknr jflpmb(wcrjau certificate)
        {
            signerCertificates.Add(certificate);
            return this;
        }

        public wcrknq jflpmc(wcrjqd source)
        {
            wcrjqg signer = source.yqvset();
            // The source's tutuuz must be a wcrkvp. Anything else, including null, throws before
            // jflpme or the builder is used.
            if (!(source.tutuuz is wcrkvp))
            {
                throw new ArgumentException(wcrmyh.sqfrgm((string)null, 57376));
            }
            jflpme((wcrkvp)source.tutuuz);
            wcrlht tbsRequest = requestBuilder.sxbgpa();
            wcrkth signature = new wcrkth(ComputeSignature(signer, tbsRequest, signatureAlgorithm));
            return GenerateRequest(tbsRequest, signature);
        }

        public wcrknq jflpmd(wcrjqa source)
        {
            wcrjqg signer = source.ujyvui();
            // Unlike jflpmc, this cast is not checked first, so an ojbdlx of another type throws
            // InvalidCastException.
            jflpme((wcrkvp)source.ojbdlx);
            wcrlht tbsRequest = requestBuilder.sxbgpa();
            wcrkth signature = new wcrkth(ComputeSignature(signer, tbsRequest, signatureAlgorithm));
            return GenerateRequest(tbsRequest, signature);
        }

        /// <summary>
        /// With no signer certificates, wcrlhv is built in its three-argument form. Otherwise each
        /// certificate is encoded with hrnqqr, read back through wcrksb.ptjwog and wcrlhf.mxllqi,
        /// and passed as an array in insertion order.
        /// </summary>
        private wcrknq GenerateRequest(wcrlht tbsRequest, wcrkth signature)
        {
            if (signerCertificates.Count > 0)
            {
                wcrlhf[] certificates = new wcrlhf[signerCertificates.Count];
                for (int index = 0; index < certificates.Length; index++)
                {
                    byte[] encoded = ((wcrjau)signerCertificates[index]).hrnqqr();
                    certificates[index] = wcrlhf.mxllqi(wcrksb.ptjwog(encoded));
                }
                return new wcrknq(new wcrlhv(tbsRequest, signatureAlgorithm, signature, certificates));
            }
            return new wcrknq(new wcrlhv(tbsRequest, signatureAlgorithm, signature));
        }

        /// <summary>
        /// The bytes that are signed are the encoding of a two-element vector, tbsRequest followed
        /// by the algorithm, written to the signer's xmvssb stream. The result of rdbflj is
        /// accepted as a wcrkcm, a wcrjpj or a raw byte array, and any other type throws
        /// InvalidOperationException.
        /// </summary>
        private byte[] ComputeSignature(wcrjqg signer, wcrlht tbsRequest, wcrlhp algorithm)
        {
            wcrkrx vector = new wcrkrx(new wcrkrw[0]);
            vector.cpfgwt(new wcrkrw[] { tbsRequest });
            vector.cpfgwt(new wcrkrw[] { algorithm });
            byte[] encoded = new wcrkua(vector).exiojp();
            signer.xmvssb.Write(encoded, 0, encoded.Length);
            object result = signer.rdbflj();
            if (result is wcrkcm)
            {
                return ((wcrkcm)result).ypwefp();
            }
            if (result is wcrjpj)
            {
                return ((wcrjpj)result).ypwefp();
            }
            if (result is byte[])
            {
                return (byte[])result;
            }
            throw new InvalidOperationException(wcrmyh.sqfrgm("", 63100));
        }
    }
}
