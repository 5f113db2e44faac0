/*
 * Supplies the built-in table that links numeric blob type numbers to a file extension and a
 * readable description, as BlobTypeItem objects. The single static method builds the table from
 * literals each time it is called, so there is no shared state and no call order to respect, and
 * callers get a list they may edit or extend freely.
 */
using Fusion.Inscribe.ArchiveBuilder.Models.BlobConfiguration;
using System.Collections.Generic;

namespace Fusion.Inscribe.ArchiveBuilder.Helpers
{
    /// <summary>
    /// Holds no state, and its only member is static, so it is used without creating an instance.
    /// </summary>
    public class BlobMappingHelper
    {
        /// <summary>
        /// Returns 34 entries whose Id runs from 1 to 34 in list order. TypeNumber differs across
        /// all entries, so it can serve as a lookup key, but Extension does not: doc, msg, jpeg and
        /// html each appear twice and pdf three times (1025, 1026, 8). A first-match search by
        /// extension, such as FirstOrDefault, therefore finds TypeNumber 1025 for pdf and 1001 for
        /// doc.
        /// </summary>
        public static List<BlobTypeItem> GetDefaultBlobTypeItems()
        {
            // A new list and new items are created on every call, so changes one caller makes
            // never reach another. Extensions are lowercase apart from "Exif", so a case-sensitive
            // comparison with "exif" will not match. MimeType carries a readable description such
            // as "PDF file" rather than a media-type string. Two entries use large negative
            // TypeNumbers; they are ordinary int values and sort before every other entry.
            return new List<BlobTypeItem>()
            {
                new BlobTypeItem { Id = 1, TypeNumber = 1003, Extension = "Exif", MimeType = "Exif Image file" },
                new BlobTypeItem { Id = 2, TypeNumber = 1004, Extension = "raw", MimeType = "RAW Image File"},
                new BlobTypeItem { Id = 3, TypeNumber = 1005, Extension = "png", MimeType = "PNG IMage file"},
                new BlobTypeItem { Id = 4, TypeNumber = 1006, Extension = "gif", MimeType = "GIF Image file"},
                new BlobTypeItem { Id = 5, TypeNumber = 1007, Extension = "webp", MimeType = "WEBP Imgage file"},
                new BlobTypeItem { Id = 6, TypeNumber = 1008, Extension = "dwg", MimeType = "AutoCAD Image file"},
                new BlobTypeItem { Id = 7, TypeNumber = 1009, Extension = "psd", MimeType = "PSD Image file"},
                new BlobTypeItem { Id = 8, TypeNumber = 1010, Extension = "pcx", MimeType = "PCX PCX Image file"},
                new BlobTypeItem { Id = 9, TypeNumber = 1012, Extension = "mdb", MimeType = "Microsoft Access database file"},
                new BlobTypeItem { Id = 10, TypeNumber = 1013, Extension = "xls", MimeType = "Microsoft Excel file"},
                new BlobTypeItem { Id = 11, TypeNumber = 1001, Extension = "doc", MimeType = "Microsoft Word file"},
                new BlobTypeItem { Id = 12, TypeNumber = 1015, Extension = "ppt", MimeType = "Microsoft Powerpoint file"},
                new BlobTypeItem { Id = 13, TypeNumber = 1016, Extension = "docx", MimeType = "Microsoft Word extension file"},
                new BlobTypeItem { Id = 14, TypeNumber = 1017, Extension = "xlsx", MimeType = "Microsoft Excel extension file"},
                new BlobTypeItem { Id = 15, TypeNumber = 1018, Extension = "pptx", MimeType = "Microsoft Powerpoint extension file"},
                new BlobTypeItem { Id = 16, TypeNumber = 1019, Extension = "pst", MimeType = "Microsoft Outlook personal folder file"},
                new BlobTypeItem { Id = 17, TypeNumber = 1020, Extension = "eml", MimeType = "Microsoft Outlook Express file format"},
                new BlobTypeItem { Id = 18, TypeNumber = 1000, Extension = "msg", MimeType = "Microsoft Outlook message file"},
                new BlobTypeItem { Id = 19, TypeNumber = 1022, Extension = "zip", MimeType = "ZIP compression file format"},
                new BlobTypeItem { Id = 20, TypeNumber = 1023, Extension = "rar", MimeType = "RAR compression file format"},
                new BlobTypeItem { Id = 21, TypeNumber = 1024, Extension = "swf", MimeType = "SWF vector graphics"},
                new BlobTypeItem { Id = 22, TypeNumber = 1014, Extension = "doc", MimeType = "Microsoft Word file"},
                new BlobTypeItem { Id = 23, TypeNumber = 1021, Extension = "msg", MimeType = "Microsoft Outlook message file"},
                new BlobTypeItem { Id = 24, TypeNumber = 1025, Extension = "pdf", MimeType = "PDF file"},
                new BlobTypeItem { Id = 25, TypeNumber = 1026, Extension = "pdf", MimeType = "PDF file"},
                new BlobTypeItem { Id = 26, TypeNumber = 11, Extension = "jpeg", MimeType = "JPEG Image file"},
                new BlobTypeItem { Id = 27, TypeNumber = 1002, Extension = "jpeg", MimeType = "JPEG Image file"},
                new BlobTypeItem { Id = 28, TypeNumber = -2147483391, Extension = "jpeghead", MimeType = "JPEGHEAD"},
                new BlobTypeItem { Id = 29, TypeNumber = -2147483393, Extension = "tiffhead", MimeType = "TIFFHEAD"},
                new BlobTypeItem { Id = 30, TypeNumber = 2, Extension = "tiff", MimeType = "TIFF File"},
                new BlobTypeItem { Id = 31, TypeNumber = 1027, Extension = "html", MimeType = "HTML File"},
                new BlobTypeItem { Id = 32, TypeNumber = 8, Extension = "pdf", MimeType = "PDF file"},
                new BlobTypeItem { Id = 33, TypeNumber = 3, Extension = "txt", MimeType = "Text File"},
                new BlobTypeItem { Id = 34, TypeNumber = 9, Extension = "html", MimeType = "HTML File"},
            };
        }
    }
}
