/*
 * Exception type carrying the three usual Exception constructors; upnond and upnone throw it when
 * the finder returns null for a certificate.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnonf
        : Exception
    {
        public upnonf()
            : base()
        {
        }

        public upnonf(
            string message)
            : base(message)
        {
        }

        public upnonf(
            string message,
            Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
