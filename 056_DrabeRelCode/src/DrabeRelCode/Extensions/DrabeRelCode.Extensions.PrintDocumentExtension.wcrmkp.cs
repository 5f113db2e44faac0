/*
 * Abstract writer whose Create factory returns a new wcrmkq; subclasses implement Write, and
 * Settings reads and writes one field without checks.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class StreamWriterBase {
        private wcrmks settings;

        public abstract void Write(System.IO.Stream stream);

        internal StreamWriterBase() {
        }

        public static StreamWriterBase Create() {
            return new wcrmkq();
        }

        public wcrmks Settings {
            get {
                return settings;
            }
            set {
                settings = value;
            }
        }
    }
}
