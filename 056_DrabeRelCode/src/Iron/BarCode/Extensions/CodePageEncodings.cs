/*
 * Registers the .NET code-pages encoding provider once per process through a thread-safe Lazy, and
 * looks up encodings by number or name through Encoding.GetEncoding.
 */
using System.Text;

namespace Iron.BarCode.Extensions
{
    internal sealed class CodePageEncodings
    {
        private static readonly System.Lazy<CodePageEncodings> lazyInstance =
            new(() => new CodePageEncodings(), System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);

        /// <summary>
        /// Reading Value here runs the private constructor during type initialization; the field is
        /// declared after lazyInstance so that field is already set when this runs.
        /// </summary>
        private static readonly CodePageEncodings instance = lazyInstance.Value;

        private CodePageEncodings()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public static Encoding GetEncoding(int codepage)
        {
            return Encoding.GetEncoding(codepage);
        }

        public static Encoding GetEncoding(string codepage)
        {
            return Encoding.GetEncoding(codepage);
        }

        public static CodePageEncodings Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
