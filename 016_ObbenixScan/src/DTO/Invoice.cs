/*
 * Serializable base for scanned invoices: each subclass fixes its metadata type and its
 * InvoiceType, and every instance starts with a new DataContext that holds the page number.
 */
namespace Obbenix.Scan.DTO;

using System.Runtime.Serialization;

[DataContract]
public abstract class Invoice<T> : IInvoice
    where T : InvoiceMetadata
{
    public Invoice(T metadata)
    {
        this.Metadata = metadata;
        this.DataContext = new DataContext();
    }

    [DataMember]
    public T Metadata { get; private set; }

    [DataMember]
    public DataContext DataContext { get; private set; }

    InvoiceMetadata IInvoice.Metadata => this.Metadata;

    public abstract InvoiceType InvoiceType { get; }
}

public class DataContext
{
    public int PageNumber { get; set; }
}
