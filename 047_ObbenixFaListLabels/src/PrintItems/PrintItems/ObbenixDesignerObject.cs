using combit.Reporting;

namespace Obbenix.Fa.ListLabels.PrintItems.PrintItems;

/// <summary>
/// The Obbenix OLE document placed in a document template: either linked to a file on disk or
/// embedded as the document's bytes.
/// </summary>
internal class ObbenixDesignerObject : DesignerObject
{
    public ObbenixDesignerObject(string filePath, bool isLink, byte[] document)
    {
        FilePath = filePath;
        IsLink = isLink;
        Document = document;
        Description = "Obbenix OLE document";
    }

    public string FilePath { get; }

    public bool IsLink { get; }

    public byte[] Document { get; }
}
