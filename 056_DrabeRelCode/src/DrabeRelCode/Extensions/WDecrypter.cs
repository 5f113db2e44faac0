namespace DrabeRelCode.Extensions
{
    internal sealed class WDecrypter
    {
        public WDecrypter()
        {
        }

        /// <summary>
        /// Returns the verifier's verdict on signature against the hash of all of data; a null data
        /// throws at data.Length.
        /// </summary>
        public bool WDecip(string keyText, byte[] data, byte[] signature)
        {
            KeyDecoder keyDecoder = new KeyDecoder();
            byte[] keyBytes = keyDecoder.Decode(keyText);
            KeyEnvelope envelope = KeyEnvelopeParser.Parse(keyBytes);
            KeyParameters keyParameters = new KeyParameters(envelope.Cipher.Transform(keyBytes), envelope.Parameters);

            SignatureVerifier verifier = new SignatureVerifier();
            verifier.Init(false, keyParameters);
            Digest digest = new Digest();
            digest.Update(data, 0, data.Length);
            // Finish writes the hash from offset 0, so this length has to cover the digest's
            // output.
            byte[] hash = new byte[ConstantTable.Get(40)];
            digest.Finish(hash, 0);
            return verifier.Verify(hash, new LargeNumber(keyDecoder.Decode(envelope.PublicKeyText)), new LargeNumber(signature));
        }
    }
}
