/*
 * Generates a report with a REPORTGENERATE query and moves the resulting file to a temporary path.
 * It then sends that file to the configured storage with a SENDDOCUMENT query. Tag is cleared at
 * the start and holds the returned file settings string only when both queries succeed, so a
 * caller can read it after Execute. The temporary file is deleted whether the send succeeds or
 * fails.
 */
using System.Data;
using JalraRex;
using IxtaVik;
using IxtaVik.Data.DataRows;

namespace RenvaVex;

public class PrintReportAction : ITagAutomationAction
{
    public object Tag { get; set; }
    public string ActionName => "Print report";

    public async Task Execute(AutomationManager manager, ISettings settings, TzNetClient netClient, CancellationToken cancellationToken)
    {
        Tag = null;

        // Generujemy report i wsadzamy do plików
        var currSettings = settings as PrintReportSettings;

        // Sprawdzenia podstawowe przekazywanych parametrów
        if (currSettings.StorageID == Guid.Empty)
            throw new Exception(TzLocalization.GetEnumText(TzCommandError.REPORT_GENERATOR_INVALID_STORAGE_ID));

        // The report language is set on the shared client and is not restored afterwards.
        netClient.RepLanguageID = currSettings.ReportLanguage;

        // Wywołujemy rozkaz generowania raportu
        var fileReport = TzTypesSettings.GetTempFileName();

        using (var query = netClient.CreateQuery(TzCommand.REPORTGENERATE))
        {
            // dane do generowania
            var reportCollectionTable = new TzReportCollectionDataRow();
            // The generator receives two tables. One is the report collection row naming what to
            // build. The other is ReportSettings, with exportTarget set to FileType's integer
            // value and saveFilter set to false.
            reportCollectionTable[TzReportCollectionFilter.REPORT_COLLECTION_ID].Value = currSettings.ReportCollectionID;
            var reportCollectionDataTable = reportCollectionTable.ExportToDataTable();
            query.DS.Tables.Add(reportCollectionDataTable);
            // ustawienia eksportu
            var settingsDataTable = new DataTable("ReportSettings") {Columns = {{"exportTarget", typeof(int)}, {"saveFilter", typeof(bool)}}};

            var settingsDataRow = settingsDataTable.NewRow();
            settingsDataRow["exportTarget"] = (int) currSettings.FileType;
            settingsDataRow["saveFilter"] = false;
            settingsDataTable.Rows.Add(settingsDataRow);
            query.DS.Tables.Add(settingsDataTable);

            using (var queryRes = netClient.QueryManager.ProcessQuery(query))
            {
                if (queryRes.Result == TzCommandError.NONE)
                {
                    // The attachment named report is moved rather than copied, so its original
                    // path no longer holds the file.
                    File.Move(queryRes.Attachments["report"].filePath, fileReport);
                }
                else
                {
                    var errMessage = queryRes.GetErrorMessage();
                    // An ERROR result prefixes the localized file-not-created text to the server
                    // message, while any other failure code throws the server message alone.
                    if (queryRes.Result == TzCommandError.ERROR)
                        throw new Exception(TzLocalization.GetEnumText(TzCommandError.REPORT_GENERATOR_FILE_NOT_CREATED) + " " + errMessage);

                    throw new Exception(errMessage);
                }
            }
        }

        try
        {
            // Wysyłamy do serwera wygenerowany dokument
            using (var sendQuery = netClient.CreateQuery(TzCommand.SENDDOCUMENT))
            {
                sendQuery.QueryType = TzQueryType.REQUEST;
                // The column names are the keys the SENDDOCUMENT request carries. FileType goes
                // out as its enum name here, but as an integer to the generator.
                var documentTable = sendQuery.DS.Tables.Add("Report");
                var row = documentTable.NewRow();
                documentTable.Columns.Add("fileName", typeof(string));
                documentTable.Columns.Add("fileType", typeof(string));
                documentTable.Columns.Add("filePath", typeof(string));
                documentTable.Columns.Add("storageID", typeof(Guid));
                documentTable.Columns.Add("reportCollectionID", typeof(int));
                // dane do wysłania
                row["fileName"] = currSettings.ReportName;
                row["fileType"] = currSettings.FileType.ToString();
                row["filePath"] = fileReport;
                row["storageID"] = currSettings.StorageID;
                row["reportCollectionID"] = currSettings.ReportCollectionID;
                documentTable.Rows.Add(row);

                using (var queryRes = await netClient.QueryManager.TaskQuery(sendQuery))
                {
                    if (queryRes.Result == TzCommandError.NONE)
                    {
                        // A successful reply is expected to contain a FileSettings table with at
                        // least one row, and its fileSettings value becomes Tag.
                        Tag = queryRes.DS.Tables["FileSettings"].Rows[0]["fileSettings"].ToString();
                    }
                    else
                    {
                        var errMessage = queryRes.GetErrorMessage();
                        // As in generation, ERROR is prefixed with the localized print warning
                        // text, and other codes throw the bare message.
                        if (queryRes.Result == TzCommandError.ERROR)
                            throw new Exception(TzLocalization.GetEnumText(TzCommandError.WARNING_PRINT) + " " + errMessage);

                        throw new Exception(errMessage);
                    }
                }
            }
        }
        finally
        {
            // Usuwamy plik tymczasowy
            TzUtils.DeleteFile(fileReport);
        }
    }
}
