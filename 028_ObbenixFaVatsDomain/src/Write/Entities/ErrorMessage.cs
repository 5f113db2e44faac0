/*
 * Wraps an error text; FromResult copies a sync result's message, so an Ok result gives a value
 * equal to Empty.
 */
namespace Obbenix.Fa.Vats.Domain.Write.Entities;

public record ErrorMessage(string Error)
{
    public static readonly ErrorMessage Empty = new(string.Empty);

    public static ErrorMessage Fail(string message) =>
        new(message);

    public static ErrorMessage FromResult(SyncResult result) =>
        Fail(result.Message);
}
