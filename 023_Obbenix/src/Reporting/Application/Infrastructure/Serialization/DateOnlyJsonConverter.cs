/*
 * Reads and writes DateOnly as a JSON string. Read tries three parses in order: the full
 * "yyyy-MM-ddTHH:mm:ss" pattern (dropping the time), the bare "yyyy-MM-dd" pattern, then a general
 * invariant-culture parse. It throws JsonException when all three fail or the token is not a
 * string. Write always emits the full pattern at midnight, which Read's first attempt accepts, so
 * written values read back unchanged.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Obbenix.Reporting.Application.Infrastructure.Serialization;

public class DateOnlyJsonConverter : JsonConverter<DateOnly>
{
    private const string DateFormat = "yyyy-MM-ddTHH:mm:ss";
    private const string AlternateDateFormat = "yyyy-MM-dd";

    public override DateOnly Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.String)
        {
            string? dateString = reader.GetString();
            // An empty string reads as default(DateOnly), which is DateOnly.MinValue, instead of
            // throwing.
            if (string.IsNullOrEmpty(dateString))
                return default;

            // Try parsing with the primary format
            if (DateTime.TryParseExact(
                dateString,
                DateFormat,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out DateTime dateTimeResult))
            {
                // The exact pattern rejects fractional seconds or an offset, leaving such text to
                // the later attempts. FromDateTime keeps only the date part of a match.
                return DateOnly.FromDateTime(dateTimeResult);
            }

            // Try parsing with the alternate format
            if (DateOnly.TryParseExact(
                dateString,
                AlternateDateFormat,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out DateOnly result))
            {
                return result;
            }

            // Try a general invariant-culture parse
            if (DateOnly.TryParse(
                dateString,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out result))
            {
                return result;
            }

            // The message embeds the rejected text so the failing value is visible to the caller.
            throw new JsonException($"Unable to convert \"{dateString}\" to DateOnly.");
        }

        // Any non-string token, such as a number, ends here.
        throw new JsonException($"Unexpected token type {reader.TokenType} when parsing DateOnly.");
    }

    public override void Write(
        Utf8JsonWriter writer,
        DateOnly value,
        JsonSerializerOptions options)
    {
        // Convert DateOnly to DateTime with midnight time
        DateTime dateTime = value.ToDateTime(TimeOnly.MinValue);

        // Format with the primary pattern
        string formattedValue = dateTime.ToString(DateFormat, CultureInfo.InvariantCulture);
        // The output always has the shape "yyyy-MM-ddT00:00:00".
        writer.WriteStringValue(formattedValue);
    }
}
