using System;

namespace Iron.BarCode.Extensions;
#nullable enable

    /// <summary>
    /// Exception is raised when an invalid operation involving image data of type byte[] is entered.
    /// </summary>
    internal class InvalidImageByteArrayException : BarcodeRequestException
    {
        /// <summary>
        /// BarcodeRequestException handlers catch this, unlike ImageInputException, which derives
        /// from System.Exception.
        /// </summary>
        public InvalidImageByteArrayException(string message) : base(message)
        {
        }

        public InvalidImageByteArrayException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
