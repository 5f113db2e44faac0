/*
 * Exception type that carries only a message.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    sealed class shyfwt : Exception
    {
        public shyfwt(string message) : base(message)
        {
        }
    }
}
