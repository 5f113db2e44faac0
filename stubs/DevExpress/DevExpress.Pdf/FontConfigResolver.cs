// Part of the DevExpress.Pdf stand-in: outside Windows PDFsharp finds no fonts of its own, so this
// resolver asks fontconfig (fc-match) for the file of the nearest installed face.
using System.Diagnostics;
using System.IO;
using PdfSharp.Fonts;

namespace DevExpress.Pdf
{
    internal class FontConfigResolver : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string pattern = familyName + (isBold ? ":bold" : string.Empty) + (isItalic ? ":italic" : string.Empty);
            var start = new ProcessStartInfo("fc-match", "-f %{file} \"" + pattern + "\"")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            using (Process process = Process.Start(start))
            {
                string file = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return new FontResolverInfo(file);
            }
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName);
        }
    }
}
