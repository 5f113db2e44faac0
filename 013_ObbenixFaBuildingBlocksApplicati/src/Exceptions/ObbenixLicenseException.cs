/*
 * Thrown when a module is not licensed; the module name goes into the message.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

public class ObbenixLicenseException : ObbenixBaseException
{
    public ObbenixLicenseException( string moduleName):base($"Module '{moduleName}' not licensed")
    {
        
    }
}
