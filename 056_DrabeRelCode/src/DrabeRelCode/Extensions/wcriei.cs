using System;
using System.Runtime.ExceptionServices;
using System.Security;
#if !NETSTANDARD1_3 && !NETSTANDARD1_6
using System.Runtime.Serialization;
using System.Security.Permissions;
#endif // !NETSTANDARD1_3 && !NETSTANDARD1_6

namespace DrabeRelCode.Extensions
{
    internal class wcriei : System.Exception
    {
        private readonly wcrilm errorCode;
        private Type targetType;
        private object targetValue;

        public wcrilm spkrsr { get { return this.errorCode; } }
        public Type spkrss { get { return this.targetType; } }

        public wcriei()
            : base()
        {
        }

        public wcriei(string message)
            : base(message)
        {
        }

        public wcriei(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public wcriei(wcrilm code)
            : base(wcrilu.bcpcmu(code))
        {
            this.errorCode = code;
        }

        public wcriei(wcrilm code, Exception innerException)
            : base(wcrilu.bcpcmu(code), innerException)
        {
            this.errorCode = code;
        }

        public wcriei(Type type, object value, string message)
            : base(message)
        {
            this.targetType = type;
            this.targetValue = value;
            this.errorCode = wcrilm.InternalError;
        }

        public wcriei(Type type, object value, string message, Exception innerException)
            : base(message, innerException)
        {
            this.targetType = type;
            this.targetValue = value;
            this.errorCode = wcrilm.InternalError;
        }

#if !NETSTANDARD1_3 && !NETSTANDARD1_6
        protected wcriei(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.errorCode = (wcrilm)info.GetInt32(nameof(errorCode));
            this.targetValue = info.GetValue(nameof(targetValue), typeof(object));
            this.targetType = (Type)info.GetValue(nameof(targetType), typeof(Type));
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(errorCode), (int)this.errorCode, typeof(int));
            info.AddValue(nameof(targetValue), this.targetValue);
            info.AddValue(nameof(targetType), this.targetType);
        }
#endif // !NETSTANDARD1_3 && !NETSTANDARD1_6
    }
}
