/*
 * Result of validating one value: a flag plus error and warning messages.
 */
using System.Collections.Generic;

namespace DrabeRelCode
{
    public class ValidationResult
    {
        public bool IsValid { get; set; }
        public List<string> Errors { get; set; } = new List<string>();
        public List<string> Warnings { get; set; } = new List<string>();

        public static ValidationResult Valid() => new ValidationResult { IsValid = true };
        public static ValidationResult Invalid(string error) => new ValidationResult { IsValid = false, Errors = new List<string> { error } };
        /// <summary>
        /// A warning keeps IsValid true while still carrying its message.
        /// </summary>
        public static ValidationResult Warning(string error) => new ValidationResult { IsValid = true, Warnings = new List<string> { error } };
    }
}
