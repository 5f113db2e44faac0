/*
 * Exception type that carries only a message.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    sealed class shyfwu : Exception
    {
        public shyfwu(string message) : base(message)
        {
        }
    }
}
