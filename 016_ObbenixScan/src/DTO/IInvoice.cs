/*
 * Defines what every invoice exposes (its kind, metadata and data context) and the enumeration of
 * invoice kinds.
 */
using System.Runtime.Serialization;

namespace Obbenix.Scan.DTO;

public interface IInvoice
{
    InvoiceType InvoiceType { get; }
    InvoiceMetadata Metadata { get; }
    DataContext DataContext { get; }
}

[DataContract]
public enum InvoiceType
{
    QrBill,
    Payslip,
    Unknown
}
