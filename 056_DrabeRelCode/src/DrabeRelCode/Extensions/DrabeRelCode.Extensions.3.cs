/*
 * Defines two sealed kytajq subclasses, FirstExtensionRecord and SecondExtensionRecord, which
 * follow the same pattern. They differ in the integer passed with a shared string literal to
 * kytdko.bpqyoa, the argument given to kytdkl.bpqynq in ynlmyw, and how their static defaultData
 * is set up. Each supports copying: ynlmyt builds a new instance through the copy constructor.
 * That constructor first hands the class's static defaultData to the base constructor and then
 * passes the source, cast to kysyrq, to ynlmyv.
 */
namespace DrabeRelCode.Extensions {
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.Remoting;
    using System.Security;
    using System.Resources;
    
    
    internal sealed class FirstExtensionRecord : kytajq {
        
        /// <summary>
        /// One array reference shared by every instance of this class; both constructors hand it to
        /// the base constructor.
        /// </summary>
        private static readonly byte[] defaultData;
        
        public override string ywfpah {
            get {
                // Both classes pass this identical literal, so the two properties can differ only
                // through the integer argument: 62786 here and 63052 in SecondExtensionRecord.
                return kytdko.bpqyoa("\u0cbb\ua487\ua92d\u1627\u2287\u3629\u5587\u66c9\ud026" +
                        "\u52c7\u73de\u8a35\ubd2c\uc866\ud8c1\ue926\uf937\u0481\ue2cc" +
                        "\ufe2b\u1fa7\u0e60\u752e\u89e1\uaca6\u6038\u7416\u8d3f" +
                        "\uf71e\u2de6\u4ef3\u6f64\u9727\ud14d\u0ec3\u2ed2\u4f98\u6bc3" +
                        "\u905a\u063d\u3b02\u5544\u6e34\u8786\uc0d4\ud716\ue116" +
                        "\ufc43\u181c\u3633\u6a17\u79b3\u93e7\uc22b\uc162\ued12\u0fcb" +
                        "\u22d1\u40f9\u6a33\u89f2\ua665\uc31d\ubf10\ud42d\ue828" +
                        "\ufd0c\u13a2\u2e2e\u5048\u8e11\ub017\uba4e\uc330\ud837\uf4f6" +
                        "\u0f9a\u2280\u3a08\u54e6\u71f0\u84ac\ub6d4\uc053\ud7a2" +
                        "\ue803\ufdd3\u0fed\u2209", 62786);
            }
        }
        
        public FirstExtensionRecord() : 
                base(defaultData) {
        }
        
        public FirstExtensionRecord(
                    FirstExtensionRecord other) : 
                base(defaultData) {
            // The base is built with the shared buffer before ynlmyv runs with the source, and
            // ynlmyt depends on this constructor to produce its copy.
            this.ynlmyv(((kysyrq)(other)));
        }
        
        public override int ynlmyw() {
            // Passes 57 to kytdkl.bpqynq, where SecondExtensionRecord passes 58.
            return kytdkl.bpqynq(57);
        }
        
        public override kysyrq ynlmyt() {
            return new FirstExtensionRecord(this);
        }
    }
    
    internal sealed class SecondExtensionRecord : kytajq {
        
        public override string ywfpah {
            get {
                return kytdko.bpqyoa("\u0cbb\ua487\ua92d\u1627\u2287\u3629\u5587\u66c9\ud026" +
                        "\u52c7\u73de\u8a35\ubd2c\uc866\ud8c1\ue926\uf937\u0481\ue2cc" +
                        "\ufe2b\u1fa7\u0e60\u752e\u89e1\uaca6\u6038\u7416\u8d3f" +
                        "\uf71e\u2de6\u4ef3\u6f64\u9727\ud14d\u0ec3\u2ed2\u4f98\u6bc3" +
                        "\u905a\u063d\u3b02\u5544\u6e34\u8786\uc0d4\ud716\ue116" +
                        "\ufc43\u181c\u3633\u6a17\u79b3\u93e7\uc22b\uc162\ued12\u0fcb" +
                        "\u22d1\u40f9\u6a33\u89f2\ua665\uc31d\ubf10\ud42d\ue828" +
                        "\ufd0c\u13a2\u2e2e\u5048\u8e11\ub017\uba4e\uc330\ud837\uf4f6" +
                        "\u0f9a\u2280\u3a08\u54e6\u71f0\u84ac\ub6d4\uc053\ud7a2" +
                        "\ue803\ufdd3\u0fed\u2209", 63052);
            }
        }
        
        public SecondExtensionRecord() : 
                base(defaultData) {
        }
        
        public SecondExtensionRecord(
                    SecondExtensionRecord other) : 
                base(defaultData) {
            // Same two-step order as FirstExtensionRecord: base construction with defaultData
            // first, then ynlmyv with the source instance.
            this.ynlmyv(((kysyrq)(other)));
        }
        
        public override int ynlmyw() {
            // The same call, kytdkl.bpqynq(58), also gives the length of this class's defaultData
            // array.
            return kytdkl.bpqynq(58);
        }
        
        public override kysyrq ynlmyt() {
            return new SecondExtensionRecord(this);
        }
        
        /// <summary>
        /// Static field initializers run before the field is first used, so both constructors
        /// receive the allocated array even though it is declared after them.
        /// </summary>
        private static readonly byte[] defaultData = new byte[kytdkl.bpqynq(58)];
    }
}
