/*
 * Resolves a font family and style to a cached kytddv descriptor. xqfuaf first checks the kytddu
 * cache and, on a miss, calls xqfuah for font data, then stores the new descriptor. xqfuah asks
 * kytdgs.hlovuu for data or a system font. When neither is returned it loads font bytes from a
 * resource embedded in the executing assembly, using a name index built lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions;

internal static class kytdea {
    private static Dictionary<string, string> fontResources;

    private static void BuildFontResourceIndex() {
        fontResources = new Dictionary<string, string>();
        // The key is the resource name with everything up to and including the last separator
        // character removed. If the separator is found at index 10, prefixLength is 11. If it is
        // absent, LastIndexOf gives -1 and the whole name is kept. Dictionary.Add throws if two
        // resources give the same key.
        foreach(var resourceName in Assembly.GetExecutingAssembly().GetManifestResourceNames().Where(name => name.EndsWith(kytdko.bpqyoa(".ttf", 63150)))
                    .ToArray()) {
            var prefixLength = Path.GetFileNameWithoutExtension(resourceName)
                .LastIndexOf((char)kytdkl.bpqynq(116)) + 1;
            var key = resourceName.Remove(0, prefixLength);
            fontResources.Add(key, resourceName);
        }
    }

    /// <summary>
    /// The match ignores case and the extension, and the first matching entry in dictionary order
    /// wins. Null means no match, and a null familyName throws at ToLower.
    /// </summary>
    private static string FindResourceName(string familyName) {
        familyName = familyName.ToLower();
        foreach(var keyValuePair in fontResources) {
            if(Path.GetFileNameWithoutExtension(keyValuePair.Key)
                .ToLower() == familyName) return keyValuePair.Value;
        }

        return null;
    }

    private static kytdho LoadEmbeddedFont(string familyName, string fontKey) {
        if(fontResources == null)
            BuildFontResourceIndex();
        var manifestResourceName = FindResourceName(familyName);
        if(string.IsNullOrEmpty(manifestResourceName))
            throw new Exception(kytdko.bpqyoa("Could not find a suitable embedded font for the family ", 62270) + familyName +
                                kytdko.bpqyoa(".", 59379));
        byte[] embeddedResource;
        // The resource is copied into memory so the bytes outlive both streams, which are disposed
        // by the nested finally blocks.
        var memoryStream = new MemoryStream();
        try {
            var manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestResourceName);
            try {
                manifestResourceStream.CopyTo(memoryStream);
                embeddedResource = memoryStream.ToArray();
                memoryStream.Position = 0;
            }
            finally {
                manifestResourceStream?.Dispose();
            }
        }
        finally {
            memoryStream?.Dispose();
        }

        return kytdho.bowmbi(fontKey, embeddedResource);
    }

    internal static kytddv xqfuaf(string familyName, kytddw style, string fontKey) {
        // The same key is used for both the cache lookup and the store, so a hit skips loading
        // entirely.
        if(string.IsNullOrEmpty(fontKey))
            fontKey = kytdhr.fvnspt(familyName, style);
        kytddv descriptor;
        if(kytddu.veqynu(fontKey, out descriptor))
            return descriptor;
        Font systemFont;
        var fontData = xqfuah(familyName, style, out systemFont, fontKey);
        // Null font data is passed back to the caller as null and is not cached, so a later call
        // tries again.
        if(fontData == null)
            return null;
        if(style.rjmuxg) {
            descriptor = new kytdeb(fontKey, style.qvpxwu, style.qvpxwv, systemFont);
        }
        else {
            // Without a system font the plain kytddv is used. With one, each flag is true only
            // when the system font has that style and the matching flag on fontData.vqpyen.usjanm
            // is false.
            descriptor = systemFont == null ? new kytddv(fontKey) :
                new kytdeb(fontKey, systemFont.Bold && !fontData.vqpyen.usjanm.oxrrmx, systemFont.Italic && !fontData.vqpyen.usjanm.oxrrmy, systemFont);
        }

        kytddu.veqynm(fontKey, descriptor);
        return descriptor;
    }

    public static kytddv xqfuag(string familyName, bool bold, bool italic) {
        var style = new kytddw(kytdgs.hlovus(bold, italic));
        return xqfuaf(familyName, style, kytdhr.fvnspt(familyName, style));
    }

    internal static kytdho xqfuah(string familyName, kytddw style, out Font systemFont, string fontKey) {
        if(string.IsNullOrEmpty(fontKey))
            fontKey = kytdhr.fvnspt(familyName, style);
        // The style value is masked before the cast, so only the bits kept by the mask reach
        // FontStyle.
        var fontStyle = (FontStyle)((int)style.rjmuxf & kytdkl.bpqynq(20));
        kytdho fontData;
        systemFont = kytdgs.hlovuu(familyName, kytdkl.bpqynt(102), fontStyle, out fontData);
        if(fontData != null)
            return fontData;
        // The embedded-resource path is tried only when hlovuu returned neither font data nor a
        // system font, and it throws if no resource matches.
        return systemFont == null ? LoadEmbeddedFont(familyName, fontKey) : kytdho.bowmbm(fontKey, systemFont);
    }
}
