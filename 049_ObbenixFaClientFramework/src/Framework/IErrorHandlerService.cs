/*
 * Single entry point that takes an error notification and handles it.
 */
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Rest.Client.Services;

namespace Obbenix.Fa.Client.Framework.Framework;

public interface IErrorHandlerService
{
    void Handle(ErrorNotification errorNotification);
}
