/*
 * Declares three exception types. Two subclasses of BarcodeExtensionException separate loading
 * failures from settings failures, and a general one derives directly from Exception.
 */
using System;
using Microsoft.Extensions.Configuration;

namespace Iron.BarCode.Extensions
{
    class ExtensionLoadException : BarcodeExtensionException
    {
        public ExtensionLoadException(string message) : base(message)
        {
        }

        public ExtensionLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
    class ExtensionSettingsException : BarcodeExtensionException
    {
        public ExtensionSettingsException(string message) : base(message)
        {
        }

        public ExtensionSettingsException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
    /// <summary>
    /// Derives from Exception rather than BarcodeExtensionException, so handlers that catch that
    /// base type do not catch this one.
    /// </summary>
    class ExtensionGeneralException : Exception
    {
        public ExtensionGeneralException()
        {
        }

        public ExtensionGeneralException(string message) : base(message)
        {
        }

        public ExtensionGeneralException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
