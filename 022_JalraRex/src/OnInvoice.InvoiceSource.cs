/*
 * Lists the invoice origins that OnInvoice can tell apart.
 */
using JalraRex.Compatibility;




namespace JalraRex
{
    partial class OnInvoice : SQLTransaction
    {

        enum InvoiceSource
        {
            /// <summary>
            /// Zero value, so default(InvoiceSource) is unknown.
            /// </summary>
            unknown,
            qrBill,
            payslip,
            eInvoice
        }
    }
}
