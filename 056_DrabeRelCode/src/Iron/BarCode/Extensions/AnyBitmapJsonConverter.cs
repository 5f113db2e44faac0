using IronSoftware.Abstractions;
using IronSoftware.Drawing;
using Newtonsoft.Json;
using System;

namespace Iron.BarCode.Extensions
{

    /// <summary>
    /// A JsonConverter added to aid in serialization of AnyBitmap.
    /// We will convert this value to a byte[] and then encode that as a stand alone Base64 string.
    /// </summary>
    internal class AnyBitmapJsonConverter : JsonConverter<IAnyImage>
    {
        public override void WriteJson(JsonWriter writer, IAnyImage value, JsonSerializer serializer)
        {
            // Images are always written as JPEG, so a round trip is lossy and drops transparency
            // whatever the source format was.
            var bytes = value.ExportBytesAsJpg();
            string base64string = Convert.ToBase64String(bytes);
            writer.WriteValue(base64string);
        }

        public override IAnyImage ReadJson(JsonReader reader, Type objectType, IAnyImage existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // A JSON null gives a null reader value and a null image; any other non-string token
            // makes this cast throw.
            string base64string = (string)reader.Value;
            if (base64string == null)
                return null;
            // Invalid Base64 text makes this throw a FormatException instead of returning null.
            byte[] bytes = Convert.FromBase64String(base64string);
            return new AnyBitmap(bytes);
        }
    }
}
