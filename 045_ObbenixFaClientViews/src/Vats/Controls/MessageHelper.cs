/*
 * Turns an optional list of VAT control messages into a yes/no flag and one display string,
 * treating null like an empty list.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Client.Views.Vats.Controls;

public static class MessageHelper
{
    public static bool HasMessages(IReadOnlyList<VatControlMessage>? messages)
    {
        return messages?.Count > 0;
    }

    public static string GetMessageText(IReadOnlyList<VatControlMessage>? messages)
    {
        // For example, messages "A" and "B" are joined into "A; B".
        return messages is null || messages.Count == 0
            ? string.Empty
            : string.Join("; ", messages.Select(m => m.Message));
    }
}
