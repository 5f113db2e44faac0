/*
 * Turns an ExceptionType and a format-string message into a concrete exception. The message is
 * filled in first, and then the type picks the exception class.
 */
namespace Obbenix.Fa.Cockpits.Utilities.Exceptions.Builder;

public abstract class ExceptionBuilder
{
    /// <summary>
    /// IdMismatchException maps to a plain ArgumentException, and any other type falls back to
    /// System.Exception.
    /// </summary>
    public static Exception Build(ExceptionType type, string message, string? paramName = null, params string[] extraParamNames)
    {
        var builtMessage = BuildMessage(message, paramName, extraParamNames);

        return type switch
        {
            ExceptionType.ArgumentNullException => new ArgumentNullException(paramName, builtMessage),
            ExceptionType.EntityNotFoundException => new EntityNotFoundException(builtMessage),
            ExceptionType.NullValueException => new NullValueException(builtMessage),
            ExceptionType.IdMismatchException => new ArgumentException(builtMessage),
            _ => new Exception(builtMessage),
        };
    }

    private static string BuildMessage(string message, string? paramName, params string[] extraParamNames)
    {
        if (string.IsNullOrWhiteSpace(paramName)) return message;
        // paramName fills {0} and the extra names fill {1} onward. For example, "Value \"{0}\" is
        // null" with "Id" gives "Value \"Id\" is null". Without a paramName the template comes
        // back unformatted, with its placeholders left as they are. A blank message with a
        // paramName gives an empty string.
        return !string.IsNullOrWhiteSpace(message) ? string.Format(message, new[] { paramName }.Concat(extraParamNames).ToArray()) : string.Empty;
    }
}

public enum ExceptionType
{
    ArgumentNullException,
    NullValueException,
    EntityNotFoundException,
    IdMismatchException,
}
