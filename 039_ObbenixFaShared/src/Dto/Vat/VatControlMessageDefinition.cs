/*
 * Defines a VAT check message kind with its text and separate error and warning flags.
 */
namespace Obbenix.Fa.Shared.Dto.Vat
{
    public record VatControlMessageDefinition(VatControlMessageEnum Message, string Text, bool IsError, bool IsWarning);
}
