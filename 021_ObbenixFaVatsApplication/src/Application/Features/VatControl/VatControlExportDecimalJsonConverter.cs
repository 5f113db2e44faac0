/*
 * Writes decimals into JSON in the four-decimal export format, so 0.2 appears as 0.2000 rather
 * than 0.2. Reading accepts any JSON number the reader can parse as a decimal.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

internal sealed class VatControlExportDecimalJsonConverter : JsonConverter<decimal>
{
    public override decimal Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        return reader.GetDecimal();
    }

    public override void Write(
        Utf8JsonWriter writer,
        decimal value,
        JsonSerializerOptions options)
    {
        // The F4 invariant text, such as "-12.5000", is a valid JSON number, so the writer's
        // validation of the raw value passes.
        writer.WriteRawValue(value.ToVatExportString(), skipInputValidation: false);
    }
}
