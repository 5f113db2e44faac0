/*
 * Serializes and parses pairs of encoded key strings, creates new pairs, and produces and checks
 * signatures over byte data. The shycib in parameters drives all of it. rcyjno writes its ugvkmn
 * tag and rcyjnp replaces it from the tag it reads. The other methods take ugvkmq, ugvkmo, ugvkmp
 * and ugvkmr from it. Signatures are split: rcyjnr returns only the second component, and rcyjns
 * rebuilds the first from ugvkmr, so both sides need the same parameters.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal sealed class shycno
    {
        private shycre random;
        private shycib parameters;
        public shycib wqpiaj { get { return parameters; } }
        public shycno(shycib settings)
        {
            random = new shycre();
            parameters = settings;
        }
        /// <summary>
        /// The layout is an Int16 tag, then an Int32 length and the encoded jrwube bytes, then the
        /// same for jrwubf only when it is non-empty; rcyjnp reads this layout back.
        /// </summary>
        public byte[] rcyjno(shycnn keys)
        {
            shycnr encoder = new shycnr();
            byte[] measure;
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
            checked
            {
                try
                {
                    binaryWriter.Write((short)parameters.ugvkmn);
                    measure = encoder.wrjikw(keys.jrwube);
                    binaryWriter.Write(measure.Length);
                    binaryWriter.Write(measure);
                    if (!string.IsNullOrEmpty(keys.jrwubf))
                    {
                        measure = encoder.wrjikw(keys.jrwubf);
                        binaryWriter.Write(measure.Length);
                        binaryWriter.Write(measure);
                    }
                }
                finally
                {
                    if (!(binaryWriter is null))
                    {
                        ((IDisposable)binaryWriter).Dispose();
                    }
                }
                // MemoryStream.ToArray still works after disposing the writer closes the stream,
                // so the bytes are taken after the finally block.
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// As a side effect this swaps parameters for the set matching the stored tag, so later
        /// signing and checking on this instance use that set.
        /// </summary>
        public shycnn rcyjnp(byte[] data)
        {
            shycii keyType;
            MemoryStream memoryStream = new MemoryStream(data);
            BinaryReader binaryReader = new BinaryReader(memoryStream);
            shycnn result = default;
            checked
            {
                try
                {
                    keyType = (shycii)binaryReader.ReadInt16();
                    shycnr encoder = new shycnr();
                    int num = binaryReader.ReadInt32();
                    byte[] array = new byte[num];
                    binaryReader.Read(array, 0, num);
                    result.jrwube = encoder.wrjikx(array);
                    parameters = shycic.tfcxqp(keyType);
                    // A second length-prefixed field is read only when bytes remain, matching
                    // rcyjno leaving out an empty jrwubf.
                    if (memoryStream.Position < data.Length)
                    {
                        int num2 = binaryReader.ReadInt32();
                        byte[] array2 = new byte[num2];
                        binaryReader.Read(array2, 0, num2);
                        result.jrwubf = encoder.wrjikx(array2);
                    }
                }
                finally
                {
                    if (!(binaryReader is null))
                    {
                        ((IDisposable)binaryReader).Dispose();
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// jrwubf gets the part from fgjgrh, the form rcyjnr takes, and jrwube gets the part from
        /// fgjgrg, the form rcyjns takes.
        /// </summary>
        public shycnn rcyjnq()
        {
            shycsy generator = new shycsy();
            shycsq generationParameters = new shycsq(parameters.ugvkmq, random);
            generator.usgvwe(generationParameters);
            shycrg keyPair = generator.usgvwf();
            shycnn result = default;
            shycnr encoder = new shycnr();
            result.jrwubf = encoder.wrjikx(((shycss)keyPair.fgjgrh).ucvrvc.vkhkzr());
            result.jrwube = encoder.wrjikx(((shycst)keyPair.fgjgrg).qcogen.tcvrsq());
            return result;
        }

        /// <summary>
        /// Signs a digest of data with the key encoded in privateKey and returns only the second
        /// signature component.
        /// </summary>
        public byte[] rcyjnr(string privateKey, byte[] data)
        {
            if (privateKey == null)
            {
                throw new ArgumentNullException("message");
            }
            if (privateKey.Length == 0)
            {
                throw new ArgumentException("message");
            }
            shycnr encoder = new shycnr();
            shycss keyParameters = new shycss(new shycpc(encoder.wrjikw(privateKey)), parameters.ugvkmq);
            // The random source replays the bytes of ugvkmo, so for the same parameters the first
            // component comes out the same on every call.
            shycre fixedRandom = shycnp.twemuk(new byte[1][] { parameters.ugvkmo });
            shycso signingParameters = new shycso(keyParameters, fixedRandom);
            shycsf signer = new shycsf();
            signer.uvoqxo(true, signingParameters);
            shycth digest = new shycth();
            digest.uspeen(data, 0, data.Length);
            byte[] hash = new byte[shyhmb.dpdmfl(41)];
            digest.yiwnll(hash, 0);
            shycpc[] signature = signer.uvoqxp(hash);
            // That first component is never returned and rcyjns rebuilds it from ugvkmr, so a
            // signature whose first component differs could not pass and is rejected here.
            if (encoder.wrjikx(signature[0].vkhkzr()) != parameters.ugvkmr)
            {
                throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 61019), shyhmb.dpdmfl(1373)));
            }
            return signature[1].vkhkzr();
        }

        /// <summary>
        /// Returns whether signature, paired with the first component rebuilt from ugvkmr, verifies
        /// against the digest of data under publicKey.
        /// </summary>
        public bool rcyjns(string publicKey, byte[] data, byte[] signature)
        {
            if (publicKey == null)
            {
                throw new ArgumentNullException("message");
            }
            if (publicKey.Length == 0)
            {
                throw new ArgumentException("message");
            }
            if (data == null)
            {
                throw new ArgumentNullException("signature");
            }
            if (signature == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61819), shyhmb.dpdmfl(1376)));
            }
            shycnr encoder = new shycnr();
            // The encoded key is turned back into key material through ugvkmp before the checking
            // parameters are built.
            shycst keyParameters = new shycst(parameters.ugvkmp.tdpjvp(encoder.wrjikw(publicKey)), parameters.ugvkmq);
            shycsf signer = new shycsf();
            signer.uvoqxo(false, keyParameters);
            shycth digest = new shycth();
            digest.uspeen(data, 0, data.Length);
            byte[] array = new byte[shyhmb.dpdmfl(41)];
            digest.yiwnll(array, 0);
            return signer.uvoqxq(array, new shycpc(encoder.wrjikw(parameters.ugvkmr)), new shycpc(signature));
        }
    }
}
