/*
 * Lazily yields images from a csharpbarcodedrawobject by following its "ResourcesKey" dictionary
 * to an "ImagesKey" dictionary, converting each referenced entry that PdfImageExtensions accepts
 * as an image, and passing each result through an optional callback with a running index.
 */
using System.Collections.Generic;
using System.Drawing;

namespace DrabeRelCode.Extensions
{
    static class IEnumerablecsharpbarcodedrawobject
    {
 		public static IEnumerable<Image> ExtractAllImages(this csharpbarcodedrawobject objs, System.Func<csharpbarcodedrawobject, int, Image, Image> modification = null)
        {
            // Because this is an iterator, the check and its exception run only when enumeration
            // starts, not at the call.
            if (objs == null)
            {
                throw new System.ArgumentNullException("objs", "The document must not be null.");
            }
            if (modification == null)
            {
                // The default callback returns each image unchanged.
                modification = (obj, index, image) => image;
            }

            int i = 0;
            PdfDictionary resources = objs.Elements.GetDictionary("ResourcesKey");
            if (resources == null)
            {
                // A missing resources or images dictionary ends the sequence empty instead of
                // throwing.
                yield break;
            }
            PdfDictionary imageObjects = resources.Elements.GetDictionary("ImagesKey");
            if (imageObjects == null)
            {
                yield break;
            }

            foreach (PdfItem item in imageObjects.Elements.Values)
            {
                PdfReference reference = item as PdfReference;
                if (reference == null)
                {
                    continue;
                }
                PdfDictionary imageDictionary = reference.Value as PdfDictionary;
                if (PdfImageExtensions.IsImage(imageDictionary))
                {
                    var objimage = PdfImageExtensions.ToImage(imageDictionary);
                    // The index counts only yielded images, so skipped entries leave no gaps: 0,
                    // 1, 2.
                    yield return modification(objs, i++, objimage);
                }

            }
        }
	}
}
