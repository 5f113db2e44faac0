/*
 * Plain exception type that hands a message and an optional inner exception straight to
 * System.Exception, adding no state or behaviour.
 */
using System;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{
    internal class DeploymentException : System.Exception
    {
        public DeploymentException()
        {
        }
        public DeploymentException(string message) : base(message)
        {
        }
        public DeploymentException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
