/*
 * Builds a string of a caller-supplied prefix followed by random bytes encoded in the shyciv
 * format, cut to a fixed total length. The constructor validates its arguments, sets the default
 * format and creates one shycre instance, which every Generate call on the same object reuses.
 */
using System;
using System.Text;
namespace DrabeRelCode.Extensions {
    
    
    internal sealed class RandomStringGenerator {
        
        private string prefix;
        
        private int length;
        
        private shycre random;
        
        private shyciv format;
        
        public string Prefix {
            get {
                return this.prefix;
            }
            set {
                // Rejecting null here keeps Generate from appending a missing prefix.
                if ((value == null)) {
                    throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("prefix", 57550), shyhmb.dpdmfl(460)));
                }
                this.prefix = value;
            }
        }
        
        public int Length {
            get {
                return this.length;
            }
            set {
                // Zero and negative values are rejected because Generate passes this value as the
                // character count to StringBuilder.ToString.
                if ((value <= 0)) {
                    throw new System.ArgumentOutOfRangeException(shycxr.jhdhry(shyhme.dpdmfv("length", 62202), shyhmb.dpdmfl(461)), shycxr.jhdhry(shyhme.dpdmfv("", 58835), shyhmb.dpdmfl(344)));
                }
                this.length = value;
            }
        }
        
        public shyciv Format {
            get {
                return this.format;
            }
            set {
                this.format = value;
            }
        }
        
        /// <summary>
        /// These checks repeat the setters' checks, so bad arguments throw before any field is
        /// assigned.
        /// </summary>
        public RandomStringGenerator(string prefix, int length) {
            if ((prefix == null)) {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("prefix", 59508), shyhmb.dpdmfl(462)));
            }
            if ((length <= 0)) {
                throw new System.ArgumentOutOfRangeException(shycxr.jhdhry(shyhme.dpdmfv("length", 59399), shyhmb.dpdmfl(463)));
            }
            this.Prefix = prefix;
            this.Length = length;
            this.Format = shyciv.lchvsc;
            this.random = new shycre();
        }
        
        public RandomStringGenerator(string prefix) : 
                this(prefix, shyhmb.dpdmfl(4)) {
        }
        
        public RandomStringGenerator() : 
                this(shycxr.jhdhry(shyhme.dpdmfv("", 61700), shyhmb.dpdmfl(464))) {
        }
        
        /// <summary>
        /// Each call builds a new generator, so it always uses the default format and a new shycre.
        /// </summary>
        public static string Create(string prefix, int length) {
            return new RandomStringGenerator(prefix, length).Generate();
        }
        
        public string Generate() {
            // Integer division truncates, and the added byte keeps the buffer non-empty even when
            // Length is smaller than the divisor.
            byte[] bytes = new byte[((this.length / shyhmb.dpdmfl(9)) 
                        + 1)];
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            shyciv currentFormat = this.format;
            builder.Append(this.prefix);
            this.random.NextBytes(bytes);
            switch (currentFormat) {
                case shyciv.lchvsc:
                    builder.Append(ToUpperHex(bytes));
                    break;
                case shyciv.lchvsd:
                    builder.Append(ToLowerHex(bytes));
                    break;
                case shyciv.lchvse:
                    shycnr generator = new shycnr();
                    builder.Append(generator.wrjikx(bytes));
                    break;
                // The Format setter accepts any shyciv value, so an unhandled one surfaces only
                // here, when Generate is called.
                default:
                    throw new System.NotSupportedException(shycxr.jhdhry(shyhme.dpdmfv("", 59691), shyhmb.dpdmfl(465)));
            }
            // The prefix counts toward Length: a 3-character prefix with Length 10 keeps 7 encoded
            // characters. ToString throws ArgumentOutOfRangeException if the built text is shorter
            // than Length.
            return builder.ToString(0, this.length);
        }
        
        private static string ToUpperHex(byte[] bytes) {
            // Capacity uses the same shyhmb.dpdmfl(9) factor that Generate uses to size the
            // buffer.
            System.Text.StringBuilder builder = new System.Text.StringBuilder((bytes.Length 
                            * shyhmb.dpdmfl(9)));
            for (int index = 0; (index < bytes.Length); index++) {
                // Bytes are formatted one at a time, in array order.
                builder.AppendFormat(shycxr.jhdhry(shyhme.dpdmfv("{0:X2}", 58979), shyhmb.dpdmfl(466)), bytes[index]);
            }
            return builder.ToString();
        }
        
        private static string ToLowerHex(byte[] bytes) {
            System.Text.StringBuilder builder = new System.Text.StringBuilder((bytes.Length 
                            * shyhmb.dpdmfl(9)));
            for (int index = 0; (index < bytes.Length); index++) {
                // Same loop as ToUpperHex with a different format string; Generate picks it for
                // shyciv.lchvsd.
                builder.AppendFormat(shycxr.jhdhry(shyhme.dpdmfv("{0:x2}", 59425), shyhmb.dpdmfl(467)), bytes[index]);
            }
            return builder.ToString();
        }
    }
}
