/*
 * Describes one print job: target printer, file data and name, copy count, watermark and label
 * type, all plain settable values.
 */
using System;

namespace Fusion.Inscribe.Printing.Model
{
    public class PrintRequest
    {
        private string _Type;
        private string _PrinterName;
        private string _FileData;
        private string _FileName;
        /// <summary>
        /// Copies starts at zero and no range is enforced, so nothing here guarantees a positive
        /// count.
        /// </summary>
        private int _Copies;
        private string _Watermark;
        private string _LabelType;

        public string Type { get => _Type; set => _Type = value; }

        public string PrinterName { get => _PrinterName; set => _PrinterName = value; }
        public string FileData { get => _FileData; set => _FileData = value; }
        public string FileName { get => _FileName; set => _FileName = value; }
        public int Copies { get => _Copies; set => _Copies = value; }
        public string Watermark { get => _Watermark; set => _Watermark = value; }
        public string LabelType { get => _LabelType; set => _LabelType = value; }
    }
}
