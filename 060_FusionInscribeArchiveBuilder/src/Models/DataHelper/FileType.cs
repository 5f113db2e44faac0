using System.Collections.Generic;

namespace Fusion.Inscribe.ArchiveBuilder.Models.DataHelper
{
    /// <summary>
    /// Values are explicit and not contiguous: 3 and 9 are unassigned. Keep existing numbers when
    /// adding members. Casting an int such as 3 does not fail; it yields an unnamed FileType value.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// PDF Document File type
        /// </summary>
        PDF = 0,

        /// <summary>
        /// PNG File type
        /// </summary>
        PNG = 1,

        /// <summary>
        /// JPEG File type
        /// </summary>
        JPEG = 2,
        EML = 4,  // E-Mail File type
        TIFF = 5,  // TIFF  File type
        DOCX = 6,  // DOCX Document File type
        DOC = 7,  // DOC Document File type
        HTML = 8,  // HTML  File type
        NA = 10,  // N/A
        JPEGHEAD = 11,  // JPEG With Head Value (VF.BDAT field)
        TIFFHEAD = 12,  // TIFF With Head Value (VF.BDAT field)
        PCL = 13,  // PCL File type
        MSG = 14,  // MSG File type
        XML = 15,  // XML File type
        EXIF = 16,  // EXIF File type
        RAW = 17,  // RAW File type
        GIF = 18,  // GIF File type
        WEBP = 19,  // WEBP File type
        DWG = 20,  // DWG File type
        PSD = 21,  // Photoshop File Format
        PCX = 22,  // Paintbrush Documents
        MDB = 23,  // Microsoft Access File Format
        XLS = 24,  // Microsoft Excel
        PPT = 25,  // Microsoft PowerPoint
        XLSX = 26, // OOXML Excel
        PPTX = 27, // OOXML PowerPoint
        PST = 28,  // Microsoft Outlook
        ZIP = 29,  // Compressed Zip Files
        RAR = 30,  // Compressed Rar FIles
        SWF = 31,  // Small Web Objects
        EPUB = 32,  // Electronic PUblications
        /// <summary>
        /// This member is separate from HTML (8), so a check for HTML does not match it.
        /// </summary>
        HTM = 33,  // HTM  File type
        RTF = 34,  // RTF  File type
        /// <summary>
        /// Maps to "7z", because a C# identifier cannot begin with a digit.
        /// </summary>
        SEVENZIP = 35,  // 7Zip  File type
        DWF = 36,  // DWF  File type
        TXT = 37,  // Text File type
        CSV = 38,  // CSV Text file
        MD = 39,  // Markdown file
        ODT = 40,  // Open Document Text
    }
    public static class FileTypeHelper
    {
        private static readonly Dictionary<FileType, string> _fileTypeToExtensionMap = new Dictionary<FileType, string>
        {
            { FileType.PDF,       "pdf"  }, { FileType.MSG,       "msg"  }, { FileType.XML,       "xml"  },
            { FileType.EML,       "eml"  }, { FileType.DOC,       "doc"  }, { FileType.DOCX,      "docx" },
            { FileType.HTML,      "html" }, { FileType.RAW,       "raw"  }, { FileType.GIF,       "gif"  },
            { FileType.WEBP,      "webp" }, { FileType.DWG,       "dwg"  }, { FileType.PSD,       "psd"  },
            { FileType.PCX,       "pcx"  }, { FileType.MDB,       "mdb"  }, { FileType.XLS,       "xls"  },
            { FileType.PPT,       "ppt"  }, { FileType.XLSX,      "xlsx" }, { FileType.PPTX,      "pptx" },
            { FileType.PST,       "pst"  }, { FileType.ZIP,       "zip"  }, { FileType.RAR,       "rar"  },
            { FileType.SWF,       "swf"  }, { FileType.EPUB,      "epub" }, { FileType.HTM,       "htm"  },
            { FileType.SEVENZIP,  "7z"   }, { FileType.DWF,       "dwf"  }
        };

        /// <summary>
        /// Returns false for the members without an entry, such as the image types, PCL and NA.
        /// </summary>
        public static bool TryGetExtension(FileType fileType, out string extension)
        {
            return _fileTypeToExtensionMap.TryGetValue(fileType, out extension);
        }
    }
}
