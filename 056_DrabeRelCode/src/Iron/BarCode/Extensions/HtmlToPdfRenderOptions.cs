/*
 * Holds HTML, a base URL, a height and a title as plain settable properties with no validation.
 * MapCode converts a small set of integer codes to negative results.
 */
namespace Iron.BarCode.Extensions
{
    internal class HtmlToPdfRenderOptions
    {
        private string html;
        public string Html
        {
            get => html; set => html = value;
        }

        private string baseUrl;
        public string BaseUrl
        {
            get => baseUrl; set => baseUrl = value;
        }

        private int height;
        public int Height
        {
            get => height; set => height = value;
        }

        private string title;
        public string Title
        {
            get => title; set => title = value;
        }

        internal static int MapCode(int code)
        {
            // Only the seven listed codes have their own results; any other input, including zero
            // or a negative value, returns -1. For example, 91 gives -5 and 100 gives -1.
            switch (code)
            {
                case 82:
                    return -47;
                case 88:
                    return -64;
                case 91:
                    return -5;
                case 97:
                    return -63;
                case 99:
                    return -4;
                case 101:
                    return -59;
                case 107:
                    return -57;
                default:
                    return -1;
            }
        }
    }
}
