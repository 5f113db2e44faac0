/*
 * Immutable record describing a VAT control message code with its caption, error flag and
 * visibility flag.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Contracts.Models;

public record VatControlMessageDefinition(VatControlMessageEnum Message, string Caption, bool IsError, bool IsVisible);
