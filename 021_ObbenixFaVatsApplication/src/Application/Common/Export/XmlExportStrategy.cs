using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Obbenix.Fa.Vats.Application.Application.Common.Export;

/// <summary>
/// Emits an export as XML: one element per row, one child element per cell. The root and row
/// element names are configurable. The column names are used as child element names, so they are
/// sanitised to be valid XML names.
/// </summary>
public sealed class XmlExportStrategy : IExportStrategy
{
    private readonly string _rootElement;
    private readonly string _rowElement;

    /// <summary>
    /// Both names go through XmlConvert.EncodeName, so a caller can pass any string, including one
    /// with spaces.
    /// </summary>
    public XmlExportStrategy(string rootElement = "DataSet", string rowElement = "Row")
    {
        _rootElement = rootElement;
        _rowElement = rowElement;
    }

    public string FileExtension => "xml";

    public string Generate(ExportDataSet dataSet)
    {
        // Cells are matched to columns by position, so each row must have at least as many values
        // as there are columns. Duplicate column names yield sibling elements with the same name.
        var root = new XElement(
            XmlConvert.EncodeName(_rootElement),
            dataSet.Rows.Select(row => new XElement(
                XmlConvert.EncodeName(_rowElement),
                dataSet.Columns.Select((col, i) => new XElement(
                    XmlConvert.EncodeName(col),
                    ExportValueFormatter.Format(row[i]))))));

        var document = new XDocument(new XDeclaration("1.0", "utf-8", null), root);
        return document.ToString();
    }
}
