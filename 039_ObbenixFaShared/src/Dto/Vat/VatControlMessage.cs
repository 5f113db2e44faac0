/*
 * Carries one VAT check outcome: its enum kind, display text and error flag.
 */
namespace Obbenix.Fa.Shared.Dto.Vat
{
    public record VatControlMessage(VatControlMessageEnum Msg, string Message, bool IsError);
}
