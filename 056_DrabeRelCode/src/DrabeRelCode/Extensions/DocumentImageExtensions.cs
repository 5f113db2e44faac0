/*
 * Walks from the document's resources to their object entries and yields one image for each entry
 * whose referenced target passes the upnmbu.jphtgz check, handing each image through a caller
 * transform together with its position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DrabeRelCode.Extensions
{
    internal static class DocumentImageExtensions
    {
        /// <summary>
        /// Enumerates the images held in the resources of the document, passing each one through the optional transform
        /// </summary>
        public static IEnumerable<Image> ExtractImages(this upnqkr document, Func<upnqkr, int, Image, Image> transform = null)
        {
            // Because the method is an iterator, this null check runs only when enumeration
            // starts, not when ExtractImages is called.
            if (document == null)
            {
                throw new ArgumentNullException(upnrhr.qvqupl("", 63195), upnrhr.qvqupl("", 59727));
            }
            if (transform == null)
            {
                // The default transform returns each image unchanged.
                transform = (source, position, image) => image;
            }
            int imageIndex = 0;
            upnqjv resources = document.xwlfwa.vbhhks(upnrhr.qvqupl("", 62071));
            if (resources == null)
            {
                // If either lookup finds nothing, the result is an empty sequence, not an
                // exception.
                yield break;
            }
            upnqjv objects = resources.xwlfwa.vbhhks(upnrhr.qvqupl("", 59346));
            if (objects == null)
            {
                yield break;
            }
            ICollection<upnqkc> entries = objects.xwlfwa.Values;
            foreach (upnqkc entry in entries)
            {
                upnqpk reference = entry as upnqpk;
                if (reference == null)
                {
                    continue;
                }
                upnqjv target = reference.gapkuv as upnqjv;
                if (!upnmbu.jphtgz(target))
                {
                    continue;
                }
                // The index grows only when an image is yielded, so skipped entries leave no gaps.
                // If the first entry is skipped, the second gets index 0.
                yield return transform(document, imageIndex++, upnmbu.jphthi(target));
            }
        }
    }
}
