/*
 * Defines a fixed set of error codes as static upnotm values. UnknownError is built directly from
 * its code string, and every other entry comes from calling qeamji on UnknownError with its own
 * code string. Each string carries a numbered code, and the thousands digit marks its group: 2xxx
 * reading, 3xxx creation, 4xxx licensing, 5xxx settings, 6xxx flow, 0xxx files and 8xxx other. The
 * static initializers build all values once, in declaration order.
 */
using System;

namespace DrabeRelCode.Extensions
{

    /// <summary>
    /// Every member is static, so callers read an entry as ExceptionCodes.Name without creating an
    /// instance.
    /// </summary>
    internal abstract class ExceptionCodes
    {
        /// <summary>
        /// General Exception
        /// </summary>
        public static readonly upnotm UnknownError = new upnotm("BCEX-1001-Unknown-Error");
        /// <summary>
        /// Read Operation Ex.
        /// </summary>
        public static readonly upnotm EmptyReadRequest = UnknownError.qeamji("BCEX-2001-Empty-Read-Request");
        /// <summary>
        /// Static field initializers run top to bottom. UnknownError must therefore stay declared
        /// above every entry that calls qeamji on it, or it would still be null when those
        /// initializers run.
        /// </summary>
        public static readonly upnotm MissingBarcodeArea = UnknownError.qeamji("BCEX-2002-Missing-Barcode-Area");
        public static readonly upnotm NullReadInput = UnknownError.qeamji("BCEX-2003-Null-Read-Input");
        /// <summary>
        /// The read codes run from 2001 to 2004, so a new read code would take the next free
        /// number, 2005.
        /// </summary>
        public static readonly upnotm GenericBarcodeReadIssue = UnknownError.qeamji("BCEX-2004-Generic-Barcode-Read-Issue");
        /// <summary>
        /// Write Operation Ex.
        /// </summary>
        public static readonly upnotm GenericCreationException = UnknownError.qeamji("BCEX-3001-Generic-Creation-Exception");
        /// <summary>
        /// The creation codes are numbered 3001 upward without gaps, through 3020, and their order
        /// in the list follows the numbers.
        /// </summary>
        public static readonly upnotm EmptyCreationRequest = UnknownError.qeamji("BCEX-3002-Empty-Creation-Request");
        public static readonly upnotm EncryptionFormatNotSupported = UnknownError.qeamji("BCEX-3003-Encryption-Format-Not-Supported");
        public static readonly upnotm GenericBarcodeCreationException = UnknownError.qeamji("BCEX-3004-Generic-Barcode-Creation-Exception");
        public static readonly upnotm BarcodeValueNull = UnknownError.qeamji("BCEX-3005-Barcode-Value-Null");
        public static readonly upnotm BarcodeValueTooLong = UnknownError.qeamji("BCEX-3006-Barcode-Value-Too-Long");
        public static readonly upnotm BarcodeBadFormat = UnknownError.qeamji("BCEX-3007-Barcode-Bad-Format");
        public static readonly upnotm OutOfRangeWidth = UnknownError.qeamji("BCEX-3008-Out-Of-Range-Width");
        public static readonly upnotm OutOfRangeHeight = UnknownError.qeamji("BCEX-3009-Out-Of-Range-Height");
        public static readonly upnotm OutOfRangeMargins = UnknownError.qeamji("BCEX-3010-Out-Of-Range-Margins");
        public static readonly upnotm ImageCustomLogoHadError = UnknownError.qeamji("BCEX-3011-Image-Custom-Logo-Had-Error");
        public static readonly upnotm ImageCustomLogoNotFound = UnknownError.qeamji("BCEX-3012-Image-Custom-Logo-Not-Found");
        public static readonly upnotm LoadingConfigHadError = UnknownError.qeamji("BCEX-3013-Loading-Config-Had-Error");
        public static readonly upnotm ConfigNotFound = UnknownError.qeamji("BCEX-3014-Config-Not-Found");
        public static readonly upnotm SvgHadError = UnknownError.qeamji("BCEX-3015-SVG_Had_Error");
        public static readonly upnotm SvgNotFound = UnknownError.qeamji("BCEX-3016-SVG-Not-Found");
        public static readonly upnotm ValueHasWrongChecksum = UnknownError.qeamji("BCEX-3017-Value-Has-Wrong-Checksum");
        public static readonly upnotm ProdAndDataCodeMismatch = UnknownError.qeamji("BCEX-3018-Prod-And-Data-Code-Mismatch");
        public static readonly upnotm Fnc1NotAllowed = UnknownError.qeamji("BCEX-3019-FNC1-Not-Allowed");
        public static readonly upnotm BadCharEncoding = UnknownError.qeamji("BCEX-3020-Bad-Char-Encoding");
        /// <summary>
        /// License Ex.
        /// </summary>
        public static readonly upnotm GenericLicenseException = UnknownError.qeamji("BCEX-4001-Generic-License-Exception");
        /// <summary>
        /// The licensing codes form the 4xxx block, 4001 to 4004, and each is derived from
        /// UnknownError like the rest.
        /// </summary>
        public static readonly upnotm TrialLicenseException = UnknownError.qeamji("BCEX-4002-Trial-License-Exception");
        public static readonly upnotm FeatureNotCoveredByLicense = UnknownError.qeamji("BCEX-4003-Feature-Not-Covered-by-License"); 
        public static readonly upnotm FeatureNotSupportedInFreeTrial = UnknownError.qeamji("BCEX-4004-This-Feature-Not-Supported-in-Free-Trial");     
        /// <summary>
        /// Settings Ex.
        /// </summary>   
        public static readonly upnotm GenericSettingException = UnknownError.qeamji("BCEX-5001-Generic-Setting-Exception");
        /// <summary>
        /// The settings codes, including IoError at 5004, use the 5xxx block.
        /// </summary>
        public static readonly upnotm TooManyAttemptsToChangeOptions = UnknownError.qeamji("BCEX-5002-Too-Many-Attempt-To-Change-Options");
        public static readonly upnotm SuggestedOutOfRange = UnknownError.qeamji("BCEX-5003-Suggested-Out-Of-Range");
        public static readonly upnotm IoError = UnknownError.qeamji("BCEX-5004-IO-Error");
        /// <summary>
        /// General Flow
        /// </summary>      
        public static readonly upnotm GenericFlowException = UnknownError.qeamji("BCEX-6001-Generic-Flow-Exception");      
        public static readonly upnotm MissingDependency = UnknownError.qeamji("BCEX-6002-Missing-Dependency");
        /// <summary>
        /// Generic Exception
        /// </summary>
        public static readonly upnotm UserFileException = UnknownError.qeamji("BCEX-0001-User-File-Exception");
        /// <summary>
        /// The 0xxx file codes are declared after the 6xxx block, so declaration order does not
        /// follow numeric order. Only UnknownError coming first matters to the initializers.
        /// </summary>
        public static readonly upnotm SystemFileException = UnknownError.qeamji("BCEX-0002-System-File-Exception");
        /// <summary>
        /// Other Exception
        /// </summary>
        public static readonly upnotm GenericException = UnknownError.qeamji("BCEX-8001-Generic-Exception");
        /// <summary>
        /// Both 8xxx entries are derived from UnknownError, not from GenericException.
        /// </summary>
        public static readonly upnotm GenericOtherFlowException = UnknownError.qeamji("BCEX-8002-Generic-Flow-Exception");

        /// <summary>
        /// Because the constructor is protected, only derived types can call it. Together with
        /// abstract, this means no ExceptionCodes object can be created on its own.
        /// </summary>
        protected ExceptionCodes()
        {
        }
    }
}
