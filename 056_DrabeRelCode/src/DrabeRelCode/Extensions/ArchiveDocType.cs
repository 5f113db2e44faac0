using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DrabeRelCode.Extensions;


namespace DrabeRelCode.Extensions
{
    internal static class ArchiveDocType
    {
        ///  <summary>
        ///  Iterate through all images in a single document.  If an image step function is provided, transform each image at a time
        ///  </summary>
        ///  <param name="pageInfo">A docx or xlsx document to analyze</param>
        ///  <param name="imageStepOptionFunction">Optional.  (PageInfo, ImgNum, Image) => Image</param>
        public static IEnumerable<Image> GetImages(
            this PageInfo
                pageInfo,
            Func<PageInfo, int, Image, Image> imageStepOptionFunction = null)
        {
            if (pageInfo == null)
                throw new ArgumentNullException(nameof(pageInfo), "Argument may not be null!");
            if (imageStepOptionFunction == null)
                imageStepOptionFunction = (c, d, e) => e;
            int imgNum = 0;
            ArchiveEntry EmbeddingEntry = pageInfo.Relations.GetEntry("Embedding");
            if (EmbeddingEntry == null)
                yield break;
            ArchiveEntry FolderEntry = EmbeddingEntry.Relations.GetEntry("Folder.jpeg");
            if (FolderEntry == null)
                yield break;
            foreach (ArchiveItem item in FolderEntry.Relations.Values)
            {
                ArchiveItemLink link = item as ArchiveItemLink;
                if (link == null)
                    continue;
                ArchiveEntry ImgEntry = link.Target as ArchiveEntry;
                if (!ArchiveEntryExtensions.IsImage(ImgEntry))
                    continue;
                yield return imageStepOptionFunction(
                    pageInfo, imgNum++, ArchiveEntryExtensions.ToImage(ImgEntry));
            }
        }
    }
}
