/*
 * Plain exception type that passes a message and an optional inner exception to System.Exception,
 * adding no state or behaviour.
 */
using System;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{
    internal class RuntimeSetupException : System.Exception
    {
        public RuntimeSetupException()
        {
        }
        public RuntimeSetupException(string message) : base(message)
        {
        }
        public RuntimeSetupException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
