using System.Collections.Generic;

namespace Fusion.Inscribe.ArchiveBuilder.Models.DataHelper
{
    /// <summary>
    /// The stored file formats. FileTypeHelper maps each one to a lowercase extension without a
    /// leading dot.
    /// </summary>
    public enum FileType
    {
        PDF,
        MSG,
        XML,
        EML,
        DOC,
        DOCX,
        HTML,
        RAW,
        GIF,
        WEBP,
        DWG,
        PSD,
        PCX,
        MDB,
        XLS,
        PPT,
        XLSX,
        PPTX,
        PST,
        ZIP,
        RAR,
        SWF,
        EPUB,
        HTM,
        /// <summary>
        /// Maps to "7z", because a C# identifier cannot begin with a digit.
        /// </summary>
        SEVENZIP,
        DWF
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
        /// Every enum member has an entry, so this returns false only for an integer cast to
        /// FileType that matches no member.
        /// </summary>
        public static bool TryGetExtension(FileType fileType, out string extension)
        {
            return _fileTypeToExtensionMap.TryGetValue(fileType, out extension);
        }
    }
}
