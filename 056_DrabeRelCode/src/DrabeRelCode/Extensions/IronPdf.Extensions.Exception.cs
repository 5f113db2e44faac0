/*
 * Exception type whose static kbvmcb builds and throws one with the given message; StackTrace is
 * overridden to return the message, as fwhtum does, and fwhtul always returns null.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    sealed class shyfwo : Exception
    {
        public static void kbvmcb(string message)
        {
            throw new shyfwo(message);
        }

        public shyfwo()
        {
        }

        public shyfwo(string message) : base(message)
        {
        }

        public byte[] fwhtul
        {
            get { return null; }
        }

        public override string StackTrace
        {
            get { return Message; }
        }

        public string fwhtum
        {
            get { return Message; }
        }
    }
}
