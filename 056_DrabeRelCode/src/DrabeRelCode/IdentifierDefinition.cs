using System;

namespace DrabeRelCode
{
    /// <summary>
    /// Definition of an Application Identifier with validation rules
    /// </summary>
    public class IdentifierDefinition
    {
        /// <summary>
        /// All fields are readonly and set only in the constructor, so a definition cannot change
        /// after it is built and can be shared.
        /// </summary>
        private readonly string _identifier;
        /// <summary>
        /// Sign carries meaning: a positive value is an exact length, a negative one a maximum,
        /// e.g. -20 gives IsVariableLength true and MaxLength 20.
        /// </summary>
        private readonly int _length;
        private readonly string _description;
        private readonly string _format;
        private readonly Func<string, ValidationResult> _validator;

        /// <summary>
        /// The AI code (e.g., "01", "17", "10")
        /// </summary>
        public string Identifier => _identifier;

        /// <summary>
        /// Expected data length. Negative values indicate variable-length fields (e.g., -20 means up to 20 chars)
        /// </summary>
        public int Length => _length;

        /// <summary>
        /// Human-readable description of what this AI represents
        /// </summary>
        public string Description => _description;

        /// <summary>
        /// Format specification showing structure and constraints
        /// </summary>
        public string Format => _format;

        /// <summary>
        /// Custom validation function for this identifier
        /// </summary>
        public Func<string, ValidationResult> Validator => _validator;

        /// <summary>
        /// True if this is a variable-length field (negative length)
        /// </summary>
        public bool IsVariableLength => _length < 0;

        /// <summary>
        /// Maximum length for variable-length fields
        /// </summary>
        public int MaxLength => Math.Abs(_length);

        /// <summary>
        /// Creates a new identifier definition
        /// </summary>
        /// <param name="identifier">The AI code</param>
        /// <param name="length">Expected length (negative for variable length)</param>
        /// <param name="description">Human-readable description</param>
        /// <param name="format">Format specification</param>
        /// <param name="validator">Custom validation function (optional)</param>
        public IdentifierDefinition(string identifier, int length, string description, string format, Func<string, ValidationResult> validator = null)
        {
            _identifier = identifier;
            _length = length;
            _description = description;
            _format = format;
            // A null validator becomes one that always returns Valid(), so Validator is never null
            // and callers can invoke it without a check.
            _validator = validator ?? (_ => ValidationResult.Valid());
        }
    }
}
