using IronSoftware.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DrabeRelCode
{
    /// <summary>
    /// A collection of filters used to enhance barcode recognition from images
    /// </summary>
    /// <remarks>
    /// The filters are applied in order to generate new copies of the image to check.
    /// <para>The library keeps attempting to read barcodes from each successive image version until it either finds barcodes or exhausts the remaining filters</para>
    /// </remarks>
    public class ImageFilterCollection : List<IImageFilter>
    {
        /// <summary>
        /// Cache each image generated so that future filters can pick up from where the last one did.
        /// <para>Should always be on for <see cref="ImageFilterCollection"/> Pipelines</para>
        /// </summary>
        public bool CacheAtEachIteration { get; set; } = false;


        internal List<AnyBitmap> OutputImages { get; set; }


        /// <summary>
        /// Make a <see cref="ImageFilterCollection"/> of filters
        /// </summary>
        public ImageFilterCollection()
        {
            // A new collection starts without caching, so each filter works on the original image
            // rather than the previous filter's output.
            CacheAtEachIteration = false;
        }

        /// <summary>
        /// Make a <see cref="ImageFilterCollection"/> of filters
        /// </summary>
        /// <param name="cacheAtEachIteration">Optionally automatically cache each image iteration instead of using the original ( default OFF )</param>
        public ImageFilterCollection(bool cacheAtEachIteration)
        {
            CacheAtEachIteration = cacheAtEachIteration;
        }

        /// <summary>
        /// Writes the images kept in OutputImages to disk. Nothing is written when caching is off
        /// or no images were kept.
        /// </summary>
        internal void DebugWriteImage(string path)
        {
            if (CacheAtEachIteration == false)
            {
                return;
            }

            var directory = Path.GetDirectoryName(path);
            var filename = Path.GetFileNameWithoutExtension(path);
            var extension = Path.GetExtension(path);
            // A single image is saved at the exact path given. Several images are numbered from 1
            // instead, so "scan.png" becomes "scan_1.png", "scan_2.png" and so on in the same
            // directory.
            if (OutputImages != null && OutputImages.Count == 1)
            {
                OutputImages.First().SaveAs(path);
            }
            else if (OutputImages != null && OutputImages.Count > 1)
            {
                for (var i = 0; i < OutputImages.Count; i++)
                {
                    OutputImages[i].SaveAs(Path.Combine(directory, $"{filename}_{i + 1}{extension}"));
                }
            }
        }
    }
}
