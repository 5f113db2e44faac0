/*
 * Exception derived from ApplicationException that carries only a message and no status code.
 */
namespace Obbenix.Fa.Cockpits.Utilities.Exceptions;

public class ValidationException : ApplicationException
{
    public ValidationException(string message) : base(message)
    {
    }
}
