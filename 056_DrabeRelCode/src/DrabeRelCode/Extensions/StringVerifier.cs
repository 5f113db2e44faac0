using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Provides methods for verifying that one of the required string values is among the names supplied by a service.
    /// </summary>
    internal sealed class StringVerifier : ObjectSignatureVerifier
    {
        private string firstValue;
        private string secondValue;
        /// <summary>
        /// Gets the name of Verifier [Name Verifier]
        /// </summary>
        public override string Name => "Name Verifier";

        /// <summary>
        /// Gets or Sets the starting value for the verifier.
        /// </summary>
        public string Value1 { get { EvaluateConditions(Name, StringTable.Get(StringCipher.Decrypt("", 63392), ConstantTable.Get(824))); return firstValue; } set { firstValue = value; } }

        /// <summary>
        /// Gets or Sets the ending value for the verifier.
        /// </summary>
        public string Value2 { get { EvaluateConditions(Name, StringTable.Get(StringCipher.Decrypt("", 58638), ConstantTable.Get(825))); return secondValue; } set { secondValue = value; } }

        public StringVerifier()
        {
        }

        /// <summary>
        /// Evaluates if any of the required values is among the names supplied by the service.
        /// The comparisons are performed using <see cref="StringComparison.OrdinalIgnoreCase"/>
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
            INameListService nameListService = (INameListService)serviceProvider.GetService(typeof(INameListService));
            if (nameListService == null)
            {
                throw new InvalidOperationException(StringTable.Get(StringCipher.Decrypt("", 60856), ConstantTable.Get(827)));
            }
            var names = nameListService.Names;
            var requiredValues = firstValue;
            if (string.IsNullOrEmpty(requiredValues) || names == null)
            {
                return base.PropertyMeetsRequirements(serviceProvider, type, item);
            }
            var requriedStringValues = requiredValues.Split(new[] { (char)ConstantTable.Get(181), (char)ConstantTable.Get(153) });
            int i;
            for (i = 0; i < requriedStringValues.Length; i++)
            {
                bool found = false;
                var startingvalue = requriedStringValues[i];
                if (startingvalue == null)
                {
                    continue;
                }
                startingvalue = startingvalue.Trim();
                foreach (var name in names)
                {
                    if (string.Equals(name, startingvalue, StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    break;
                }
            }
            if (i == requriedStringValues.Length)
            {
                return VerificationResult.Failed;
            }
            return base.PropertyMeetsRequirements(serviceProvider, type, item);
        }
    }
}
