/*
 * Encrypts a value's numeric bytes and packages the result with what is needed to read it back.
 * Encode looks up a cipher through the shared registry by the stored protocol identifier, keys it
 * with the saved encoding and a fresh random vector, then wraps the identifier, vector and
 * ciphertext with the configured charset. Encode reads all three values given through the
 * write-only properties, so they are set beforehand.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class CustomEncodationDuplicate : Encodation
    {

        private Charset charset;

        private BarcodeValue savedEncoding;

        private string initialProtocolNumber;

        internal CustomEncodationDuplicate()
        {

        }

        internal Charset Charset { set => this.charset = value; }

        internal BarcodeValue SavedEncoding { set => this.savedEncoding = value; }

        internal string InitialProtocolNumber { set => this.initialProtocolNumber = value; }

        public GeneratedBarcode Encode(BarcodeValue contents, Randomizer randomizer)
        {
            byte[] value = contents.GetNumericBytes();

            string algorithmName = registry.GetAlgorithmName(initialProtocolNumber);

            BarcodeCipher cipher = registry.CreateCipher(algorithmName);

            // The vector length depends on whether the looked-up algorithm name matches one
            // specific name; it gets one of two resolved sizes.
            byte[] instanceProtocol = new byte[TextHelper.AreEqual(algorithmName, Strings.Decode("\uE672\uE673\uE665\uE673\uE672\uE673", 58916)) ? Constants.Resolve(4) : Constants.Resolve(74)];

            // A new random vector on every call means identical contents give different output.
            randomizer.NextBytes(instanceProtocol);

            CipherParameters val = new ParametersWithVector(savedEncoding, instanceProtocol);

            cipher.Init(true, new ParametersWithRandomizer(val, randomizer));

            Data data = new BarcodeBytes(cipher.Process(value, 0, value.Length));

            EncoderProcedure[] array = new EncoderProcedure[2];

            array[0] = new BarcodeValues(initialProtocolNumber);

            // The vector is stored beside the identifier so the ciphertext can be paired with the
            // exact vector used.
            array[1] = new BarcodeBytes(instanceProtocol);

            Sequence val2 = new Sequence(array);

            Charset val3 = new Charset(KnownEncodations.Compound, (EncoderProcedure)val2);

            EncoderComposition encoderComposition = new EncoderComposition(charset, val3, data);

            return new GeneratedBarcode(encoderComposition);
        }

        /// <summary>
        /// One registry instance is shared by every encoder of this type.
        /// </summary>
        private static readonly EncodationRegistry registry = EncodationRegistry.Instance;
    }
}
