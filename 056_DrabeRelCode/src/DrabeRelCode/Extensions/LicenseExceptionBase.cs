namespace DrabeRelCode.Extensions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Base exception for license failures, carrying a reason, the licensed type and the instance involved.
    /// </summary>
    internal class LicenseExceptionBase : Exception
    {
        private readonly upnmjz reason;
        private Type licensedType;
        private object instance;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseExceptionBase"/> class.
        /// </summary>
        public LicenseExceptionBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseExceptionBase"/> class.
        /// </summary>
        /// <param name="message">The message to display.</param>
        public LicenseExceptionBase(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseExceptionBase"/> class.
        /// </summary>
        /// <param name="message">The message to display.</param>
        /// <param name="innerException">The exception that caused this exception.</param>
        public LicenseExceptionBase(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseExceptionBase"/> class.
        /// </summary>
        /// <param name="reason">The <see cref="upnmjz"/> to return in <see cref="Reason"/>.</param>
        public LicenseExceptionBase(upnmjz reason)
            : base(upnmkh.xtnqvb(reason))
        {
            this.reason = reason;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseExceptionBase"/> class.
        /// </summary>
        /// <param name="reason">The <see cref="upnmjz"/> to return in <see cref="Reason"/>.</param>
        /// <param name="innerException">The exception that caused this exception.</param>
        public LicenseExceptionBase(upnmjz reason, Exception innerException)
            : base(upnmkh.xtnqvb(reason), innerException)
        {
            this.reason = reason;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseExceptionBase"/> class.
        /// </summary>
        /// <param name="type">The type causing the license exception.</param>
        /// <param name="instance">The instance that triggered the license exception.</param>
        /// <param name="message">The message to display.</param>
        public LicenseExceptionBase(Type type, object instance, string message)
            : base(message)
        {
            this.licensedType = type;
            this.instance = instance;
            this.reason = upnmjz.rwjokx;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseExceptionBase"/> class.
        /// </summary>
        /// <param name="type">The type causing the license exception.</param>
        /// <param name="instance">The instance that triggered the license exception.</param>
        /// <param name="message">The message to display.</param>
        /// <param name="innerException">The exception that caused this exception.</param>
        public LicenseExceptionBase(Type type, object instance, string message, Exception innerException)
            : base(message, innerException)
        {
            this.licensedType = type;
            this.instance = instance;
            this.reason = upnmjz.rwjokx;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseExceptionBase"/> class.
        /// </summary>
        /// <param name="info">The serialization info context for this instance.</param>
        /// <param name="context">The streaming context for this instance.</param>
        protected LicenseExceptionBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.reason = (upnmjz)info.GetInt32(upnmti.vjwmtr(upnrhr.qvqupl("\0\0\0", 59215), upnrho.qvqupb(129)));
            this.instance = info.GetValue(upnmti.vjwmtr(upnrhr.qvqupl("\0\0", 63336), upnrho.qvqupb(134)), typeof(object));
            this.licensedType = (Type)info.GetValue(upnmti.vjwmtr(upnrhr.qvqupl("\0\0\0\0", 57830), upnrho.qvqupb(135)), typeof(Type));
        }

        /// <summary>
        /// Gets the reason of the license failure.
        /// </summary>
        public upnmjz Reason
        {
            get
            {
                return this.reason;
            }
        }

        /// <summary>
        /// Gets the <see cref="Type"/> of the licensed item.
        /// </summary>
        public Type LicensedType
        {
            get
            {
                return this.licensedType;
            }
        }

        /// <inheritdoc />
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(upnmti.vjwmtr(upnrhr.qvqupl("\0\0\0\0\0", 61158), upnrho.qvqupb(139)), this.instance);
            info.AddValue(upnmti.vjwmtr(upnrhr.qvqupl("\0\0\0\0", 60708), upnrho.qvqupb(140)), this.licensedType);
            info.AddValue(upnmti.vjwmtr(upnrhr.qvqupl("\0\0\0", 58000), upnrho.qvqupb(142)), (int)this.reason, typeof(int));
        }
    }
}
