/*
 * Internal exception under BarcodeRequestException, so handlers catching that base also catch it;
 * both constructors require a message.
 */
using System;


namespace Iron.BarCode.Extensions;
#nullable enable

    internal class BarcodeProcessingException : BarcodeRequestException
    {
        public BarcodeProcessingException(string message) : base(message)
        { }
        public BarcodeProcessingException(string message, System.Exception innerException) : base(message, innerException)
        { }
    }
