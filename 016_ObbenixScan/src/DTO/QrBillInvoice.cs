/*
 * Invoice for QR bill data that wraps QrBillMetadata and reports InvoiceType.QrBill.
 */
namespace Obbenix.Scan.DTO;

using System.Runtime.Serialization;

[DataContract]
public class QrBillInvoice : Invoice<QrBillMetadata>
{
    public QrBillInvoice(QrBillMetadata qrBill) : base(qrBill)
    {
    }

    public override InvoiceType InvoiceType => InvoiceType.QrBill;
}
