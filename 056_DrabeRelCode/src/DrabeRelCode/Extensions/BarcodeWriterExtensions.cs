/*
 * Lazily turns an export document's "page" settings under "exportsettings" into images, passing
 * each one with its running index through an optional transform.
 */
using IronSoftware.Drawing;
using IronSoftware.Shared;
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal static class BarcodeWriterExtensions
    {

        public static IEnumerable<System.Drawing.Image> ToImages(this ExportDocument bw, Func<ExportDocument, int, System.Drawing.Image, System.Drawing.Image> func = null)
        {
            // As an iterator, this check runs only when enumeration begins, not at the call.
            if (bw == null)
            {
                throw new ArgumentNullException(nameof(bw));
            }

            if (func == null)
            {
                Func<ExportDocument, int, System.Drawing.Image, System.Drawing.Image> defaulFunc = (b, c, i) => i;
                func = defaulFunc;
            }

            // Counts only pages that produce an image, so pages with images at positions 0 and 2
            // get indices 0 and 1.
            int count = 0;

            var exportSetting = bw.Settings.GetChildByName("exportsettings")?.Children.GetChildByName("page");

            // A missing settings node yields an empty sequence instead of an error.
            if (exportSetting == null)
            {
                yield break;
            }

            foreach (var page in exportSetting.Children.Values)
            {
                if (!(page as TreeNode is var pageTree && pageTree != null))
                {
                    continue;
                }

                var node = pageTree.Value as SettingsNode;

                if (!SettingsNodeExtensions.HasImage(node))
                {
                    continue;
                }

                yield return func(bw, count++, SettingsNodeExtensions.ToImage(node));
            }
        }
    }

}
