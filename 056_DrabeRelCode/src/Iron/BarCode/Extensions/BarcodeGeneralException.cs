/*
 * Internal exception deriving directly from Exception, with the standard empty, message and
 * message-plus-inner-exception constructors forwarding to the base.
 */
using System;

namespace Iron.BarCode.Extensions;
#nullable enable

    internal class BarcodeGeneralException : Exception
    {
        public BarcodeGeneralException()
        {
        }

        public BarcodeGeneralException(string? message) : base(message)
        {
        }

        public BarcodeGeneralException(string? message, Exception? innerException) : base(message, innerException)
        {
        }
    }
