/*
 * Lazily yields images from a page by looking up one entry, then a second inside it, and walking
 * that entry's values; each reference whose target passes wcrhtn.ytqwdx is converted by
 * wcrhtn.ytqweg and handed to the transform.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DrabeRelCode.Extensions {
    internal static class PdfPageImageExtensions {
        public static IEnumerable<Image> ExtractImages(this wcrmbh page, Func<wcrmbh, int, Image, Image> transform = null) {
            if (page == null) {
                // Because this is an iterator, the null check runs only when enumeration starts,
                // not at the call.
                throw new ArgumentNullException(wcrmyh.sqfrgm("", 61099), wcrmyh.sqfrgm("", 63276));
            }
            if (transform == null) {
                // The identity default means transform can always be called.
                transform = (source, index, image) => image;
            }
            int imageIndex = 0;
            wcrmal resources = page.jnhlpr.yjlsls(wcrmyh.sqfrgm("", 59458));
            if (resources == null) {
                // A missing lookup ends with an empty sequence rather than an error.
                yield break;
            }
            wcrmal objects = resources.jnhlpr.yjlsls(wcrmyh.sqfrgm("", 62719));
            if (objects == null) {
                yield break;
            }
            foreach (wcrmas entry in objects.jnhlpr.Values) {
                var reference = entry as wcrmga;
                if (reference == null) {
                    continue;
                }
                var target = reference.kiykuq as wcrmal;
                if (!wcrhtn.ytqwdx(target)) {
                    continue;
                }
                // The index counts only yielded images, so skipped entries leave no gaps; the
                // first image gets 0.
                yield return transform(page, imageIndex++, wcrhtn.ytqweg(target));
            }
        }
    }
}
