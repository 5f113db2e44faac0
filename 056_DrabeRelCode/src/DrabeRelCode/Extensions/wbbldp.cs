/*
 * Reads wbblij objects from a TextReader and turns each into a key object, choosing the decoder
 * from the object's label. A label with the private suffix is decoded into a wbblje pair of public
 * and private keys, or into a single key when no type is left after the suffix is stripped. Two
 * exact labels give single public keys, and any other label raises IOException. Each ovmdvi call
 * consumes one object through the aixpun method of the base class.
 */
namespace DrabeRelCode.Extensions
{
    sealed class wbbldp: wbblil
    {
        public wbbldp(System.IO.TextReader reader): base(reader)
        {
        }

        public object ovmdvi()
        {
            // A null from aixpun is passed on as null, so a caller can loop until null without
            // catching anything.
            wbblij pemObject = aixpun();

            if (pemObject == null)
            {
                return null;
            }

            // The suffix is checked before the exact labels. Any label ending with it goes to the
            // private-key decoder, even if it also matches one of the labels below.
            if (pemObject.woucod.EndsWith(wbblpp.rdcboz(wbbqea.ivdtrb("", 59474), wbbqdx.ivdtqr(557))))
            {
                return ReadPrivateKey(pemObject);
            }

            string type = pemObject.woucod;

            if (type == wbblpp.rdcboz(wbbqea.ivdtrb("", 60111), wbbqdx.ivdtqr(665)))
            {
                return ReadPublicKey(pemObject);
            }

            if (type == wbblpp.rdcboz(wbbqea.ivdtrb("", 57912), wbbqdx.ivdtqr(666)))
            {
                return ReadRsaPublicKey(pemObject);
            }

            throw new System.IO.IOException(
                wbblpp.rdcboz(wbbqea.ivdtrb("", 58394), wbbqdx.ivdtqr(667)) +
                pemObject.woucod);
        }

        private wbbljd ReadRsaPublicKey(wbblij pemObject)
        {
            wbblow rsaKey =
                wbblow.owhevd(
                    wbbllp.edkmvg(
                        pemObject.woucof
                    ));
            // Only the two values read from the parsed structure, gbosmg and gbosmh, go into the
            // wbblkk, together with a flag taken from a helper value.
            return
                new wbblkk(wbbqdx.
                ivdtqr(3) != 0, rsaKey.gbosmg, rsaKey.gbosmh);
        }

        private wbbljd ReadPublicKey(wbblij pemObject)
        {
            return wbblja.qigbjo(pemObject.woucof);
        }

        private object ReadPrivateKey(wbblij pemObject)
        {
            byte[] content = pemObject.woucof;

            // The type is the label with the prefix offset and the suffix length removed, then
            // trimmed. The branches below compare this trimmed text.
            string type = pemObject.woucod.Substring(wbbqdx.ivdtqr(3), pemObject.woucod.Length -
                wbblpp.rdcboz(wbbqea.ivdtrb("", 59314), wbbqdx.ivdtqr(668)).Length).Trim();

            System.Collections.IDictionary headers = new System.Collections.Generic.Dictionary<object, object>();
            // Headers are copied into a dictionary, so a repeated header name keeps only its last
            // value.
            foreach (wbblii header in pemObject.woucoe)
            {
                headers[header.sjcfno] = header.sjcfnp;
            }

            // The non-generic IDictionary indexer returns null for a missing key. An object
            // without this header therefore passes the check, and only a matching value is
            // refused.
            if ((string)headers[wbblpp.rdcboz(wbbqea.ivdtrb("", 62107), wbbqdx.ivdtqr(669))] ==
                wbblpp.rdcboz(wbbqea.ivdtrb("", 61907), wbbqdx.ivdtqr(670)))
            {
                throw new System.NotSupportedException(
                    wbblpp.rdcboz(wbbqea.ivdtrb("", 57750), wbbqdx.ivdtqr(671)));
            }

            try
            {
                wbbllu sequence = (wbbllu)wbbllp.edkmvg(content);
                wbbljd publicKey;
                wbbljd privateKey;

                if (type == wbblpp.rdcboz(wbbqea.ivdtrb("", 61359), wbbqdx.ivdtqr(672)))
                {
                    // The sequence must have exactly the number of elements expected before its
                    // fields are read into wbblpf. The exception thrown here is caught below and
                    // wrapped again.
                    if (sequence.snykkv != wbbqdx.ivdtqr(76))
                    {
                        throw new System.InvalidOperationException(
                            wbblpp.rdcboz(wbbqea.ivdtrb("", 63338), wbbqdx.ivdtqr(674)));
                    }

                    wbblpf rsaKey = new wbblpf(sequence);
                    privateKey = new wbblkl(rsaKey.drweon, rsaKey.drweoo, rsaKey.drweop, rsaKey.drweoq,
                        rsaKey.drweor, rsaKey.drweos, rsaKey.drweot, rsaKey.drweou);
                    // The public key reuses the first two of the eight private components, so both
                    // keys in the pair share those values.
                    publicKey = new wbblkk(wbbqdx.ivdtqr(3) != 0, rsaKey.drweon, rsaKey.drweoo);
                }
                else if (type == wbblpp.rdcboz(wbbqea.ivdtrb("", 58983), wbbqdx.ivdtqr(673)))
                {
                    wbblpa ecKey = new wbblpa(sequence);
                    wbblos algorithm = new wbblos(wbblor.arbxva, (wbbllk)ecKey.qhahwy());
                    privateKey = wbbliz.bhepek(new wbblpe(algorithm, ecKey.ydoyvl()));

                    // When qhahwx returns bits, the public key is built from them with the same
                    // algorithm. Otherwise it is derived from the private key by wbblkw.lcawhu.
                    wbblmq publicKeyBits = ecKey.qhahwx();
                    if (publicKeyBits != null)
                    {
                        publicKey = wbblja.qigbjp(new wbblou(algorithm, publicKeyBits.vhsscr()));
                    }
                    else
                    {
                        publicKey = wbblkw.lcawhu((wbblkq)privateKey);
                    }
                }
                else if (type != null && type.Length == 0)
                {
                    // With no type left after stripping, the sequence is read as a wbblpe
                    // structure. This path returns one key, not a wbblje pair.
                    return wbbliz.bhepek(wbblpe.twbfpq(sequence));
                }
                else
                {
                    throw new System.ArgumentException(
                        wbblpp.rdcboz(wbbqea.ivdtrb("", 58164), wbbqdx.ivdtqr(675)) + type,
                        wbblpp.rdcboz(wbbqea.ivdtrb("", 57930), wbbqdx.ivdtqr(676)));
                }

                return new wbblje(publicKey, privateKey);
            }
            catch (System.IO.IOException)
            {
                // IOException is rethrown unchanged. Every other failure, including the exceptions
                // thrown above, becomes an InvalidOperationException that contains the type and
                // the full text of the original exception.
                throw;
            }
            catch (System.Exception ex)
            {
                throw new System.InvalidOperationException(
                    wbblpp.rdcboz(wbbqea.ivdtrb("", 61024), wbbqdx.ivdtqr(677)) +
                    type +
                    wbblpp.rdcboz(wbbqea.ivdtrb("", 58656), wbbqdx.ivdtqr(678)) +
                    ex.ToString());
            }
        }
    }
}
