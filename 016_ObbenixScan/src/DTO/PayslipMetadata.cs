/*
 * Metadata that pairs a parsed Payslip with the string passed through as the metadata source.
 */
namespace Obbenix.Scan.DTO;

using System.Runtime.Serialization;
using Parsers;

[DataContract]
public class PayslipMetadata : InvoiceMetadata
{
    public PayslipMetadata(Payslip payslip, string metadata) : base(metadata)
    {
        this.Payslip = payslip;
    }

    [DataMember]
    public Payslip Payslip { get; private set; }
}
