/*
 * Exception with a fixed message reporting that the Coa first parent element was not found.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Exceptions;

internal class CoaTreeFirstParentNotFoundException : LegacyServerException
{
    public CoaTreeFirstParentNotFoundException() 
      : base($"Coa first parent element not found")
    {
    }
}
