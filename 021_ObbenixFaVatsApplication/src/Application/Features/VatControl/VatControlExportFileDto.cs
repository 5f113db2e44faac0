/*
 * Export query result; the controller returns Content as ContentType, naming the file with
 * FileExtension.
 */
namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

public record VatControlExportFileDto(
    byte[] Content,
    string ContentType,
    string FileExtension);
