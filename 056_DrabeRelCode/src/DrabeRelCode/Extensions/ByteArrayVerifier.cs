using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Provides methods for verifying a value against the byte data supplied by a service.
    /// </summary>
    internal sealed class ByteArrayVerifier : ObjectSignatureVerifier
    {
        private string stringToFirstByteCheck;
        private byte[] byteArrayToVerify;

        /// <summary>
        /// Gets the name of the instance.
        /// </summary>
        public override string Name => StringTable.Get(StringCipher.Decrypt("", 62676), ConstantTable.Get(828));

        /// <summary>
        /// Gets or sets the property value that should be compared against.
        /// </summary>
        public string StringValue { get { EvaluateConditions(Name, StringTable.Get(StringCipher.Decrypt("", 61630), ConstantTable.Get(829))); return stringToFirstByteCheck; } set { stringToFirstByteCheck = value; } }

        /// <summary>
        /// Gets or sets the byte array for the verifier.
        /// </summary>
        public byte[] ByteArray { get { EvaluateConditions(Name, StringTable.Get(StringCipher.Decrypt("", 58401), ConstantTable.Get(830))); return byteArrayToVerify; } set { byteArrayToVerify = value; } }

        public ByteArrayVerifier()
        {
        }

        /// <summary>
        /// Evaluates if the string value matches the byte data supplied by the service.
        /// </summary>
        /// <param name="serviceProvider">Service provider used to look up the services needed for the evaluation.</param>
        /// <param name="type">Type of the property.</param>
        /// <param name="item">The object being evaluated.</param>
        /// <returns>Value of type <see cref="VerificationResult"/> for the property being evaluated.</returns>
        public override VerificationResult PropertyMeetsRequirements(IVerifierServiceProvider serviceProvider, Type type, object item)
        {
            if (serviceProvider == null)
            {
                throw new ArgumentNullException(nameof(serviceProvider));
            }
            IByteArrayProvider provider = (IByteArrayProvider)serviceProvider.GetService(typeof(IByteArrayProvider));
            if (provider == null)
            {
                throw new InvalidOperationException(StringTable.Get(StringCipher.Decrypt("", 59480), ConstantTable.Get(832)));
            }
            var comparer = new ByteArrayComparer(provider);
            if (!comparer.Matches(stringToFirstByteCheck))
            {
                return VerificationResult.Failed;
            }
            return base.PropertyMeetsRequirements(serviceProvider, type, item);
        }
    }
}
