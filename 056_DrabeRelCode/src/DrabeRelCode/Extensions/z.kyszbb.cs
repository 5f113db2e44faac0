/*
 * Builds and checks signature data for a handshake, using the shared kysyyg parameters reached
 * through each state's vxnwso. Producing methods either take a prepared kyszco result or compute a
 * digest themselves, then wrap the outcome with a certificate in a kysywk. The verifying methods
 * get a verifier from provider slot kytdkl.bpqynq(3) of parameters.akqudc. Any failure, or a false
 * result, becomes a kysyzu with code kytdkl.bpqynq(117). A few helpers map short and int codes to
 * values and collect distinct slot numbers from an array.
 */
using System;
using System.IO;


namespace DrabeRelCode.Extensions
{
    internal abstract partial class kyszbb
    {
        /// <summary>
        /// Reads akqudt when primary is true and akquds otherwise, and stores the eldtbt result in
        /// the matching field (gxmpda or gxmpcz). eldtbt runs even when the buffer is null; only
        /// the wxhton call on the source buffer is skipped.
        /// </summary>
        private static void eldtbs(kysyze state, bool primary)
        {
            kyszci buffer;
            kysyyg parameters = state.vxnwso;
            if (primary)
            {
                buffer = parameters.akqudt;
                parameters.gxmpda = eldtbt(parameters, buffer);
            }
            else
            {
                buffer = parameters.akquds;
                parameters.gxmpcz = eldtbt(parameters, buffer);
            }

            if (buffer != null)
                buffer.wxhton();
        }

        private static kyszci eldtbt(kysyyg parameters, kyszci buffer)
        {
            return kyszbt.qeabmy(buffer, parameters.akqudf, kytdko.bpqyoa("", 61512), vtbgcq, parameters.akqudg);
        }

        public static kytavn eldtbu(short code)
        {
            // Subtracting kytdkl.bpqynq(2) maps six consecutive codes onto cases 0 to 5. For
            // example, a code equal to kytdkl.bpqynq(2) + 3 returns kytbdj.utsnwg. Any other code
            // throws ArgumentException, with the code's text from kysyxf.lpdgkb appended to the
            // message.
            switch (code - kytdkl.bpqynq(2))
            {
                case 0: return kytbcc.muhmcj;

                case 1: return kytazz.dgdqfm;

                case 2: return kytbdj.utsnwj;

                case 3: return kytbdj.utsnwg;

                case 4: return kytbdj.utsnwh;

                case 5: return kytbdj.utsnwi;
                default:
                    throw new ArgumentException(kytdko.bpqyoa("", 62080) + kysyxf.lpdgkb(code));
            }
        }

        internal static int eldtbw(int value)
        {
            // The unsigned cast lets one comparison test a range. Values below kytdkl.bpqynq(2886)
            // wrap to large unsigned numbers and fail, so only values from kytdkl.bpqynq(2886)
            // through kytdkl.bpqynq(2886) + kytdkl.bpqynq(2) return kytdkl.bpqynq(48).
            if ((uint)(value - kytdkl.bpqynq(2886)) <= (uint)kytdkl.bpqynq(2))
            {
                return kytdkl.bpqynq(48);
            }

            // Offsets 0, 2, 3 and 4 from kytdkl.bpqynq(2882) share one result and offset 1 has its
            // own. Every other value yields -1.
            switch (value - kytdkl.bpqynq(2882))
            {
                case 0:
                case 2:
                case 3:
                case 4: return kytdkl.bpqynq(10);

                case 1: return kytdkl.bpqynq(29);
                default: return -1;
            }
        }

        internal static int[] eldtbx(int[] values)
        {
            // Capacity is the smaller of kytdkl.bpqynq(20) and the input length. count records how
            // many entries were filled, and eldtel receives it along with the array.
            int[] result = new int[Math.Min(kytdkl.bpqynq(20), values.Length)];
            int count = kytdkl.bpqynq(3);
            for (int index = kytdkl.bpqynq(3); index < values.Length; index += kytdkl.bpqynq(2))
            {
                int slot = eldtbw(values[index]);
                // Slots below kytdkl.bpqynq(3) are skipped, as are slots kysyrm.vuypdy already
                // finds in result. Two inputs that map to the same slot therefore add it only
                // once.
                if (slot < kytdkl.bpqynq(3) || kysyrm.vuypdy(result, slot))
                {
                    continue;
                }
                result[count] = slot;
                count += kytdkl.bpqynq(2);
            }
            return eldtel(result, count);
        }

        internal static byte[] eldtby(kysyze state, kysyyo certificate, byte[] extra, kysywj output)
        {
            kyszbq crypto = state.vxnwsm;
            // With a certificate, the digest comes from eldtds keyed by the certificate's vcsblr;
            // without one, a new kysyvu over the crypto object is used.
            kyszcb digest = certificate != null
                ? eldtds(crypto, certificate.vcsblr)
                : new kysyvu(crypto);

            kysyyg parameters = state.vxnwso;
            // The combined bytes of akqucg and akqudi are digested first and extra second.
            // Swapping that order would change the final hash.
            byte[] randoms = kysyrm.vuypeo(parameters.akqucg, parameters.akqudi);

            digest.qtkvno(randoms, kytdkl.bpqynq(3), randoms.Length);

            if (extra != null)
            {
                digest.qtkvno(extra, kytdkl.bpqynq(3), extra.Length);
            }

            // output.qivpqr is handed the digest before qtkvnp finalises it and returns the bytes.
            output.qivpqr(digest);
            return digest.qtkvnp();
        }

        internal static kysywk eldtca(kysyza state, kysyzh handshake, kyszco signed, kysyzw hashes)
        {
            kysyyg parameters = state.vxnwso;

            kysyxy credentialSource = parameters.akqudb;
            // Fails with code kytdkl.bpqynq(67) when eldswm rejects the credential source, before
            // any certificate is looked up.
            if (!eldswm(credentialSource))
            {
                throw new kysyzu((short)kytdkl.bpqynq(67));
            }

            kysyyo certificate = eldszy(credentialSource, handshake);

            // A supplied kyszco short-circuits hashing: its ymllel bytes become the signature, and
            // its ymllek value goes to hashes.qtkvns.
            if (signed != null)
            {
                byte[] signature = signed.ymllel();
                hashes.qtkvns(signed.ymllek());
                return new kysywk(certificate, signature);
            }

            byte[] hash;

            // With a certificate, the hash comes from the transcript for an algorithm id derived
            // through kysyyp.asenev and kysyyp.asenex. Without one, the stored parameters.akqudm
            // is used. Either way, handshake.nnaeuv turns the hash into the returned data.
            if (certificate != null)
            {
                int sigAlgID = kysyyp.asenex(kysyyp.asenev(certificate));

                hash = hashes.qtkvnz(sigAlgID);
            }
            else
            {
                hash = parameters.akqudm;
            }

            byte[] data = handshake.nnaeuv(hash);
            return new kysywk(certificate, data);
        }

        internal static kysywk eldtcb(kysyze state, kysyzh handshake, kysyzw hashes)
        {
            kysyyo certificate = handshake.rcdgqt;
            // A handshake without rcdgqt fails with the same code, kytdkl.bpqynq(67), as a
            // rejected credential source in eldtca.
            if (null == certificate)
            {
                throw new kysyzu((short)kytdkl.bpqynq(67));
            }

            // state.vxnwsp picks one of two context strings for eldtcc, so each side of the
            // exchange digests a different label.
            string contextString = state.vxnwsp
                ? kytdko.bpqyoa("", 61682)
                : kytdko.bpqyoa("", 63219);

            byte[] finishedHash = eldtcc(state.vxnwsm, handshake, contextString, hashes, certificate);

            return new kysywk(certificate, finishedHash);
        }

        internal static void eldtcd(kyszan state, kysyvg message, kysywk credentials, kysyzw hashes)
        {
            kysyyg parameters = state.vxnwso;
            kyszbn provider = parameters.akqudc.vaonbr(kytdkl.bpqynq(3));
            kysyyo certificate = credentials.adtagi;

            short hashAlgorithm;
            // Without a certificate, the provider's default hash must map through eldtam to a slot
            // that message.kxdlau contains, or the call fails with code kytdkl.bpqynq(51). With a
            // certificate, its vcsbls must pass eldtdc against kxdlau, or the call fails with code
            // kytdkl.bpqynq(54); eldtau then checks the certificate against akqudj.
            if (null == certificate)
            {
                hashAlgorithm = provider.pntthe();
                short slot = eldtam(hashAlgorithm);
                if (slot < kytdkl.bpqynq(3) || !kysyrm.vuypdx(message.kxdlau, slot))
                {
                    throw new kysyzu((short)kytdkl.bpqynq(51));
                }
            }
            else
            {
                hashAlgorithm = certificate.vcsbls;
                if (!eldtdc(hashAlgorithm, message.kxdlau))
                {
                    throw new kysyzu((short)kytdkl.bpqynq(54));
                }
                eldtau(parameters.akqudj, certificate);
            }

            bool verified;

            try
            {
                kyszcq verifyer = provider.pnttha(hashAlgorithm);

                kyszcp ver = verifyer.mxenub(credentials);
                // When mxenub yields a kyszcp, the transcript is written into its stream and
                // hyxush decides the result. Otherwise the bytes to check are chosen by eldswl, in
                // the same way eldtca chooses them, and passed to mxenuc.
                if (ver != null)
                {
                    hashes.qtkvns(ver.hyxusg());
                    verified = ver.hyxush();
                }
                else
                {
                    byte[] encoded;

                    if (eldswl(state))
                    {
                        int sigAlgID = kysyyp.asenex(kysyyp.asenev(certificate));

                        encoded = hashes.qtkvnz(sigAlgID);
                    }
                    else
                    {
                        encoded = parameters.akqudm;
                    }

                    verified = verifyer.mxenuc(credentials, encoded);
                }
            }
            catch (kysyzu)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new kysyzu((short)kytdkl.bpqynq(117), e);
            }

            if (!verified)
            {
                throw new kysyzu((short)kytdkl.bpqynq(117));
            }
        }

        internal static void eldtce(kyszan state, kysyvg message, kysywk credentials, kysyzw hashes)
        {
            kysyyg parameters = state.vxnwso;
            kyszbn provider = parameters.akqudc.vaonbr(kytdkl.bpqynq(3));
            kysyyo certificate = credentials.adtagi;
            System.Collections.IList sigSchemes = parameters.akqudj;
            // eldtce and eldtcf differ only in the scheme list passed to eldtau (akqudj here,
            // akquci there) and in the label given to eldtcg.
            eldtau(sigSchemes, certificate);
            int algorithm = kysyyp.asenev(certificate);

            bool verified;
            try
            {
                kyszcq verifier = provider.pnttha(algorithm);

                verified = eldtcg(state.vxnwsm, credentials, verifier, kytdko.bpqyoa("", 60063), hashes);
            }
            catch (kysyzu)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new kysyzu((short)kytdkl.bpqynq(117), e);
            }

            if (!verified)
            {
                throw new kysyzu((short)kytdkl.bpqynq(117));
            }
        }

        internal static void eldtcf(kysyza state, kysywk credentials, kysyzw hashes)
        {
            kysyyg parameters = state.vxnwso;
            kyszbn provider = parameters.akqudc.vaonbr(kytdkl.bpqynq(3));
            kysyyo certificate = credentials.adtagi;
            System.Collections.IList sigSchemes = parameters.akquci;
            eldtau(sigSchemes, certificate);
            int algorithm = kysyyp.asenev(certificate);

            bool verified;
            try
            {
                kyszcq verifier = provider.pnttha(algorithm);

                verified = eldtcg(state.vxnwsm, credentials, verifier, kytdko.bpqyoa("", 60281), hashes);
            }
            catch (kysyzu)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new kysyzu((short)kytdkl.bpqynq(117), e);
            }

            if (!verified)
            {
                throw new kysyzu((short)kytdkl.bpqynq(117));
            }
        }

        private static bool eldtcg(kyszbq crypto, kysywk credentials, kyszcq verifier, string label, kysyzw hashes)
        {
            // Both paths feed the prefix and then the transcript, in that order. Without a
            // streaming kyszcp, the two are digested with the algorithm of the credential's
            // certificate, and mxenuc checks the result.
            kyszcp verifyer = verifier.mxenub(credentials);
            byte[] prefix = eldtch(label);
            byte[] transcript = eldtdq(hashes);
            if (verifyer != null)
            {
                Stream ss = verifyer.hyxusg();
                ss.Write(prefix, kytdkl.bpqynq(3), prefix.Length);
                ss.Write(transcript, kytdkl.bpqynq(3), transcript.Length);
                return verifyer.hyxush();
            }

            int sigAlgID = kysyyp.asenex(kysyyp.asenev(credentials.adtagi));
            kyszcb digest = crypto.ratyfy(sigAlgID);
            digest.qtkvno(prefix, kytdkl.bpqynq(3), prefix.Length);
            digest.qtkvno(transcript, kytdkl.bpqynq(3), transcript.Length);
            byte[] toSign = digest.qtkvnp();
            return verifier.mxenuc(credentials, toSign);
        }

        private static byte[] eldtch(string label)
        {
            int length = label.Length;
            // The layout is kytdkl.bpqynq(58) bytes each set to kytdkl.bpqynq(57), then the label,
            // then one closing byte. The label starts at index kytdkl.bpqynq(58), and the closing
            // byte is written at kytdkl.bpqynq(58) + label length.
            byte[] result = new byte[kytdkl.bpqynq(58) + length + kytdkl.bpqynq(2)];
            for (int c = kytdkl.bpqynq(3); c < kytdkl.bpqynq(58); c += kytdkl.bpqynq(2))
            {
                result[c] = (byte)kytdkl.bpqynq(57);
            }
            for (int d = kytdkl.bpqynq(3); d < length; d += kytdkl.bpqynq(2))
            {
                char e = label[d];
                // The byte cast keeps only the low 8 bits of each char, so characters above 255
                // lose their high bits.
                result[kytdkl.bpqynq(58) + d] = (byte)e;
            }
            result[kytdkl.bpqynq(58) + length] = (byte)kytdkl.bpqynq(3);
            return result;
        }

        internal static void eldtci(kysyze state, kysyzh handshake, byte[] extra, kysywj output)
        {
            kysyyo certificate = eldszx(state, handshake);

            kyszco input = handshake.nnaeuw();

            byte[] hash;

            // A prepared kyszco supplies the hash directly, and eldtbz handles extra and output
            // with its ymllek value. Otherwise eldtby digests the data, and handshake.nnaeuv turns
            // that digest into the hash.
            if (input != null)
            {
                hash = input.ymllel();

                eldtbz(state, extra, output, input.ymllek());
            }
            else
            {
                byte[] digest = eldtby(state, certificate, extra, output);

                hash = handshake.nnaeuv(digest);
            }

            // The certificate from eldszx and the chosen hash are wrapped together, and vaiwil
            // writes them to output.
            kysywk clientCreds = new kysywk(certificate, hash);
            clientCreds.vaiwil(output);
        }
    }
}
