/*
 * Exception type that carries only a message.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    sealed class shyfwv : Exception
    {
        public shyfwv(string message) : base(message)
        {
        }
    }
}
