// Stand-in for System.Text.Json's built-in DateOnly handling (.NET 7+): on .NET Framework 4.8 the
// stand-in DateOnly is read and written as an ISO date "yyyy-MM-dd", as the server sends it.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace System
{
    public sealed class DateOnlyJsonConverter : JsonConverter<DateOnly>
    {
        private const string Format = "yyyy-MM-dd";

        public override DateOnly Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
            DateOnly.ParseExact(reader.GetString(), Format, CultureInfo.InvariantCulture);

        public override void Write(Utf8JsonWriter writer, DateOnly value, JsonSerializerOptions options) =>
            writer.WriteStringValue(value.ToString(Format, CultureInfo.InvariantCulture));
    }
}
