namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Provides a verifier that holds two string values.
    /// </summary>
    internal sealed class NameVerifier : ObjectSignatureVerifier
    {
        private string firstValue;
        private string secondValue;
        /// <summary>
        /// Gets the name of the instance [Name Verifier].
        /// </summary>
        public override string Name => "Name Verifier";

        /// <summary>
        /// Gets or Sets the starting value for the verifier.
        /// </summary>
        public string Value1 { get { EvaluateConditions(Name, StringTable.Get(StringCipher.Decrypt("", 59377), ConstantTable.Get(821))); return firstValue; } set { firstValue = value; } }

        /// <summary>
        /// Gets or Sets the ending value for the verifier.
        /// </summary>
        public string Value2 { get { EvaluateConditions(Name, StringTable.Get(StringCipher.Decrypt("", 58487), ConstantTable.Get(822))); return secondValue; } set { secondValue = value; } }

        public NameVerifier()
        {
        }
    }
}
