using Obbenix.Fa.Vats.Domain.Read.Messages;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls.VatControlSections
{
    internal static partial class VatControlSectionCalculation
    {
        /// <summary>
        /// Keeps the messages whose type the caller highlighted; with no highlight set given, every
        /// message is kept, and an empty set keeps none.
        /// </summary>
        public static IReadOnlyList<VatControlMessageType> FilterHighlightedMessages(
            IReadOnlyList<VatControlMessageType> messages,
            IReadOnlyCollection<VatControlMessageType>? highlightedMessages) =>
            highlightedMessages is null
                ? messages
                : messages.Where(highlightedMessages.Contains).ToArray();
    }
}
