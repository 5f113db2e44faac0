using System.Data;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Dynamic;
using Fusion.Inscribe.ArchiveBuilder.Common;
using Fusion.Inscribe.ArchiveBuilder.Helpers;
using Fusion.Inscribe.ArchiveBuilder.Models.BlobConfiguration;
using Fusion.Inscribe.ArchiveBuilder.Models.DataHelper;
using Fusion.Inscribe.ArchiveBuilder.Models.Responses;
using Microsoft.Data.SqlClient;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Fusion.Inscribe.V1Migration
{
    /// <summary>
    /// Reads the V1 archive (SQL Server) and turns its blobs into the files stored in Inscribe.
    /// A V1 table holds one row per archived document: its mapped columns, FOLDER, ARCH_DATE (a Unix
    /// timestamp), ARCH_USER, DBA_ROWID and BLOB, the id of its master record. The pages of a document
    /// are the rows of VF whose MASTER is that id: TYPE is the blob type number and BDAT the file's
    /// bytes. Tables live in the schema set by V1DBSchema (the login's default schema when blank).
    /// </summary>
    public static class V1DataHelper
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Seconds since 1970-01-01 UTC. With fromLocalTime the date is local time and is converted to
        /// UTC first; otherwise it is taken as UTC.
        /// </summary>
        public static long ConvertToUnixTimestamp(DateTime date, bool fromLocalTime)
        {
            var utc = fromLocalTime ? DateTime.SpecifyKind(date, DateTimeKind.Local).ToUniversalTime() : DateTime.SpecifyKind(date, DateTimeKind.Utc);
            return (long)(utc - UnixEpoch).TotalSeconds;
        }

        /// <summary>
        /// The UTC time of a Unix timestamp in seconds.
        /// </summary>
        public static DateTime UnixTimeStampToDateTime(double unixTimeStamp)
        {
            return UnixEpoch.AddSeconds(unixTimeStamp);
        }

        /// <summary>
        /// The documents of a V1 table in a folder archived between from and to (both inclusive). Each row
        /// is a dynamic object with BLOB and the requested columns; database nulls read as null.
        /// </summary>
        public static async Task<List<object>> GetSourceDocuments(string connectionString, string sourceTable, List<string> columns, string folder, long from, long to)
        {
            var selected = new[] { "BLOB" }.Concat(columns).Distinct(StringComparer.OrdinalIgnoreCase).Select(QuoteIdentifier);
            var sql = $"SELECT {string.Join(", ", selected)} FROM {QualifiedTable(sourceTable)} WHERE [FOLDER] = @folder AND [ARCH_DATE] BETWEEN @from AND @to";

            var documents = new List<object>();

            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                AddCriteria(command, folder, from, to);
                await connection.OpenAsync();

                using (var reader = await command.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                    {
                        IDictionary<string, object> row = new ExpandoObject();
                        for (int i = 0; i < reader.FieldCount; i++)
                            row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        documents.Add(row);
                    }
                }
            }

            return documents;
        }

        /// <summary>
        /// The distinct blob type numbers of the pages of the documents that GetSourceDocuments would read.
        /// </summary>
        public static async Task<List<int>> FetchUniqueFileTypeIdsByCriteriaAsync(string connectionString, string sourceTable, string folder, long from, long to)
        {
            var sql = $"SELECT DISTINCT f.[TYPE] FROM {QualifiedTable(sourceTable)} d JOIN {QualifiedTable("VF")} f ON f.[MASTER] = d.[BLOB] " +
                      "WHERE d.[FOLDER] = @folder AND d.[ARCH_DATE] BETWEEN @from AND @to";

            using var connection = new SqlConnection(connectionString);
            using var command = new SqlCommand(sql, connection);
            AddCriteria(command, folder, from, to);
            await connection.OpenAsync();

            return await ReadIntegers(command);
        }

        /// <summary>
        /// The blob ids of a master record's pages, in page order.
        /// </summary>
        public static async Task<List<int>> DecodeMasterRecord(object masterBlob, string connectionString)
        {
            var sql = $"SELECT [ID] FROM {QualifiedTable("VF")} WHERE [MASTER] = @master ORDER BY [ID]";

            using var connection = new SqlConnection(connectionString);
            using var command = new SqlCommand(sql, connection);
            command.Parameters.Add("@master", SqlDbType.Int).Value = Convert.ToInt32(masterBlob);
            await connection.OpenAsync();

            return await ReadIntegers(command);
        }

        /// <summary>
        /// One blob as a file: its bytes, named "{id}.{extension}", and the file type its type number maps
        /// to. A missing blob, an unmapped type number or an extension that names no FileType comes back
        /// unsuccessful with the reason.
        /// </summary>
        public static async Task<ProcessPageResult> GetAttachmentsDB(string blobId, List<BlobTypeItem> blobTypeItems, string connectionString)
        {
            var sql = $"SELECT [TYPE], [BDAT] FROM {QualifiedTable("VF")} WHERE [ID] = @id";

            using var connection = new SqlConnection(connectionString);
            using var command = new SqlCommand(sql, connection);
            command.Parameters.Add("@id", SqlDbType.Int).Value = int.Parse(blobId);
            await connection.OpenAsync();

            using var reader = await command.ExecuteReaderAsync();
            if (!await reader.ReadAsync())
                return new ProcessPageResult { Success = false, ErrorMessage = $"Blob {blobId} was not found." };

            int typeNumber = Convert.ToInt32(reader.GetValue(0));
            byte[] data = reader.IsDBNull(1) ? new byte[0] : (byte[])reader.GetValue(1);

            return ToAttachment(blobId, typeNumber, data, blobTypeItems);
        }

        /// <summary>
        /// Names and types a blob's bytes from the blob mapping of its type number.
        /// </summary>
        private static ProcessPageResult ToAttachment(string blobId, int typeNumber, byte[] data, List<BlobTypeItem> blobTypeItems)
        {
            var mapping = blobTypeItems.FirstOrDefault(m => m.TypeNumber == typeNumber);
            if (mapping == null)
                return new ProcessPageResult { Success = false, ErrorMessage = $"Blob {blobId}: type {typeNumber} has no blob mapping." };

            if (!Enum.TryParse(mapping.Extension, true, out FileType fileType))
                return new ProcessPageResult { Success = false, ErrorMessage = $"Blob {blobId}: extension {mapping.Extension} is not a known file type." };

            return new ProcessPageResult
            {
                Success = true,
                PageCount = 1,
                AttachmentType = fileType,
                Attachments = new KeyValuePair<string, MemoryStream>($"{blobId}.{mapping.Extension.ToLowerInvariant()}", new MemoryStream(data))
            };
        }

        /// <summary>
        /// Makes the stream hold an image in the given format. An image already in that format, or in
        /// one without an encoder (Exif), keeps its bytes (and so all its frames); others are re-encoded.
        /// Bytes that are no image give false and the reason.
        /// </summary>
        public static bool SaveAsImage(ref MemoryStream image, ImageFormat format, out string message)
        {
            try
            {
                image.Position = 0;
                using (var source = Image.FromStream(image))
                {
                    if (source.RawFormat.Guid != format.Guid && FindEncoder(format) != null)
                    {
                        var converted = new MemoryStream();
                        source.Save(converted, format);
                        image.Dispose();
                        image = converted;
                    }
                }

                image.Position = 0;
                message = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Converts a PCL document to PDF with the converter program set in V1ExeRoot, called with the
        /// V1ExeArgs template ({0} the PCL file, {1} the PDF file to write; "{0}" "{1}" when blank).
        /// </summary>
        public static bool ConvertPCLtoPDF(object blob, ref MemoryStream document, out string message)
        {
            var settings = ConfigHelper.LoadFromProgramData(Constants.cCompanyName, Constants.cApplicationName, Constants.cAppConfigFileName);
            var converter = ConfigHelper.GetAppSettingFromXml(settings, Constants.cV1ExeRoot);
            var arguments = ConfigHelper.GetAppSettingFromXml(settings, Constants.cV1ExeArgs);

            if (string.IsNullOrWhiteSpace(converter))
            {
                message = "No PCL converter is set (V1ExeRoot).";
                return false;
            }

            if (string.IsNullOrWhiteSpace(arguments))
                arguments = "\"{0}\" \"{1}\"";

            var folder = Path.Combine(Path.GetTempPath(), "ArchiveBuilder_" + Guid.NewGuid().ToString("N"));
            var input = Path.Combine(folder, $"{blob}.pcl");
            var output = Path.Combine(folder, $"{blob}.pdf");

            try
            {
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(input, document.ToArray());

                var startInfo = new ProcessStartInfo(converter, string.Format(arguments, input, output))
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true
                };

                using (var process = Process.Start(startInfo))
                {
                    var errorOutput = process.StandardError.ReadToEndAsync();
                    process.StandardOutput.ReadToEnd();

                    if (!process.WaitForExit(300000))
                    {
                        process.Kill();
                        message = "The PCL converter did not finish in time.";
                        return false;
                    }

                    if (process.ExitCode != 0 || !File.Exists(output))
                    {
                        message = $"The PCL converter failed (exit code {process.ExitCode}): {errorOutput.Result.Trim()}";
                        return false;
                    }
                }

                var pdf = new MemoryStream(File.ReadAllBytes(output));
                document.Dispose();
                document = pdf;
                message = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
            finally
            {
                try { Directory.Delete(folder, true); } catch { }
            }
        }

        /// <summary>
        /// Joins a document's page images into one file: a PDF with a page per image frame when
        /// convertToPdf is set, else an image in the codec (a multi-page TIFF for TIFF, the pages stacked
        /// top to bottom for the other formats). pageCount is the number of frames.
        /// </summary>
        public static bool CompressImages(object blob, List<MemoryStream> pages, out MemoryStream imageData, ImageFormat? codec, bool convertToPdf, out int pageCount, out string message)
        {
            imageData = null;
            pageCount = 0;

            var frames = new List<Bitmap>();
            try
            {
                foreach (var page in pages)
                {
                    page.Position = 0;
                    using var image = Image.FromStream(page);
                    int frameCount = image.GetFrameCount(FrameDimension.Page);
                    for (int i = 0; i < frameCount; i++)
                    {
                        image.SelectActiveFrame(FrameDimension.Page, i);
                        var frame = new Bitmap(image);
                        frame.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                        frames.Add(frame);
                    }
                }

                if (frames.Count == 0)
                {
                    message = $"Blob {blob} has no pages.";
                    return false;
                }

                codec ??= ImageFormat.Png;
                imageData = convertToPdf ? WritePdf(frames, codec)
                    : codec.Guid == ImageFormat.Tiff.Guid ? WriteTiff(frames)
                    : WriteStacked(frames, codec);
                imageData.Position = 0;
                pageCount = frames.Count;
                message = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                imageData = null;
                message = ex.Message;
                return false;
            }
            finally
            {
                frames.ForEach(f => f.Dispose());
            }
        }

        public static string ConvertFileTypeToString(FileType fileType)
        {
            return fileType == FileType.NA ? "N/A" : fileType.ToString();
        }

        private static MemoryStream WritePdf(List<Bitmap> frames, ImageFormat codec)
        {
            // JPEG pages stay JPEG inside the PDF; all others go in losslessly as PNG.
            var pageFormat = codec.Guid == ImageFormat.Jpeg.Guid || codec.Guid == ImageFormat.Exif.Guid ? ImageFormat.Jpeg : ImageFormat.Png;

            using var pdf = new PdfDocument();
            foreach (var frame in frames)
            {
                using var encoded = new MemoryStream();
                frame.Save(encoded, pageFormat);
                encoded.Position = 0;

                using var picture = XImage.FromStream(encoded);
                var pdfPage = pdf.AddPage();
                pdfPage.Width = XUnit.FromPoint(picture.PointWidth);
                pdfPage.Height = XUnit.FromPoint(picture.PointHeight);

                using var graphics = XGraphics.FromPdfPage(pdfPage);
                graphics.DrawImage(picture, 0, 0, picture.PointWidth, picture.PointHeight);
            }

            var output = new MemoryStream();
            pdf.Save(output, false);
            return output;
        }

        private static MemoryStream WriteTiff(List<Bitmap> frames)
        {
            var output = new MemoryStream();
            var encoder = FindEncoder(ImageFormat.Tiff);
            using var parameters = new EncoderParameters(1);

            parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
            frames[0].Save(output, encoder, parameters);

            for (int i = 1; i < frames.Count; i++)
            {
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                frames[0].SaveAdd(frames[i], parameters);
            }

            parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
            frames[0].SaveAdd(parameters);
            return output;
        }

        private static MemoryStream WriteStacked(List<Bitmap> frames, ImageFormat codec)
        {
            var output = new MemoryStream();

            using (var sheet = new Bitmap(frames.Max(f => f.Width), frames.Sum(f => f.Height)))
            {
                using (var graphics = Graphics.FromImage(sheet))
                {
                    graphics.Clear(Color.White);
                    int top = 0;
                    foreach (var frame in frames)
                    {
                        graphics.DrawImage(frame, 0, top, frame.Width, frame.Height);
                        top += frame.Height;
                    }
                }

                sheet.Save(output, FindEncoder(codec) != null ? codec : ImageFormat.Png);
            }

            return output;
        }

        private static ImageCodecInfo? FindEncoder(ImageFormat format)
        {
            return ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == format.Guid);
        }

        private static void AddCriteria(SqlCommand command, string folder, long from, long to)
        {
            command.Parameters.Add("@folder", SqlDbType.NVarChar, 256).Value = folder;
            command.Parameters.Add("@from", SqlDbType.BigInt).Value = from;
            command.Parameters.Add("@to", SqlDbType.BigInt).Value = to;
        }

        private static async Task<List<int>> ReadIntegers(SqlCommand command)
        {
            var values = new List<int>();

            using var reader = await command.ExecuteReaderAsync();
            while (await reader.ReadAsync())
                values.Add(Convert.ToInt32(reader.GetValue(0)));

            return values;
        }

        private static string QualifiedTable(string table)
        {
            var settings = ConfigHelper.LoadFromProgramData(Constants.cCompanyName, Constants.cApplicationName, Constants.cAppConfigFileName);
            var schema = ConfigHelper.GetAppSettingFromXml(settings, Constants.cV1DBSchema);

            return string.IsNullOrWhiteSpace(schema) ? QuoteIdentifier(table) : QuoteIdentifier(schema) + "." + QuoteIdentifier(table);
        }

        private static string QuoteIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }
    }
}
