/*
 * Exception type that carries only a message.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    sealed class shyfwx : Exception
    {
        public shyfwx(string message) : base(message)
        {
        }
    }
}
