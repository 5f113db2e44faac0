/*
 * Invoice for payslip data that wraps PayslipMetadata and reports InvoiceType.Payslip.
 */
namespace Obbenix.Scan.DTO;

using System.Runtime.Serialization;

[DataContract]
public class PayslipInvoice : Invoice<PayslipMetadata>
{
    public PayslipInvoice(PayslipMetadata payslip) : base(payslip)
    {
    }

    public override InvoiceType InvoiceType => InvoiceType.Payslip;
}
