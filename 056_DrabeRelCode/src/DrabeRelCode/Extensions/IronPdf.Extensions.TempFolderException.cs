/*
 * Exception type that carries only a message.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    sealed class shyfww : Exception
    {
        public shyfww(string message) : base(message)
        {
        }
    }
}
