/*
 * Converts a PDF image dictionary to a System.Drawing image, choosing a converter from the name
 * held in its Type entry.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal static partial class ReadBarcodeExtensions
    {
        public static System.Drawing.Image ExtractImage(this PdfDictionary dictionary)
        {
            Dictionary<string, Func<PdfDictionary, System.Drawing.Image>> createImageMethodMap;

            // A dictionary that is not an image returns null without further work.
            if (!dictionary.IsImage())
                return null;

            Func<PdfDictionary, System.Drawing.Image> defaultMethod = image => null;

            createImageMethodMap = new Dictionary<string, Func<PdfDictionary, System.Drawing.Image>>()
            {
                {"Image", ImageToBarcode},
                { "JPX", ConvertJpgToBarcode},
                { "JBIG2", ConvertTiffToBarcode }
            };

            string imageType = null;
            var filter = dictionary.Meta["Type"];

            // A name selects a converter; an array is first collapsed by SubstituteKeys, and the
            // result passes through this method again.
            if (PdfArtifactExtensions.IsName(filter))
            {
                imageType = ((PdfName)filter).Value;
            }
            else if (PdfArtifactExtensions.IsArray(filter))
            {
                return ExtractImage(SubstituteKeys(dictionary));
            }

            // A missing or unknown name falls back to defaultMethod, which returns null.
            Func<PdfDictionary, System.Drawing.Image> convertMethod = createImageMethodMap.ContainsKey(imageType ?? string.Empty) ? createImageMethodMap[imageType] : defaultMethod;

            return convertMethod(dictionary);
        }
    }
}
