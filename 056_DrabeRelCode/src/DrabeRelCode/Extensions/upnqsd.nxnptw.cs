/*
 * Declares nxnptw, which the upnqsd constructor calls. Its body performs no work.
 */
namespace DrabeRelCode.Extensions
{
    sealed partial class upnqsd
    {
        public void nxnptw()
        {
        }
    }
}
