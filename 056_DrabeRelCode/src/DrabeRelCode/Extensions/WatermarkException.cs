/*
 * Exception type with a static Throw helper that always throws it. StackTrace and ImageData both
 * return Message, and Image is always null.
 */
using System;

namespace DrabeRelCode.Extensions
{
    sealed class WatermarkException : Exception
    {
        public static void Throw(string message)
        {
            throw new WatermarkException(message);
        }
        public WatermarkException() { }
        public WatermarkException(string message) : base(message) { }
        public byte[] Image => null;
        /// <summary>
        /// Because of this override, code reading StackTrace gets the message text instead of the
        /// call stack.
        /// </summary>
        public override string StackTrace => Message;
        public string ImageData => Message;
    }
}
