/*
 * Parses GS1-128 barcode text into application identifiers (AIs) and their values, checks each
 * value, and reports errors and warnings in a ParseResult. Input flows through ParseCore. Control
 * separators become '_'. Bracketed input is rebuilt by FormatGS1Input into a flat string of
 * identifiers and values. ParseFormattedData then walks that string, matching identifiers against
 * the AIDefinitions table or the dynamic range and cutting each value by fixed or variable length.
 * ValidateAIValue and the per-identifier validators check each element, after which ValidateAIs
 * turns element failures into result errors and adds order, duplicate and pairing warnings. Parse,
 * Format, ExtractElements and ParseWithEncoding also log through AuditTrail.LogAudit, while
 * IsValid calls ParseCore directly and does not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Iron.BarCode.Extensions;
using System.Text;
using System.Text.RegularExpressions;

using static Iron.BarCode.Extensions.StringTable;
namespace DrabeRelCode
{
    /// <summary>
    /// Holds no state of its own apart from the read-only AIDefinitions table; each call builds its
    /// own ParseResult objects.
    /// </summary>
    public static class Code128GS1Parser
    {
        /// <summary>
        /// Core parsing function that analyzes GS1-128 data
        /// </summary>
        public static ParseResult Parse(string input)

        {
            // The audit call runs after parsing so the logged result carries its final elements,
            // errors and warnings; the raw input, not the cleaned one, is passed along.
            ParseResult result = ParseCore(input);
            AuditTrail.LogAudit(result, fixedstr(37113), input);
            return result;
        }
        
        private static ParseResult ParseCore(string input)
        {
            // This empty result is what callers get on empty input; Success is not set here, so
            // its value on that path comes from ParseResult's own default.
            var result = new ParseResult();

            // For GS1-128, validate empty input
            if (string.IsNullOrEmpty(input))
            {
                // Null and "" are both rejected before any string method runs, so CleanInput and
                // CheckForAI are never called on null.
                result.Errors.Add(fixedstr(37108));
                return result;
            }

            // Anything thrown by the steps below, including regex or substring failures, is turned
            // into a single error message instead of reaching the caller.
            try
            {
                // Clean the input
                var processedInput = CleanInput(input);

                // Check for AI presence
                bool containsAI = CheckForAI(input);

                // The bracket test looks at the raw input, not the cleaned one. CleanInput's
                // output is used only when there are no bracketed identifiers; otherwise
                // FormatGS1Input also works from the raw input, and its flat string replaces
                // processedInput.
                if (containsAI)
                {
                    // Format GS1-128 data according to AI structure
                    var formattedResult = FormatGS1Input(input);
                    if (!formattedResult.Success)
                    {
                        // Only errors are copied from the formatting step; its warnings, such as
                        // unknown-identifier notes, stay on formattedResult and do not reach the
                        // caller.
                        result.Errors.AddRange(formattedResult.Errors);
                        return result;
                    }
                    // The rebuilt string has identifiers and values run together, with '_' after
                    // some variable-length values, which is the form ParseFormattedData expects.
                    processedInput = formattedResult.FormattedString;
                }

                // Parse the formatted data
                result = ParseFormattedData(processedInput);

                // Validate AIs
                ValidateAIs(result);

                // Determine overall success
                result.Success = result.Errors.Count == 0;
                // Success is computed only after ValidateAIs, because element-level problems
                // become result errors there; ParseFormattedData itself never sets Success.
                return result;
            }
            catch (Exception ex)
            {
                // If ValidateAIs threw, result is already the object returned by
                // ParseFormattedData, so partially parsed elements can accompany this error.
                result.Errors.Add($"Parsing error: {ex.Message}");
                return result;
            }
        }
        
        // Constants
        internal const char FNC1 = '\u00F1';  // Implicit representation
        /// <summary>
        /// Along with FNC1 above, GS and US are the characters CleanInput maps to '_', the single
        /// separator that ParseFormattedData and ExtractAIElement look for.
        /// </summary>
        internal const char GS = '\u001D';    // Group Separator
        internal const char RS = '\u001E';    // Record Separator
        internal const char US = '\u001F';    // Unit Separator
        private const string _componentName = "Code128GS1";

        /// <summary>
        /// Formats raw GS1-128 input string
        /// </summary>
        public static string Format(string value)
        {
            // Goes through Parse, so the call is audited. On failure FormattedString holds
            // whatever ParseFormattedData built before stopping, or ParseResult's default if
            // parsing never reached that step.
            return Parse(value).FormattedString;
        }


        /// <summary>
        /// Quick validation check
        /// </summary>
        public static bool IsValid(string input)
        {
            // Calls ParseCore rather than Parse, so no audit entry is written for validity checks.
            return ParseCore(input).Success;
        }

        /// <summary>
        /// Extracts key-value pairs from the GS1-128 data
        /// </summary>
        public static List<ParsedElement> ExtractElements(string input)
        {
            // Elements are returned even when the parse failed, so callers can receive a partial
            // list of what was read before the first position that could not be identified.
            return Parse(input).Elements;
        }

        /// <summary>
        /// Enhanced parsing with binary encoding information
        /// </summary>
        public static ParseResult ParseWithEncoding(string input, bool includeEncoding = true)
        {
            // Encoding details are added only to a successful parse. They are computed from the
            // raw input with isGS1 set to true, not from the formatted string.
            var result = Parse(input);

            if (includeEncoding && result.Success)
            {
                try
                {
                    // Get encoding info
                    result.EncodingInfo = GetEncodingInfo(input, true);
                }
                catch (Exception ex)
                {
                    // An exception while building encoding info becomes a warning, leaving Success
                    // and the parsed elements as Parse returned them.
                    result.Warnings.Add($"Encoding information unavailable: {ex.Message}");
                    // Don't fail the whole parse if encoding info has issues
                }
            }

            return result;
        }

        /// <summary>
        /// Gets binary encoding information for a given input
        /// </summary>
        /// <param name="input">The barcode data</param>
        /// <param name="isGS1">Whether this is GS1 format</param>
        /// <returns>Encoding information including binary representation</returns>
        public static Code128EncodingInfo GetEncodingInfo(string input, bool isGS1 = false)
        {
            // Passes straight through to Code128BinaryEncoder; isGS1 defaults to false here,
            // whereas ParseWithEncoding passes true.
            return Code128BinaryEncoder.GetEncodingInfo(input, isGS1);
        }

        /// <summary>
        /// Cleans input string by replacing control characters with separators and trimming whitespace
        /// </summary>
        internal static string CleanInput(string input)
        {
            // Example: "ABC" + GS + "12 " becomes "ABC_12". Trim runs last, so only leading and
            // trailing whitespace is removed.
            return input.Replace(FNC1, '_')
                       .Replace(GS, '_')
                       .Replace(US, '_')
                       .Trim();
        }

        /// <summary>
        /// Validates whether input contains bracketed AIs
        /// </summary>
        internal static bool CheckForAI(string input)
        {
            // Only requires at least one '(' and at least one ')' anywhere, in any order; "a)b("
            // counts as bracketed and is then handed to the regex in FormatGS1Input.
            if (input.Contains('('))
            {
                return input.Contains(')');
            }
            return false;  // No bracketed AIs
        }

        /// <summary>
        /// Formats input with AIs into structured form
        /// </summary>
        internal static ParseResult FormatGS1Input(string input)
        {
            // Success is set to true only after at least one match; the no-match path returns
            // carrying just an error.
            var formattedResult = new ParseResult();
            var formattedData = new StringBuilder();

            // Match AI patterns with their values
            var regex = new Regex(fixedstr(36995), RegexOptions.Compiled);
            var matches = regex.Matches(input);

            if (matches.Count == 0)
            {
                // Input with brackets but no match yields this error, and ParseCore returns before
                // ParseFormattedData runs.
                formattedResult.Errors.Add(fixedstr(37012));
                return formattedResult;
            }

            foreach (Match match in matches)
            {
                string ai = match.Groups[1].Value;
                string value = match.Groups[2].Value;

                // Validate AI format
                if (!IsKnownAI(ai))
                {
                    // An unknown identifier is only warned about and is still copied into the
                    // output, so ParseFormattedData decides later whether it can be identified at
                    // all.
                    formattedResult.Warnings.Add(fixedstr(37203) + ai);
                }

                // Append AI and value
                formattedData.Append(ai).Append(value);

                // Add separator after variable length fields
                if (match.Index + match.Length < input.Length && IsVariableLengthAI(ai))
                {
                    // A '_' is added only when more input follows the match and the table marks
                    // the identifier as variable length. Dynamic identifiers are not in the table,
                    // so they never get one, and a value that ends the input never gets a trailing
                    // separator.
                    formattedData.Append('_');
                }
            }

            // Text between or after matches that the pattern does not cover is dropped, since only
            // the captured groups are appended.
            formattedResult.FormattedString = formattedData.ToString();
            formattedResult.Success = true;  // GS1 format/parse succeeded
            return formattedResult;
        }

        /// <summary>
        /// Parses formatted data string into AIs
        /// </summary>
        private static ParseResult ParseFormattedData(string formattedData)
        {
            // processedData accumulates the display form of each element and becomes
            // FormattedString on both the normal path and the early-exit path.
            var result = new ParseResult();
            var processedData = new StringBuilder();
            int position = 0;

            // Each pass consumes either one separator or one identifier with its value.
            // Identifiers are at least two characters long, so position grows on every pass and
            // the loop ends.
            while (position < formattedData.Length)
            {
                // Skip separator
                if (formattedData[position] == '_')
                {
                    // Separators between elements, as well as stray leading or repeated '_', are
                    // skipped here.
                    position++;
                    continue;
                }

                // Try to identify AI
                var aiDef = IdentifyAI(formattedData, position);
                if (aiDef == null)
                {
                    // The first position that no identifier matches stops parsing. Elements read
                    // so far are kept, and the error carries the index in the formatted string,
                    // not in the original input.
                    result.Errors.Add(fixedstr(37164) + position);
                    result.FormattedString = processedData.ToString();
                    return result;
                }

                // Parse AI and value
                var element = ExtractAIElement(formattedData, position, aiDef);
                if (element == null)
                {
                    // A missing element ends the loop, keeping the elements and the display text
                    // built so far.
                    result.Errors.Add(fixedstr(37135) + aiDef.Identifier);
                    break;
                }

                // Validate value length
                var validation = ValidateAIValue(element, aiDef);
                // Element errors are kept only on the element here; ValidateAIs later copies them
                // into result.Errors, which is what makes the parse fail.
                element.IsValid = validation.IsValid;
                element.Errors.AddRange(validation.Errors);
                element.Warnings.AddRange(validation.Warnings);

                result.Elements.Add(element);
                // Each element is written as its identifier wrapped in the two fixed strings,
                // followed by its data, with nothing added between elements.
                processedData.Append(fixedstr(37358)).Append(element.Identifier).Append(fixedstr(37356)).Append(element.Data);

                // Advances by what was actually taken, not by the defined length: a 2-character
                // identifier with a 14-character value at position 0 moves to 16, and an empty
                // value moves only past the identifier.
                position += aiDef.Identifier.Length + element.Data.Length;

                // Skip separator after variable-length AIs
                if (position < formattedData.Length && formattedData[position] == '_' && aiDef.IsVariableLength)
                {
                    // Only one '_' is consumed here; any further ones are skipped by the check at
                    // the top of the loop.
                    position++;
                }
            }

            result.FormattedString = processedData.ToString();
            return result;
        }

        /// <summary>
        /// Identifies AI at current position
        /// </summary>
        private static IdentifierDefinition IdentifyAI(string data, int position)
        {
            // Look at 4, 3, 2 digits for AI matches
            for (int length = 4; length >= 2; length--)
            {
                // Longer identifiers are tried first, so a 4-character entry wins over a 2- or
                // 3-character one sharing its prefix. Near the end of the data, lengths that would
                // run past it are skipped.
                if (position + length <= data.Length)
                {
                    string ai = data.Substring(position, length);
                    if (AIDefinitions.TryGetValue(ai, out var def))
                    {
                        return def;
                    }
                    // Check for dynamic AIs
                    if (IsDynamicAI(ai))
                    {
                        // For each length the table is checked before the dynamic range.
                        // IsDynamicAI needs exactly 4 characters, so a dynamic identifier can only
                        // be found on the first pass.
                        return CreateDynamicAI(ai);
                    }
                }
            }
            // Null means no identifier of 2 to 4 characters starts at this position.
            return null;
        }

        /// <summary>
        /// Validates if AI is dynamic format
        /// </summary>
        private static bool IsDynamicAI(string ai)
        {
            // Dynamic AI pattern check (3000-3010)
            if (ai.Length == 4 && ai.StartsWith(fixedstr(37346)) &&
                int.TryParse(ai, out int num))
            {
                // Besides the fixed prefix test above, the number must lie in 3000 to 3010
                // inclusive: 3010 passes and 3011 does not.
                return num >= 3000 && num <= 3010;
            }
            return false;
        }

        /// <summary>
        /// Creates definition for dynamic AI format
        /// </summary>
        private static IdentifierDefinition CreateDynamicAI(string ai)
        {
            // Determine the measurement unit from the AI
            string measurementType = GetMeasurementType(ai);
            // The dynamic definition is built fresh on each lookup and is never added to
            // AIDefinitions, so IsVariableLengthAI still reports false for it; its values go
            // through ValidateNumeric.
            return new IdentifierDefinition(
                ai,
                6,  // Fixed length code
                fixedstr(37344) + measurementType + fixedstr(37365),
                fixedstr(37323),
                ValidateNumeric
            );
        }

        /// <summary>
        /// Gets measurement unit for dynamic AIs
        /// </summary>
        private static string GetMeasurementType(string ai)
        {
            var gap = new[]
            {
                fixedstr(37326),
                "km",
                "km²",
                "km³",
                "t",
                fixedstr(37337),
                "norm",
                "ln",
                "m",
                "m³",
                fixedstr(37289),
                fixedstr(37292),
                fixedstr(37283),
                fixedstr(37286),
                fixedstr(37284)
            };

            // The last two characters pick the unit: "3003" gives 3 % 15 = 3, which is "km³". The
            // modulo keeps any two-digit number inside the 15 entries.
            int index = int.Parse(ai.Substring(2)) % gap.Length;
            return gap[index];
        }

        /// <summary>
        /// Extracts AI and value from data at current position
        /// </summary>
        private static ParsedElement ExtractAIElement(string data, int position, IdentifierDefinition aiDef)
        {
            // valueStart points just past the identifier; the value is cut from there by one of
            // the two rules below.
            int valueStart = position + aiDef.Identifier.Length;
            int valueEnd;

            if (aiDef.IsVariableLength)
            {
                // For variable length fields, find next separator or end of string
                int nextFNC1 = data.IndexOf('_', valueStart);
                // Example: for data "AB12345_X" with a 2-character variable identifier at 0,
                // valueStart is 2 and the next '_' is at 7, so the value is "12345".
                valueEnd = (nextFNC1 == -1) ? data.Length : nextFNC1;

                // Cap at maximum allowed length
                if (valueEnd - valueStart > aiDef.MaxLength)
                {
                    // With a MaxLength of 3 in the same example, valueEnd becomes 5 and the value
                    // is "123". The caller then resumes at 5, so the remaining characters are read
                    // as the start of the next identifier.
                    valueEnd = valueStart + aiDef.MaxLength;
                }
            }
            else
            {
                // For fixed length fields, use defined length
                valueEnd = Math.Min(valueStart + aiDef.Length, data.Length);
            }

            // Ensure we don't try to take data that doesn't exist
            if (valueStart >= data.Length)
            {
                // There's no value after the AI, so create a zero-length value
                valueEnd = valueStart;
            }
            else if (valueEnd > data.Length)
            {
                // Prevent string index out of range exception
                valueEnd = data.Length;
            }

            // When the identifier ends the data, valueStart equals data.Length, so this yields an
            // empty string instead of throwing.
            string value = data.Substring(valueStart, valueEnd - valueStart);

            // Description is copied from the definition so callers need not look the identifier up
            // again.
            return new ParsedElement
            {
                Identifier = aiDef.Identifier,
                Data = value,
                Description = aiDef.Description
            };
        }

        /// <summary>
        /// Validates AI value against its definition
        /// </summary>
        private static ValidationResult ValidateAIValue(ParsedElement element, IdentifierDefinition aiDef)
        {
            // IsValid starts true and each failing check below clears it. Errors accumulate, so
            // one value can carry several messages.
            var result = new ValidationResult { IsValid = true };

            // Length validation
            if (aiDef.IsVariableLength)
            {
                if (element.Data.Length > aiDef.MaxLength)
                {
                    result.IsValid = false;
                    result.Errors.Add($"Value too long ({element.Data.Length} > {aiDef.MaxLength}) for AI {element.Identifier}");
                }

                // Empty value is invalid (no characters at all)
                if (element.Data.Length == 0)
                {
                    // An identifier followed directly by a separator or by the end of the data
                    // gives an empty value and lands here.
                    result.IsValid = false;
                    result.Errors.Add($"Empty value not allowed for AI {element.Identifier}");
                }
            }
            else if (element.Data.Length != aiDef.Length)
            {
                result.IsValid = false;
                // Fixed-length values must match the defined length exactly; a short value cut off
                // at the end of the data fails here.
                result.Errors.Add($"Value length mismatch ({element.Data.Length} != {aiDef.Length}) for AI {element.Identifier}");
            }

            // Run custom validation if exists
            if (result.IsValid && aiDef.Validator != null)
            {
                // The per-identifier validator runs only when the length checks passed, so on this
                // path a validator such as ValidateGtin never receives a value of the wrong
                // length.
                var aiResult = aiDef.Validator(element.Data);
                if (!aiResult.IsValid)
                {
                    result.IsValid = false;
                    result.Errors.AddRange(aiResult.Errors);
                }
                // Validator warnings are kept even when the validator also reports the value as
                // invalid.
                result.Warnings.AddRange(aiResult.Warnings);
            }

            // Empty value should be invalid for fixed-length fields (less than required length)
            if (!aiDef.IsVariableLength && element.Data.Length < aiDef.Length)
            {
                // A fixed value shorter than required has already failed the mismatch check above,
                // so it ends up with both messages; a longer one gets only the mismatch message.
                result.IsValid = false;
                result.Errors.Add($"Fixed length field must be {aiDef.Length} characters for AI {element.Identifier}, got {element.Data.Length}");
            }

            return result;
        }

        /// <summary>
        /// Validates GS1128-defined specifications
        /// </summary>
        private static void ValidateAIs(ParseResult result)
        {
            // Basic checks
            if (result.Elements.Count == 0)
            {
                // With no elements, the order, duplicate and relationship checks are all skipped.
                result.Errors.Add(fixedstr(37380));
                return;
            }

            // Validate element status
            foreach (var element in result.Elements)
            {
                if (!element.IsValid)
                {
                    // Each element error is copied with the identifier placed between two fixed
                    // strings, so messages from different elements stay apart. These copies are
                    // what make ParseCore set Success to false.
                    result.Errors.AddRange(element.Errors.Select(e => fixedstr(43984) + element.Identifier + fixedstr(43945) + e));
                }
            }

            // Ensure pattern starts with the correct code
            var aiSequence = result.Elements.Select(e => e.Identifier).ToList();
            // Warns when one particular identifier appears but is not first. First() cannot throw
            // here because the list is known to be non-empty.
            if (aiSequence.Contains(fixedstr(37600)) && aiSequence.First() != fixedstr(37600))
            {
                result.Warnings.Add(fixedstr(37607));
            }

            // Check for duplicate AIs
            CheckForDuplicateAIs(result);

            // Check for known AI relationships
            CheckAIRelationships(result);
        }

        /// <summary>
        /// Validates for duplicate AIs that shouldn't occur together
        /// </summary>
        private static void CheckForDuplicateAIs(ParseResult result)
        {
            var aiGroups = result.Elements.GroupBy(e => e.Identifier);
            foreach (var group in aiGroups.Where(g => g.Count() > 1))
            {
                // Repeats are only warned about, once per repeated identifier however many times
                // it occurs.
                result.Warnings.Add(fixedstr(37591) + group.Key);
            }
        }

        /// <summary>
        /// Validates known relationships between AIs
        /// </summary>
        private static void CheckAIRelationships(ParseResult result)
        {
            // Check for weight/dimension relationships
            var elements = result.Elements.Select(e => e.Identifier).ToList();
            // The presence of both identifiers anywhere in the list triggers a single warning;
            // their order and values are not examined.
            if (elements.Contains(fixedstr(37560)) && elements.Contains(fixedstr(37567)))
            {
                result.Warnings.Add(fixedstr(37554));
            }
        }

        /// <summary>
        /// Checks whether the AI is defined or dynamic
        /// </summary>
        private static bool IsKnownAI(string ai)
        {
            // True for table entries and for the dynamic range. FormatGS1Input uses it only to
            // decide whether to warn.
            if (!AIDefinitions.ContainsKey(ai))
            {
                return IsDynamicAI(ai);
            }
            return true;
        }

        /// <summary>
        /// Checks whether the AI is a known variable length AI
        /// </summary>
        private static bool IsVariableLengthAI(string ai)
        {
            // Dynamic and unknown identifiers report false, so FormatGS1Input adds no separator
            // after them.
            if (AIDefinitions.TryGetValue(ai, out var def))
            {
                return def.IsVariableLength;
            }
            return false;
        }

        /// <summary>
        /// Validates a non-empty numeric value
        /// </summary>
        private static ValidationResult ValidateNumeric(string value)
        {
            // Null and empty both fail before the digit test, since All on an empty string would
            // return true.
            if (string.IsNullOrEmpty(value))
            {
                return ValidationResult.Invalid(fixedstr(37729));
            }
            // char.IsDigit accepts any Unicode decimal digit, not only '0' to '9'.
            if (!value.All(char.IsDigit))
            {
                return ValidationResult.Invalid(fixedstr(37706));
            }
            return ValidationResult.Valid();
        }

        /// <summary>
        /// Validates an 18 digit value with check digit
        /// </summary>
        private static ValidationResult ValidateSscc(string value)
        {
            // The three identifier validators share one shape: exact length, then all digits, then
            // the check digit. A length or digit failure makes the value invalid, while a wrong
            // check digit is reported through ValidationResult.Warning instead.
            if (value.Length != 18)
            {
                return ValidationResult.Invalid(fixedstr(37716));
            }
            if (!value.All(char.IsDigit))
            {
                return ValidationResult.Invalid(fixedstr(37687));
            }
            if (!ValidateCheckDigit(value))
            {
                // The failing value is embedded in the message between two fixed strings.
                return ValidationResult.Warning(fixedstr(37649) + value + fixedstr(37838));
            }
            return ValidationResult.Valid();
        }

        /// <summary>
        /// Validates a 14 digit value with check digit
        /// </summary>
        private static ValidationResult ValidateGtin(string value)
        {
            // Same steps as ValidateSscc, with 14 characters required.
            if (value.Length != 14)
            {
                return ValidationResult.Invalid(fixedstr(37807));
            }
            if (!value.All(char.IsDigit))
            {
                return ValidationResult.Invalid(fixedstr(37774));
            }
            if (!ValidateCheckDigit(value))
            {
                return ValidationResult.Warning(fixedstr(44136) + value + fixedstr(44097));
            }
            return ValidationResult.Valid();
        }

        /// <summary>
        /// Validates a 13 digit value with check digit
        /// </summary>
        private static ValidationResult ValidateGln(string value)
        {
            // Same steps as ValidateSscc, with 13 characters required.
            if (value.Length != 13)
            {
                return ValidationResult.Invalid(fixedstr(44070));
            }
            if (!value.All(char.IsDigit))
            {
                return ValidationResult.Invalid(fixedstr(44032));
            }
            if (!ValidateCheckDigit(value))
            {
                return ValidationResult.Warning(fixedstr(44269) + value + fixedstr(44229));
            }
            return ValidationResult.Valid();
        }

        /// <summary>
        /// Validates a YYMMDD date
        /// </summary>
        private static ValidationResult ValidateDate(string value)
        {
            // The six characters are read as a two-digit year, month and day.
            if (value.Length != 6)
            {
                return ValidationResult.Invalid(fixedstr(44218));
            }
            if (!value.All(char.IsDigit))
            {
                return ValidationResult.Invalid(fixedstr(44189));
            }

            if (!int.TryParse(value.Substring(0, 2), out int year) ||
                !int.TryParse(value.Substring(2, 2), out int month) ||
                !int.TryParse(value.Substring(4, 2), out int day))
            {
                return ValidationResult.Invalid(fixedstr(44415));
            }

            if (month < 1 || month > 12)
            {
                return ValidationResult.Invalid(fixedstr(44355));
            }
            // Day is checked here only against 1 to 31; whether that day exists in that month is
            // left to the DateTime constructor below.
            if (day < 1 || day > 31)
            {
                return ValidationResult.Invalid(fixedstr(44381));
            }

            try
            {
                // Two-digit years pivot at 50: "491231" is 31 December 2049 and "500101" is 1
                // January 1950.
                int fullYear = year < 50 ? 2000 + year : 1900 + year;
                // An impossible day such as "250231" (31 February) throws here and is caught below
                // as invalid.
                var date = new DateTime(fullYear, month, day);
                var result = ValidationResult.Valid();
                // Dates more than ten years after the current local time get a warning but stay
                // valid, so the outcome depends on when the check runs.
                if (date > DateTime.Now.AddYears(10))
                {
                    result.Warnings.Add(fixedstr(44329));
                }
                return result;
            }
            catch
            {
                return ValidationResult.Invalid(fixedstr(44343));
            }
        }

        /// <summary>
        /// Validates a YYMMDD date followed by optional hours and minutes
        /// </summary>
        private static ValidationResult ValidateDateTime(string value)
        {
            // The first six characters must form a valid date; anything after them is read as
            // optional hours, then minutes.
            if (value.Length < 6)
            {
                return ValidationResult.Invalid(fixedstr(44288));
            }
            if (!value.All(char.IsDigit))
            {
                return ValidationResult.Invalid(fixedstr(44519));
            }

            // A failing date result is returned as it is, so its messages reach the caller
            // unchanged.
            var dateResult = ValidateDate(value.Substring(0, 6));
            if (!dateResult.IsValid)
            {
                return dateResult;
            }

            if (value.Length > 6)
            {
                string time = value.Substring(6);
                // Example: "2501011530" has time "1530", so hours 15 and minutes 30 both pass. A
                // single extra digit, as in "2501011", is read as neither hours nor minutes.
                if (time.Length >= 2)
                {
                    if (!int.TryParse(time.Substring(0, 2), out int hours) || hours > 23)
                    {
                        // Hours above 23 fail; negative values cannot occur because every
                        // character is a digit.
                        return ValidationResult.Invalid(fixedstr(44485));
                    }
                }
                if (time.Length >= 4)
                {
                    if (!int.TryParse(time.Substring(2, 2), out int minutes) || minutes > 59)
                    {
                        return ValidationResult.Invalid(fixedstr(44502));
                    }
                }
            }

            return ValidationResult.Valid();
        }

        /// <summary>
        /// Checks the modulo 10 check digit of a numeric value
        /// </summary>
        private static bool ValidateCheckDigit(string value)
        {
            // Values shorter than two characters have no body to weigh and fail. Callers have
            // already checked length and digits.
            if (string.IsNullOrEmpty(value) || value.Length < 2)
            {
                return false;
            }

            // Converts each character by subtracting '0', which relies on the callers' digit
            // check.
            int[] digits = value.Select(c => c - '0').ToArray();
            int checkDigit = digits[digits.Length - 1];
            int[] body = digits.Take(digits.Length - 1).ToArray();

            int sum = 0;
            // Weights run 3, 1, 3, and so on, from the rightmost body digit leftwards, the
            // modulo-10 scheme used for GS1 keys.
            bool triple = true;
            for (int i = body.Length - 1; i >= 0; i--)
            {
                sum += body[i] * (triple ? 3 : 1);
                triple = !triple;
            }

            // Example: "123" has body 1, 2, so 2×3 + 1×1 = 7, and (10 − 7) % 10 = 3 matches the
            // last digit. A sum ending in 0 gives (10 − 0) % 10 = 0, which is why the outer modulo
            // is needed.
            return (10 - sum % 10) % 10 == checkDigit;
        }

        // AI metadata for validation
        private static readonly Dictionary<string, IdentifierDefinition> AIDefinitions = new Dictionary<string, IdentifierDefinition>
        {
            // Identification AIs
            {
                fixedstr(44449),
                new IdentifierDefinition(fixedstr(44449), 18,
		        fixedstr(44452),
		        fixedstr(44446),
		        ValidateSscc)
            },
            {
                fixedstr(44434),
                new IdentifierDefinition(fixedstr(44434), 14, fixedstr(44433),
			        fixedstr(44657),
			        ValidateGtin)
            },
            {
                fixedstr(44661),
                new IdentifierDefinition(fixedstr(44661), 14, fixedstr(44616),
			        fixedstr(44657),
			        ValidateGtin)
            },
            {
                fixedstr(44601),
                new IdentifierDefinition(fixedstr(44601), 6, fixedstr(44604),
			        fixedstr(44544),
			        null)
            },
            {
                fixedstr(44571),
                new IdentifierDefinition(fixedstr(44571), 6, fixedstr(44574),
			        fixedstr(44544),
			        null)
            },

            // Logistics AIs
            {
                fixedstr(44776),
                new IdentifierDefinition(fixedstr(44776), 10, fixedstr(44783),
			        fixedstr(44788),
			        null)
            },
            {
                fixedstr(44751),
                new IdentifierDefinition(fixedstr(44751), 6, fixedstr(44738),
			        fixedstr(44715),
			        ValidateDate)
            },
            {
                fixedstr(44718),
                new IdentifierDefinition(fixedstr(44718), 6, fixedstr(44717),
			        fixedstr(44715),
			        ValidateDate)
            },
            {
                fixedstr(44723),
                new IdentifierDefinition(fixedstr(44723), 6, fixedstr(44726),
			        fixedstr(44715),
			        ValidateDate)
            },
            {
                fixedstr(44702),
                new IdentifierDefinition(fixedstr(44702), 6, fixedstr(44701),
			        fixedstr(44715),
			        ValidateDate)
            },
            {
                fixedstr(44923),
                new IdentifierDefinition(fixedstr(44923), 6, fixedstr(44926),
			        fixedstr(44715),
			        ValidateDate)
            },

            // Identification/Location AIs
            {
                fixedstr(44871),
                new IdentifierDefinition(fixedstr(44871), 2, fixedstr(44890),
			        fixedstr(44835),
			        ValidateNumeric)
            },
            {
                fixedstr(44838),
                new IdentifierDefinition(fixedstr(44838), 30, fixedstr(44837),
			        fixedstr(44852),
			        ValidateNumeric)
            },
            
            {
                fixedstr(44809),
                new IdentifierDefinition(fixedstr(44809), 30, fixedstr(44812),
			        fixedstr(44852),
			        ValidateNumeric)
            },
            
            {
                fixedstr(44817),
                new IdentifierDefinition(fixedstr(44817), 3, fixedstr(44821),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(44994),
                new IdentifierDefinition(fixedstr(44994), 3, fixedstr(44998),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(44971),
                new IdentifierDefinition(fixedstr(44971), 3, fixedstr(44975),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(44983),
                new IdentifierDefinition(fixedstr(44983), 3, fixedstr(44939),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(44950),
                new IdentifierDefinition(fixedstr(44950), 3, fixedstr(43114),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43082),
                new IdentifierDefinition(fixedstr(43082), 3, fixedstr(43086),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43049),
                new IdentifierDefinition(fixedstr(43049), 3, fixedstr(43053),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43038),
                new IdentifierDefinition(fixedstr(43038), 13, fixedstr(43026),
			        fixedstr(43249),
			        ValidateGln)
            },
            {
                fixedstr(43253),
                new IdentifierDefinition(fixedstr(43253), 13, fixedstr(43209),
			        fixedstr(43249),
			        ValidateGln)
            },
            {
                fixedstr(43180),
                new IdentifierDefinition(fixedstr(43180), 13, fixedstr(43168),
			        fixedstr(43249),
			        ValidateGln)
            },
            {
                fixedstr(43149),
                new IdentifierDefinition(fixedstr(43149), 13, fixedstr(43137),
			        fixedstr(43249),
			        ValidateGln)
            },
            {
                fixedstr(43386),
                new IdentifierDefinition(fixedstr(43386), 13, fixedstr(43390),
			        fixedstr(43249),
			        ValidateGln)
            },
            {
                fixedstr(43344),
                new IdentifierDefinition(fixedstr(43344), 13, fixedstr(43348),
			        fixedstr(43249),
			        ValidateGln)
            },
            {
                fixedstr(43270),
                new IdentifierDefinition(fixedstr(43270), 13, fixedstr(43291),
			        fixedstr(43249),
			        null)
            },

            // Product attributes
            {
                fixedstr(43497),
                new IdentifierDefinition(fixedstr(43497), 10, fixedstr(43490),
			        fixedstr(43467),
			        ValidateDateTime)
            },
            {
                fixedstr(43471),
                new IdentifierDefinition(fixedstr(43471), 14, fixedstr(43456),
			        fixedstr(44657),
			        null)
            },
            {
                fixedstr(43474),
                new IdentifierDefinition(fixedstr(43474), 6, fixedstr(43479),
			        fixedstr(44544),
			        null)
            },
            {
                fixedstr(43400),
                new IdentifierDefinition(fixedstr(43400), 3, fixedstr(43405),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43616),
                new IdentifierDefinition(fixedstr(43616), 3, fixedstr(43621),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43608),
                new IdentifierDefinition(fixedstr(43608), 6, fixedstr(43613),
			        fixedstr(44715),
			        ValidateNumeric)
            },
            {
                fixedstr(43579),
                new IdentifierDefinition(fixedstr(43579), 18, fixedstr(43580),
			        fixedstr(44446),
			        null)
            },
            {
                fixedstr(43757),
                new IdentifierDefinition(fixedstr(43757), 3, fixedstr(43750),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43716),
                new IdentifierDefinition(fixedstr(43716), 106, fixedstr(43737),
			        fixedstr(43685),
			        ValidateDateTime)
            },

            // Production AIs
            {
                fixedstr(43711),
                new IdentifierDefinition(fixedstr(43711), 18, fixedstr(43696),
			        fixedstr(44446),
			        null)
            },
            {
                fixedstr(43667),
                new IdentifierDefinition(fixedstr(43667), 8, fixedstr(43668),
			        fixedstr(43894),
			        null)
            },
            {
                fixedstr(43849),
                new IdentifierDefinition(fixedstr(43849), 16, fixedstr(43842),
			        fixedstr(43817),
			        null)
            },

            // Dimension and Weight AIs
            {
                fixedstr(43808),
                new IdentifierDefinition(fixedstr(43808), 3, fixedstr(43815),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(44008),
                new IdentifierDefinition(fixedstr(44008), 3, fixedstr(44015),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43976),
                new IdentifierDefinition(fixedstr(43976), 3, fixedstr(44015),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43983),
                new IdentifierDefinition(fixedstr(43983), 3, fixedstr(44015),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43970),
                new IdentifierDefinition(fixedstr(43970), 3, fixedstr(44015),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43969),
                new IdentifierDefinition(fixedstr(43969), 3, fixedstr(44015),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43972),
                new IdentifierDefinition(fixedstr(43972), 3, fixedstr(44015),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43995),
                new IdentifierDefinition(fixedstr(43995), 3, fixedstr(44015),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43998),
                new IdentifierDefinition(fixedstr(43998), 3, fixedstr(44015),
			        fixedstr(45003),
			        null)
            },
            {
                fixedstr(43997),
                new IdentifierDefinition(fixedstr(43997), 3, fixedstr(44015),
			        fixedstr(45003),
			        null)
            }
        };
    }
}
