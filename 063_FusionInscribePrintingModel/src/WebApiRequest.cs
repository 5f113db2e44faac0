/*
 * Bundles a request's id, type, Configuration, barcode data, data payload and document type; all
 * members are plain get/set pairs.
 */
using System;

namespace Fusion.Inscribe.Printing.Model
{
    public class WebApiRequest
    {
        private string _id;
        private string _type;
        /// <summary>
        /// Config holds a reference to a Configuration object, so changes made to that object
        /// through either reference are visible to both.
        /// </summary>
        private Configuration _config;
        private string _barcodeData;
        private string _data;
        private string _documentType;

        public string ID { get => _id; set => _id = value; }
        public string Type { get => _type; set => _type = value; }
        public Configuration Config { get => _config; set => _config = value; }
        public string BarcodeData { get => _barcodeData; set => _barcodeData = value; }
        public string Data { get => _data; set => _data = value; }
        public string DocumentType { get => _documentType; set => _documentType = value; }
    }
}
