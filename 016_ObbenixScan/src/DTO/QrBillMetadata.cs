/*
 * Metadata that pairs a parsed QrBill with its source string; QrBillExtractor passes in the raw QR
 * code text.
 */
namespace Obbenix.Scan.DTO;

using System.Runtime.Serialization;
using Parsers.QrBillData;

[DataContract]
public class QrBillMetadata : InvoiceMetadata
{
    public QrBillMetadata(QrBill qrBill, string metadata) : base(metadata)
    {
        this.QrBill = qrBill;
    }

    [DataMember]
    public QrBill QrBill { get; private set; }
}
