/*
 * Stores images in JSON as a base64 string of JPEG bytes, and rebuilds an AnyBitmap from such a
 * string on read.
 */
using System;
using IronSoftware.Abstractions;
using IronSoftware.Drawing;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal class cntigi : JsonConverter<IAnyImage>
    {
        ///<summary>
        ///写入时转换
        ///</summary>
        public override void WriteJson(JsonWriter xwehxb, IAnyImage pvalue, JsonSerializer xwehxd)
        {
            // JPEG is lossy and has no alpha, so a round trip can change pixels and drops
            // transparency.
            byte[] jpeg = pvalue.ExportBytesAsJpg();
            
            string base64 = Convert.ToBase64String(jpeg);
            
            xwehxb.WriteValue(base64);
        }

        public override IAnyImage ReadJson(JsonReader xwehxb, Type xwehxc, IAnyImage pvalue, bool xwehxe, JsonSerializer xwehxf)
        {
            string pvalue_str = (string)xwehxb.Value;
            // A null token makes FromBase64String throw, and a non-string token fails at the cast.
            byte[] bytes = Convert.FromBase64String(pvalue_str);
            var bitmap = new AnyBitmap(bytes);
            return bitmap;
        }
    }
}
