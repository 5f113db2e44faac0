using System;
using System.Windows.Forms;

namespace Fusion.Inscribe.ArchiveBuilder.Models.General
{
    /// <summary>
    /// Groups a control with its label and current text for checking. Every member starts null, so
    /// CustomValidation stays null unless assigned.
    /// </summary>
    public class ValidatableField
    {
        /// <summary>
        /// The friendly display text for a control that is being used in validation
        /// </summary>
        public string DisplayName { get; set; } = null!;

        /// <summary>
        /// The text value of the control being used in validation
        /// </summary>
        public string Value { get; set; } = null!;

        /// <summary>
        /// The UI control that needs to be validated
        /// </summary>
        public Control Control { get; set; } = null!;

        /// <summary>
        /// Provide a custom validation if no custom validation is required then set this to null
        /// </summary>
        public Func<string, string> CustomValidation { get; set; } = null!;
    }
}
