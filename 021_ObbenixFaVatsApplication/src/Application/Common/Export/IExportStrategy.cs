namespace Obbenix.Fa.Vats.Application.Application.Common.Export;

/// <summary>
/// Serialises an <see cref="ExportDataSet"/> into a single string in some format. The exporter
/// picks the strategy at runtime; the rest of the pipeline (query, pagination, file naming) does
/// not care about the format.
/// </summary>
public interface IExportStrategy
{
    /// <summary>File extension without the leading dot - "csv", "json", "xml".</summary>
    string FileExtension { get; }

    /// <summary>Returns the serialised document for this format.</summary>
    string Generate(ExportDataSet dataSet);
}
