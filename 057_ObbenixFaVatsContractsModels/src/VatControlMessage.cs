/*
 * Immutable record pairing a VAT control message code with its text and error flag.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Contracts.Models;

public record VatControlMessage(VatControlMessageEnum Msg, string Text, bool IsError);
