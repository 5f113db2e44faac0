/*
 * Holds twelve shared NamedKey values, each built once when the type is initialized from the
 * string that StringDecryptor.Decrypt returns for its own integer argument. Callers only read the
 * static fields, and nothing here can replace them.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class NamedKeys
    {
        /// <summary>
        /// Being static readonly, each key can only be assigned in the static constructor below.
        /// </summary>
        public static readonly NamedKey Key1;

        public static readonly NamedKey Key2;

        public static readonly NamedKey Key3;

        public static readonly NamedKey Key4;

        public static readonly NamedKey Key5;

        public static readonly NamedKey Key6;

        public static readonly NamedKey Key7;

        public static readonly NamedKey Key8;

        public static readonly NamedKey Key9;

        public static readonly NamedKey Key10;

        public static readonly NamedKey Key11;

        public static readonly NamedKey Key12;

        /// <summary>
        /// Being protected on an abstract class, this constructor can be called only by a derived
        /// type.
        /// </summary>
        protected NamedKeys()
        {
        }

        /// <summary>
        /// Runs once, before the first use of any field, so all twelve keys are set together; if
        /// any Decrypt call throws, the type fails to initialize.
        /// </summary>
        static NamedKeys()
        {
            Key1 = new NamedKey(StringDecryptor.Decrypt("", 61338));
            Key2 = new NamedKey(StringDecryptor.Decrypt("", 59750));
            Key3 = new NamedKey(StringDecryptor.Decrypt("", 60001));
            Key4 = new NamedKey(StringDecryptor.Decrypt("", 59882));
            Key5 = new NamedKey(StringDecryptor.Decrypt("", 60514));
            Key6 = new NamedKey(StringDecryptor.Decrypt("", 57462));
            Key7 = new NamedKey(StringDecryptor.Decrypt("", 57919));
            Key8 = new NamedKey(StringDecryptor.Decrypt("", 58606));
            Key9 = new NamedKey(StringDecryptor.Decrypt("", 62210));
            Key10 = new NamedKey(StringDecryptor.Decrypt("", 58194));
            Key11 = new NamedKey(StringDecryptor.Decrypt("", 61848));
            Key12 = new NamedKey(StringDecryptor.Decrypt("", 60292));
        }
    }
}
