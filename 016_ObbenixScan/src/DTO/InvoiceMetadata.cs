/*
 * Serializable base for invoice metadata that keeps the source string each subclass passes in.
 */
namespace Obbenix.Scan.DTO;

using System.Runtime.Serialization;

[DataContract]
public abstract class InvoiceMetadata
{
    public InvoiceMetadata(string metadataSource)
    {
        this.MetaDataSource = metadataSource;
    }

    [DataMember]
    public string MetaDataSource { get; private set; }
}
