/*
 * Turns an exception into a serializable data contract that keeps only its message, as Reason, so
 * it can be carried in AlibabaResult.
 */
using System;
using System.Runtime.Serialization;

namespace LORRADEX
{
    public static class AlibabaProxyExceptionHelper
    {
        /// <summary>
        /// The stack trace, exception type and inner exception are dropped; only Message is copied.
        /// </summary>
        public static AlibabaProxyException ToAlibabaException(this Exception exception)
        {
            return new AlibabaProxyException(exception.Message);
        }
    }

    [DataContract]
    public class AlibabaProxyException
    {
        public AlibabaProxyException(string message)
        {
            Reason = message;
        }

        [DataMember]
        public string Reason { get; private set; }
    }
}
