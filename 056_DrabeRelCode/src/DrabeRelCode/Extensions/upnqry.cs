/*
 * Adds two boolean views of wibgwx, each masking it with a constant and comparing the result with
 * another constant.
 */
namespace DrabeRelCode.Extensions
{
    partial class upnqry
    {
        public bool cqhclk
        {
            get
            {
                return (wibgwx & upnrho.qvqupb(75)) != upnrho.qvqupb(3);
            }
        }

        public bool cqhcll
        {
            get
            {
                return (wibgwx & upnrho.qvqupb(2)) != upnrho.qvqupb(3);
            }
        }
    }
}
