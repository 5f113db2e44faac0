/*
 * Base for the Coa tree exceptions; it passes their message to ApplicationException unchanged.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Exceptions;

internal class LegacyServerException : ApplicationException
{
    public LegacyServerException(string message)
      : base(message)
    {
    }
}
