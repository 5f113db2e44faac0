/*
 * Event data for a received document, carrying its barcode text, its data text and its page images
 * as plain settable properties with no validation.
 */
namespace Fusion.Inscribe.Scanning.API
{
    using System;
    using System.Drawing;

    public class DocumentRecievedEventArgs : EventArgs
    {
        private string documentBarCode;
        private string documentData;
        private Bitmap[] image;

        public string DocumentBarCode
        {
            get {
                return this.documentBarCode;
            }
            set {
                this.documentBarCode = value;
            }
        }

        public string DocumentData
        {
            get {
                return this.documentData;
            }
            set {
                this.documentData = value;
            }
        }

        /// <summary>
        /// Get and set pass the same array reference through without copying, so the handler and
        /// the sender share it, and null is accepted.
        /// </summary>
        public Bitmap[] Image
        {
            get {
                return this.image;
            }
            set {
                this.image = value;
            }
        }
    }
}
