/*
 * Provides an IErrorHandlerService whose Handle ignores every notification; instances come only
 * from Create, because the constructor is private.
 */
using Obbenix.Fa.Rest.Client.Services;

namespace Obbenix.Fa.Client.Framework.Framework
{
    public class NullErrorHandlerService : IErrorHandlerService
    {
        private NullErrorHandlerService()
        {
        }

        public void Handle(ErrorNotification errorNotification)
        {
        }

        public static NullErrorHandlerService Create()
        {
            return new NullErrorHandlerService();
        }
    }
}
