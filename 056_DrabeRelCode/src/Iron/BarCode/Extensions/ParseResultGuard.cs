/*
 * Turns parse failures into a DrabeRelCodeParsingException. ThrowIfFailed throws only when the
 * result is non-null, reports Success false and has at least one error. A null result, a
 * successful one, or a failure with no errors returns quietly. ThrowParsingError always throws,
 * building the exception from a value and a reason.
 */
using System.Linq;
using DrabeRelCode;
using DrabeRelCode.Exceptions;
#nullable enable
namespace Iron.BarCode.Extensions;
internal static class ParseResultGuard
{
    internal static void ThrowIfFailed(ParseResult parseResult, string value, string message = null)
    {
        if (parseResult is not { Success: false } || 
            !Enumerable.Any(parseResult.Errors))
        {
            return;
        }
        throw DrabeRelCodeParsingException.FromParseResult(value, parseResult, message, default(int?));
    }
    internal static void ThrowParsingError(string value, string reason, string message = null)
    {
        throw DrabeRelCodeParsingException.Create(value, reason, message);
    }
}
