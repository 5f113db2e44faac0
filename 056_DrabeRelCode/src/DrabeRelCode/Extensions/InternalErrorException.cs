/*
 * Exception whose SendError helper throws a new instance with the given message; StackTrace and
 * byteStr both return the message instead of a call stack, and byteErr is always null.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class InternalErrorException : Exception
    {
        public static void SendError(string message)
        {
            throw new InternalErrorException(message);
        }

        public InternalErrorException( )
        {
        }

        public InternalErrorException( string message )
        : base(message)
        {
        }

        public byte[] byteErr => null;

        public override string StackTrace => Message;

        public string byteStr => Message;
    }
}
