/*
 * Byte invoice check result. OK is 0, each INVALID_ code is one bit from 0x01 to 0x10, and INVALID
 * is 0xFF; the PascalCase names are aliases of these values.
 */
namespace IxtaVik
{
    public enum TzInvoiceStatus : byte
    {
        OK = 0,
        INVALID = 0xFF,

        INVALID_PARTY_NUM = 0x01,
        INVALID_INVOICE_NUM = 0x02,
        INVALID_FREE_PARTY_NUM = 0x04,
        INVALID_FREE_INVOICE_NUM = 0x08,
        INVALID_REFERENCE_NUM = 0x10,
        BusinessPartnerFreeNrMismatch = INVALID_FREE_PARTY_NUM,
        BusinessPartnerNrMismatch = INVALID_PARTY_NUM,
        InvalidBusinessPartnerNr = INVALID_PARTY_NUM,
        InvalidInvoiceFreeNum = INVALID_FREE_INVOICE_NUM,
        InvalidInvoiceNum = INVALID_INVOICE_NUM,
        InvalidPayslipCode = INVALID_REFERENCE_NUM,
        /// <summary>
        /// Unknown equals OK, so the two cannot be told apart by value.
        /// </summary>
        Unknown = OK,
    }
}
