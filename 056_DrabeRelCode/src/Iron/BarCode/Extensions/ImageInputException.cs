using System;

namespace Iron.BarCode.Extensions;
#nullable enable

    /// <summary>
    /// Exception is raised when an Image Input fails to open or is invalid.
    /// </summary>
    internal class ImageInputException : System.Exception
    {
        /// <summary>
        /// This derives from System.Exception, so BarcodeRequestException handlers never catch
        /// image input failures.
        /// </summary>
        public ImageInputException()
        {
        }

        public ImageInputException(string message) : base(message)
        {
        }

        public ImageInputException(string message, Exception innerException) :
            base(message, innerException)
        {
        }
    }
