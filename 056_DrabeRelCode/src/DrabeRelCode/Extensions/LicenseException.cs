/*
 * Exception that carries an error code and, optionally, the type and object tied to a failure.
 * Constructors that take a code build the message from it through shycoq.mrvacc. The
 * type-and-object constructors set one fixed code instead. Constructors that take only a message
 * leave the code at its default value. GetObjectData writes the code, type and object alongside
 * the base data, and the protected constructor reads three values back when the exception is
 * deserialized.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    internal class LicenseException : Exception
    {
        private readonly shycoi errorCode;
        private Type relatedType;
        private object relatedObject;

        public LicenseException()
        {
        }

        public LicenseException(string message)
            : base(message)
        {
        }

        public LicenseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public LicenseException(shycoi code)
            : base(shycoq.mrvacc(code))
        {
            errorCode = code;
        }

        public LicenseException(shycoi code, Exception innerException)
            : base(shycoq.mrvacc(code), innerException)
        {
            errorCode = code;
        }

        public LicenseException(Type type, object instance, string message)
            : base(message)
        {
            relatedType = type;
            relatedObject = instance;
            // Every exception built from a type and object gets this same code, whatever the
            // message.
            errorCode = (shycoi)shyhmb.dpdmfl(73);
        }

        public LicenseException(Type type, object instance, string message, Exception innerException)
            : base(message, innerException)
        {
            relatedType = type;
            errorCode = (shycoi)shyhmb.dpdmfl(73);
            relatedObject = instance;
        }

        protected LicenseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The code is read as an int and cast back, matching the int form in which
            // GetObjectData stores it.
            errorCode = (shycoi)info.GetInt32(shycxr.jhdhry(shyhme.dpdmfv(null, 60990), shyhmb.dpdmfl(130)));
            relatedObject = info.GetValue(shycxr.jhdhry(shyhme.dpdmfv(null, 59750), shyhmb.dpdmfl(135)), typeof(object));
            relatedType = (Type)info.GetValue(shycxr.jhdhry(shyhme.dpdmfv(null, 61878), shyhmb.dpdmfl(136)), typeof(Type));
        }

        public shycoi ErrorCode
        {
            get
            {
                return errorCode;
            }
        }

        public Type RelatedType
        {
            get
            {
                return relatedType;
            }
        }

        /// <summary>
        /// Callers must hold the serialization formatter permission before the state is written.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(shycxr.jhdhry(shyhme.dpdmfv(null, 62681), shyhmb.dpdmfl(140)), relatedObject);
            info.AddValue(shycxr.jhdhry(shyhme.dpdmfv(null, 63614), shyhmb.dpdmfl(141)), (object)relatedType);
            // Stored as an explicit int so the deserializing constructor can read it with
            // GetInt32.
            info.AddValue(shycxr.jhdhry(shyhme.dpdmfv(null, 63457), shyhmb.dpdmfl(143)), (object)(int)errorCode, typeof(int));
        }
    }
}
