/*
 * Reads and writes nullable DateOnly as a JSON string or JSON null. Read returns null for a null
 * token or an empty string. Otherwise it tries the full "yyyy-MM-ddTHH:mm:ss" pattern, then
 * "yyyy-MM-dd", then a general invariant-culture parse, throwing JsonException when all fail or
 * the token is neither string nor null. Write emits the full pattern at midnight for a value,
 * which the first read attempt accepts, or JSON null when empty.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Obbenix.Reporting.Application.Infrastructure.Serialization;

public class NullableDateOnlyJsonConverter : JsonConverter<DateOnly?>
{
    private const string DateFormat = "yyyy-MM-ddTHH:mm:ss";
    private const string AlternateDateFormat = "yyyy-MM-dd";

    public override DateOnly? Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.Null)
        {
            return null;
        }

        if (reader.TokenType == JsonTokenType.String)
        {
            string? dateString = reader.GetString();
            // Unlike the non-nullable converter, which returns default here, an empty string gives
            // null.
            if (string.IsNullOrEmpty(dateString))
                return null;

            // Try parsing with the primary format
            if (DateTime.TryParseExact(
                dateString,
                DateFormat,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out DateTime dateTime))
            {
                // The time part is dropped; text with fractional seconds or an offset fails this
                // exact match and moves to the next attempt.
                return DateOnly.FromDateTime(dateTime);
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

        // Numbers, booleans and any other non-string, non-null token end here.
        throw new JsonException($"Unexpected token type {reader.TokenType} when parsing nullable DateOnly.");
    }

    public override void Write(
        Utf8JsonWriter writer,
        DateOnly? value,
        JsonSerializerOptions options)
    {
        if (value.HasValue)
        {
            // Convert DateOnly to DateTime with midnight time
            DateTime dateTime = value.Value.ToDateTime(TimeOnly.MinValue);

            // Format with the primary pattern
            string formattedValue = dateTime.ToString(DateFormat, CultureInfo.InvariantCulture);
            // A value always produces the shape "yyyy-MM-ddT00:00:00".
            writer.WriteStringValue(formattedValue);
        }
        else
        {
            // An empty value is written as an explicit JSON null, not omitted.
            writer.WriteNullValue();
        }
    }
}
