/*
 * Validates form fields in one pass, setting or clearing each control's ErrorProvider message. A
 * blank value gives "<DisplayName> is required." and takes precedence over custom validation. If
 * any field fails, one combined message goes to the optional showMessage callback, the first
 * invalid control gets focus, and false is returned.
 */
using Fusion.Inscribe.ArchiveBuilder.Models.General;
using System.Runtime.Versioning;

namespace Fusion.Inscribe.ArchiveBuilder.Helpers
{
    [SupportedOSPlatform("windows")]
    public static class ValidationHelper
    {
        public static bool ValidateFields(List<ValidatableField> fields, ErrorProvider errorProvider, Control contextControl, string title, Action<string, string>? showMessage = null)
        {
            var invalidFields = new List<string>();
            Control? firstInvalidControl = null;

            foreach (var field in fields)
            {
                bool isEmpty = string.IsNullOrWhiteSpace(field.Value);
                // The custom check runs even on blank values, but its result is only used when the
                // value is not blank.
                string? customError = field.CustomValidation?.Invoke(field.Value);
                string? errorText = null;

                if (isEmpty)
                {
                    errorText = $"{field.DisplayName} is required.";
                }
                else if (!string.IsNullOrWhiteSpace(customError))
                {
                    errorText = customError;
                }

                // Setting "" clears any error left on a control from an earlier run.
                errorProvider.SetError(field.Control, errorText ?? "");
                if (errorText != null)
                {
                    invalidFields.Add(field.DisplayName);
                    firstInvalidControl ??= field.Control;
                }
            }

            if (invalidFields.Any())
            {
                var message = $"The following fields are required or invalid: {string.Join(", ", invalidFields)}.";
                showMessage?.Invoke(message, title);
                firstInvalidControl?.Focus();
                return false;
            }

            return true;
        }
    }
}
