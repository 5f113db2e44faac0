/*
 * A data contract holding either a result or an AlibabaProxyException; callers check for the
 * exception by calling ThrowIfExistException.
 */
using System;
using System.Runtime.Serialization;

namespace LORRADEX
{
    [DataContract]
    public class AlibabaResult<T> where T : class
    {
        [DataMember]
        public T Result { get; set; }

        [DataMember]
        public AlibabaProxyException Exception { get; set; }

        public void ThrowIfExistException()
        {
            if (Exception != null)
            {
                // The throw is a plain Exception carrying only the reason text, so the original
                // exception type is not restored.
                throw new Exception(Exception.Reason);
            }
        }
    }
}
