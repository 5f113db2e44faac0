/*
 * Keeps one lazily created instance whose constructor registers the code-pages encoding provider.
 * It also offers Encoding.GetEncoding lookups by code page number or by name.
 */
using System;
using System.Text;

namespace Iron.BarCode.Extensions
{
    internal sealed class dobujz
    {
        private dobujz()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public static Encoding oxuohd(int page) => Encoding.GetEncoding(page);

        public static Encoding oxuohe(string page) => Encoding.GetEncoding(page);


        private static readonly Lazy<dobujz> lazy =
            new Lazy<dobujz>(() => new dobujz());

        private static readonly dobujz instance = lazy.Value;

        public static dobujz vdpcss => instance;
    }
}
