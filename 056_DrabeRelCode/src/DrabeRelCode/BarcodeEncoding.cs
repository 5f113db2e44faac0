using System;
using System.Linq;

namespace DrabeRelCode
{
    /// <summary>
    /// All barcode encodings or Character set to encode or decode
    /// </summary>
    [Flags]
    public enum BarcodeEncoding
    {
        /// <summary>
        /// No Barcode/QR encoding, equivalent to AUTO for older versions
        /// </summary>
        None = 0,
        /// <summary>
        /// 2D Aztec
        /// </summary>
        Aztec = 1,
        /// <summary>
        /// 1D Codabar
        /// </summary>
        Codabar = 2,
        /// <summary>
        /// 1D Code 39
        /// </summary>
        Code39 = 4,
        /// <summary>
        /// 1D Code 93
        /// </summary>
        Code93 = 8,
        /// <summary>
        /// 1D Code 128
        /// </summary>
        Code128 = 16,
        /// <summary>
        /// Also known as ***GS1 DataBar*** is a family of barcodes derived from the 14-digit ***EAN/UPC*** barcode standard. DataBar extends beyond the original EAN/UPC 14-digit barcode. 
        /// </summary>
        Databar = 32,
        /// <summary>
        /// "GS1 DataBar Expanded" encoding
        /// </summary>
        DatabarExpanded = 64,
        /// <summary>
        /// A matrix of tiny squares is the heart of the ***Data Matrix*** barcode, which can be read instantly by a cell phone or laser reader. Data Matrix has been the standard for business needs, such as large mail drops.
        /// </summary>
        DataMatrix = 128,
        /// <summary>
        /// ***EAN-8*** is an EAN/UPC symbology barcode type that is used on small products 
        /// </summary>
        EAN8 = 256,
        /// <summary>
        /// ***EAN-13***  is a subset of the GS1 system of barcodes, which include EAN-8 and EAN-2 or EAN-5 symbols used for track and trace of trade items.
        /// </summary>
        EAN13 = 512,
        /// <summary>
        /// ***Interleaved 2 of 5*** is a compact numeric-only barcode that encodes digit pairs using bars and spaces.
        /// </summary>
        ITF = 1024,
        /// <summary>
        /// 2D ***MaxiCode*** is a matrix barcode format that is cross between a linear one-dimensional and two-dimensional barcode symbol and defined by ISO/IEC 16023.
        /// </summary>
        MaxiCode = 2048,
        /// <summary>
        /// 2D ***PDF417*** is a stacked linear barcode format used in a variety of applications, such as transport, identification cards, and inventory management.
        /// </summary>
        PDF417 = 4096,
        /// <summary>
        /// 2D ***QR*** is two-dimensional barcode that is used in item tracking
        /// </summary>
        QRCode = 8192,
        /// <summary>
        /// ***UPC-A*** is a barcode that is widely used across North America to track trade items in stores
        /// </summary>
        UPCA = 16384,
        /// <summary>
        /// ***UPC-E***  is a variation of UPC-A. It has been widely used in North America on small packages and novelty items.
        /// </summary>
        UPCE = 32768,
        /// <summary>
        /// In the year 2000, the ***Micro QR Code*** was specified in Annex 2 of JIS X 0510. The "Micro QR Code" enlarged 2-dimensional code space is self-contained in the inner area of the 2-dimensional code, whereas the Micro QR Code is significantly smaller.
        /// </summary>
        MicroQRCode = 65536,
        /// <summary>
        /// ***Rectangular Micro QR Code*** is used to replace a shorter storage method.
        /// </summary>
        RMQRCode = 131072,
        /// <summary>
        /// _**Plessey**_ barcode is a bar code with characters that contain four bars and four spaces in which the width of the bar or space is either one or two modules in width per on the '0' or '1'.
        /// </summary>
        Plessey = 524288,
        /// <summary>
        /// _**Modified Plessey**_ barcode is a bar code with characters that contain four bars and four spaces in which the width of the bar or space is either one or two modules in width per on the '0' or '1'.
        /// </summary>
        MSI = 1048576,
        /// <summary>
        /// _**IMb**_ barcode is the linear barcode symbology of the United States Postal Service (USPS) - has no checksum validation.
        /// </summary>
        /// <remarks>
        /// FACTS: The Intelligent Mail barcode would allow the close tracking of letter mail which is not currently available to customers unless they incur the extra expense of using Confirm Service or Certified Mail.
        ///        This system could replace Confirm, and possibly bring a consumer both the certainty of their previous First Class Service while providing the same level of tracking services.
        ///        Standard First Class Mail contains no trackable barcode, mostly Periodicals and Standard Mail sent under the USPS Sectional Center Facilities (SCF) Full Service program utilize a variation of the IMB, but Presorted and Marketing Mail do not.
        ///       https://ribbs.usps.gov/onecodesolution/TECHNICAL_RESOURCES/tools/encoder.cfm
        /// </remarks>
        IntelligentMail = 2097152, 
        /// <summary>
        /// "Code 128GS1" encoding
        /// </summary>
        Code128GS1 = 4194304,

        #region Barcodes Groups 
        /// <summary>
        /// This is the sum of all linear/stacked types of barcodes and should not be used as the value for the "BarcodeEncoding" parameter 
        /// </summary>
        AllOneDimensional = 51070,
        /// <summary>
        /// This is the sum of all two-dimensional types of barcodes and should not be used as the value for the "BarcodeEncoding" parameter 
        /// </summary>
        AllTwoDimensional = 211073,
        /// <summary>
        /// This is the sum of 'AllOneDimensional' and 'AllTwoDimensional' types of barcodes and should not be used as the value for the "BarcodeEncoding" parameter 
        /// </summary>
        All = 262143
        #endregion
    };
}
