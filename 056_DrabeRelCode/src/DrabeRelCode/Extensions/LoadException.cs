/*
 * Sealed internal exception derived from wcrlyi; its constructors pass nothing, a message, or a
 * message and inner exception unchanged to the base.
 */
using System;
using System.Drawing.Imaging;
using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions
{
    internal sealed class LoadException : wcrlyi
    {

        public LoadException() : base()
        {
        }

        public LoadException(string message)
            : base(message)
        {
        }

        public LoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }


    }

}
