/*
 * Exception with a fixed message reporting that Coa root elements were not found.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Exceptions;

internal class CoaTreeRootNotFoundException : LegacyServerException
{
    public CoaTreeRootNotFoundException() 
      : base($"Coa root element(s) not found")
    {
    }
}
