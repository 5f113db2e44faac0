/*
 * Wraps one report for design, export and print through a ListLabel instance. The constructor
 * reshapes the report DataSet and lifts single-row tables into Variables. Each public operation
 * calls Bind (static texts, schema padding, data and variable binding) and Unbind afterwards.
 * Export and Print first call PrepareReportBody, which sets _preparedProjectFile to the original
 * project file or to a rewritten temp copy. A static schema cache shared by all instances decides
 * when empty tables get a placeholder row.
 */
using combit.Reporting;
using Obbenix.Fa.ListLabels.PrintItems.Helpers;
using System.Collections.Concurrent;
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Obbenix.Fa.ListLabels.PrintItems.PrintItems;
/// <exception cref="FileNotFoundException"/>
/// <exception cref="OperationCanceledException"/>
internal class ReportItem : IPrintItem
{

    private ReportData _reportData;

    private ReportTypeInfo _reportTypeInfo;

    private DataSet _reportDataSet;

    private DataTable _dtReport;

    private Func<string, string> _getTempPathFunc;

    private Action<string> _logMessage;

    /// <summary>
    /// Owned by the caller. Each path from GetTempFilePath is appended here, while Export's
    /// per-call temp directory is not.
    /// </summary>
    private IList<string> _generatedFiles;

    public string Title => _reportData.Title;

    private LlProject _projectType;

    /// <summary>
    /// Set by PrepareReportBody and read by Export and Print, so it stays empty until that method
    /// has run.
    /// </summary>
    private string _preparedProjectFile = string.Empty;

    /// <summary>
    /// Filled once in the constructor with "table.column" keys and Report.name. BindVariables adds
    /// them up front for labels; the new-page handler adds them on each page for lists.
    /// </summary>
    protected Dictionary<string, object> Variables { get; } = [];

    /// <summary>
    /// LCIDs of the four cultures, used as language keys when static texts are registered.
    /// </summary>
    static int _designerLanguageLCIDde = new CultureInfo("de-CH").LCID;
    static int _designerLanguageLCIDfr = new CultureInfo("fr-CH").LCID;
    static int _designerLanguageLCIDen = new CultureInfo("en-US").LCID;
    static int _designerLanguageLCIDit = new CultureInfo("it-CH").LCID;

    /// <summary>
    /// Static, so table names seen by any instance in the process count here. The HashSet values
    /// are not thread-safe, so updates go through _cacheUpdateLock.
    /// </summary>
    private static readonly ConcurrentDictionary<string, HashSet<string>> _tableSchemaCache = new();
    private static readonly object _cacheUpdateLock = new object();

    public ReportItem(ReportData reportData, ReportTypeInfo reportTypeInfo, Func<string, string> getTempPathFunc, Action<string> logMessage, IList<string> generatedFiles)
    {
        _reportData = reportData;
        _getTempPathFunc = getTempPathFunc;
        _generatedFiles = generatedFiles;
        _reportTypeInfo = reportTypeInfo;
        _logMessage = logMessage;
        _projectType = _reportTypeInfo.IsLabel ? LlProject.Label : LlProject.List;
        // GetReportDataSet changes the passed DataSet in place and throws if it has no report
        // table. AssignVariable must come after it because it looks tables up by their stripped
        // names, such as "CurrentClient".
        _reportDataSet = ReportDataHelpers.GetReportDataSet(_reportData.ReportDataset, out _dtReport);
        this.AssignVariable();
    }

    public void Design(ListLabel ll, nint ownerHandler, CancellationToken cancellationToken)
    {
        this.Bind(true, ll);
        cancellationToken.ThrowIfCancellationRequested();
        ll.Design(null, ownerHandler, $"Editing Report {_reportData.Title}", _projectType | LlProject.FileAlsoNew, _reportData.ProjectFile, false);
        this.Unbind(ll);
    }

    public async Task<string> Export(ListLabel ll, LlExportTarget exportTarget, CancellationToken cancellationToken)
    {
        this.Bind(false, ll);
        // PrepareReportBody may write a rewritten copy of the project file, so it has to run before
        // the copy below picks the file up.
        await this.PrepareReportBody(null, cancellationToken);
        cancellationToken.ThrowIfCancellationRequested();

        // Each export gets its own GUID-named directory, so the later search by extension sees
        // only this run's files.
        var tempDir = _getTempPathFunc($"{Guid.NewGuid()}");
        Directory.CreateDirectory(tempDir);
        var fileName = Path.GetFileName(_reportData.ProjectFile);
        var fileNameWithoutExt = Path.GetFileNameWithoutExtension(fileName);
        var tempFilePath = Path.Combine(tempDir, fileName);
        // The copy is skipped only when the prepared file already is the target path. Otherwise
        // the original or the rewritten copy is copied, overwriting any existing file.
        if (string.CompareOrdinal(_preparedProjectFile, tempFilePath) != 0)
        {
            cancellationToken.ThrowIfCancellationRequested();
            Log($"Copy project file to from {_reportData.ProjectFile} to : {tempFilePath}");
            try
            {
                File.Copy(_preparedProjectFile, tempFilePath, true);
            }
            catch (FileNotFoundException ex) when (cancellationToken.IsCancellationRequested)
            {
                // A missing file is reported as cancellation only when cancellation was requested;
                // otherwise the FileNotFoundException propagates.
                Log($"File not found during cancellation: {ex.Message}");
                throw new OperationCanceledException("Export was cancelled", ex, cancellationToken);
            }
        }


        cancellationToken.ThrowIfCancellationRequested();
        // The extension comes from the requested target before the Pdf/Pdfium swap below, and
        // later file searches use it. For example, Invoice.lst in the temp directory becomes
        // Invoice with the export extension.
        var exportFileExt = LlExportTargetHelper.GetFileExtension(exportTarget);
        var mainExportedFile = Path.ChangeExtension(tempFilePath, exportFileExt);
        // True for PDF as well as JSON and XML, so the indent option is also passed for PDF.
        var passIndentOption = exportTarget is LlExportTarget.Pdf or LlExportTarget.Json or LlExportTarget.Xml;
        // A Pdf request is exported with the Pdfium target and a Pdfium request with the Pdf
        // target, and the main file's extension follows the swapped target.
        if (exportTarget is LlExportTarget.Pdf)
        {
            exportTarget = LlExportTarget.Pdfium;
            mainExportedFile = Path.ChangeExtension(mainExportedFile, LlExportTargetHelper.GetFileExtension(exportTarget));
        }
        else if (exportTarget is LlExportTarget.Pdfium)
        {
            exportTarget = LlExportTarget.Pdf;
            mainExportedFile = Path.ChangeExtension(mainExportedFile, LlExportTargetHelper.GetFileExtension(exportTarget));
        }
        var exportConfig = new ExportConfiguration(exportTarget, mainExportedFile, tempFilePath);

        if (passIndentOption)
        {
            // Pretty print Json and Xml
            exportConfig.ExportOptions.Add(LlExportOption.XML_Exporter_Indent, "1");
        }

        this.Log($"Exporting report to {mainExportedFile}");
        // While ll.Export runs, cancellation aborts the job through LlPrintAbort. Disposing the
        // registration at method exit stops later calls.
        using var cancelRegistration = cancellationToken.Register(() =>
        {
            ll.Core.LlPrintAbort();
        });

        try
        {
            ll.Export(exportConfig);
        }
        catch
        {
            // On failure the job is aborted, with abort errors ignored, and Unbind runs before
            // rethrowing so the page handler and static texts are not left on the ListLabel
            // instance.
            try
            {
                ll.Core.LlPrintAbort();
            }
            catch
            {
                // ignore exceptions during abort
            }
            this.Unbind(ll);
            throw;
        }

        cancellationToken.ThrowIfCancellationRequested();

        // Pretty print Json and Xml
        if (exportTarget is LlExportTarget.Json or LlExportTarget.Xml)
        {
            // Every file with the export extension in the directory is reformatted. Formatting
            // errors are logged, and the file is kept as exported.
            var exportedFiles = Directory.GetFiles(tempDir, $"*{exportFileExt}");
            foreach (var file in exportedFiles)
            {
                this.FormatExportedDataFile(file, exportTarget);
            }
        }

        // Only the copied project file is deleted; the original file and any prepared temp copy
        // stay.
        this.Log($"Delete project file {tempFilePath}");
        if (File.Exists(tempFilePath))
            File.Delete(tempFilePath);

        var firstFile = string.Empty;
        var files = Directory.GetFiles(tempDir, $"*{exportFileExt}");
        // With several output files, the main file goes first and the rest follow in
        // Directory.GetFiles order. Each is then renamed with a counter, so a main file plus two
        // extras become Invoice1, Invoice2 and Invoice3. Invoice1 is returned even if no file was
        // moved to it.
        if (files.Length > 1)
        {
            var counter = 1;
            files = [mainExportedFile, .. files.Where(f => f != mainExportedFile)];
            foreach (var f in files)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var tempDirectory = tempDir;
                var current = Path.Combine(tempDirectory, $"{fileNameWithoutExt}{counter++}{exportFileExt}");
                if (File.Exists(f))
                {
                    File.Move(f, current);
                }

                if (string.IsNullOrEmpty(firstFile))
                {
                    firstFile = current;
                }
            }
        }
        else
        {
            // With one matching file, or none, the main path is returned as computed.
            firstFile = mainExportedFile;
        }

        this.Unbind(ll);

        return firstFile;
    }

    public async Task<string> Print(ListLabel ll, PagesInfo? pagesInfo, CancellationToken cancellationToken)
    {
        this.Bind(false, ll);
        // If pagesInfo is given, PrepareReportBody shifts page numbers and page counts in a temp
        // copy of the project.
        await this.PrepareReportBody(pagesInfo, cancellationToken);

        cancellationToken.ThrowIfCancellationRequested();

        using var cancelRegistration = cancellationToken.Register(() =>
        {
            ll.Core.LlPrintAbort();
        });

        try
        {
            // Prints the project file prepared by PrepareReportBody, which is a temp copy whenever
            // a frame or page-offset rewrite was needed.
            ll.Print(null, _projectType, _preparedProjectFile, false, LlPrintMode.PrintAllPages | LlPrintMode.ShowProgress, LlBoxType.None, nint.Zero, "Please Wait ...", false, null);
        }
        catch
        {
            try
            {
                ll.Core.LlPrintAbort();
            }
            catch { }
            this.Unbind(ll);
            throw;
        }

        this.Unbind(ll);
        // Returns the original project path, not the prepared copy that was printed.
        return _reportData.ProjectFile;
    }

    /// <exception cref="FileNotFoundException"/>
    /// <exception cref="OperationCanceledException"/>
    private async Task PrepareReportBody(PagesInfo? pagesInfo, CancellationToken cancellationToken)
    {
        // Frames stay on unless the withFrames option is present. Its value must be a boxed bool,
        // or the cast throws.
        var withFrames = true;
        _preparedProjectFile = _reportData.ProjectFile;
        if (_reportData.ReportOptions.TryGetValue("withFrames", out var wf))
        {
            withFrames = (bool)wf;
        }
        // The project file is read and written to a temp copy only when a change is needed; it is
        // UTF-16, so both read and write use Encoding.Unicode.
        if (!withFrames || pagesInfo is not null)
        {
            var reportBody = await File.ReadAllTextAsync(_reportData.ProjectFile, Encoding.Unicode, cancellationToken);
            if (!withFrames)
            {
                // Only these three exact tokens are flipped, each to its off form; all other text
                // is left as is.
                var regex = new Regex(@"Line=True|bFrame=True|bFrame=1", RegexOptions.Compiled);
                reportBody = regex.Replace(reportBody, m =>
                {
                    return m.Value switch
                    {
                        "Line=True" => "Line=False",
                        "bFrame=True" => "bFrame=False",
                        "bFrame=1" => "bFrame=0",
                        _ => m.Value
                    };
                });
            }
            if (pagesInfo is not null)
                reportBody = ReportBodyReplacer.GetReplacedOffset(reportBody, pagesInfo.StartPage, pagesInfo.TotalPages);
            // The extension is passed without its dot because GetTempFilePath adds one. The new
            // file is also recorded in _generatedFiles.
            _preparedProjectFile = this.GetTempFilePath(Path.GetExtension(_reportData.ProjectFile).TrimStart('.'));
            this.Log($"Report body prepared for {_reportData.Title}. File {_preparedProjectFile}");
            await File.WriteAllTextAsync(_preparedProjectFile, reportBody, Encoding.Unicode, cancellationToken);
        }

    }

    private void Log(string message)
    {
        _logMessage?.Invoke(message);
    }

    /// <summary>
    /// Formats JSON and XML files for better readability
    /// </summary>
    private void FormatExportedDataFile(string filePath, LlExportTarget exportTarget)
    {
        try
        {
            switch (exportTarget)
            {
                case LlExportTarget.Json:
                    {
                        // The JSON is parsed and re-serialized with indentation, then written as
                        // UTF-8 without a byte order mark.
                        using var doc = JsonDocument.Parse(File.ReadAllText(filePath));
                        var formattedJson = JsonSerializer.Serialize(doc.RootElement, new JsonSerializerOptions
                        {
                            WriteIndented = true
                        });
                        File.WriteAllText(filePath, formattedJson, new UTF8Encoding(false));
                    }
                    break;
                case LlExportTarget.Xml:
                    {
                        var xmlDoc = System.Xml.Linq.XDocument.Load(filePath);
                        xmlDoc.Save(filePath);
                    }
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            Log($"Could not format exported file {filePath}: {ex.Message}");
        }
    }

    protected virtual void Bind(bool forDesign, ListLabel ll)
    {
        // Schema padding runs before binding, so empty tables already hold their placeholder row
        // when the DataSet is handed to the engine.
        this.SetlLocalization(ll);
        this.EnsureTableSchemasWithCache();
        this.BindVariables(ll);
    }

    protected virtual void Unbind(ListLabel ll)
    {
        // Clears every static text, not only those this item added. It also detaches the page
        // handler, so the next Bind does not attach a second one and add variables twice per page.
        ll.Dictionary.StaticTexts.Clear();
        ll.AutoDefineNewPage -= ll_AutoDefineNewPage;
    }

    protected string GetTempFilePath(string extension)
    {
        var tempFilePath = _getTempPathFunc($"{Guid.NewGuid()}.{extension}");
        _generatedFiles.Add(tempFilePath);
        return tempFilePath;
    }

    private void SetlLocalization(ListLabel ll)
    {
        foreach (var ls in _reportData.LocalizationStrings)
        {
            // Each string id is registered four times, once per language, with the matching De,
            // En, Fr or It text.
            ll.Dictionary.StaticTexts.Add(ls.Id, ls.Value.De, _designerLanguageLCIDde);
            ll.Dictionary.StaticTexts.Add(ls.Id, ls.Value.En, _designerLanguageLCIDen);
            ll.Dictionary.StaticTexts.Add(ls.Id, ls.Value.Fr, _designerLanguageLCIDfr);
            ll.Dictionary.StaticTexts.Add(ls.Id, ls.Value.It, _designerLanguageLCIDit);
        }

    }

    private void AssignVariable()
    {
        // Each call turns a single-row table into variables and removes it from the bound data; an
        // empty or missing table adds nothing.
        ReportDataHelpers.SetDataTable(_reportDataSet, "CurrentClient", Variables);
        ReportDataHelpers.SetDataTable(_reportDataSet, "Current_Date", Variables);
        ReportDataHelpers.SetDataTable(_reportDataSet, "FiscalYear", Variables);
        ReportDataHelpers.SetDataTable(_reportDataSet, "ReportFilter", Variables);
        ReportDataHelpers.SetDataTable(_reportDataSet, "ReportType", Variables);
        ReportDataHelpers.SetDataTable(_reportDataSet, "ReportString", Variables);
        ReportDataHelpers.SetDataTable(_reportDataSet, "SysVariables", Variables);
        Variables["Report.name"] = _reportData.Title;
    }

    private void BindVariables(ListLabel ll)
    {
        if (_reportTypeInfo.HasDatamember)
        {
            // A fresh GUID name is set on every bind. The data member name is read from the report
            // table's first row, so that table needs at least one row here.
            _reportDataSet.DataSetName = Guid.NewGuid().ToString();
            var tableName = _dtReport.Rows[0]["datamember"].ToString() ?? string.Empty;
            DataTable dt = _reportDataSet.Tables[tableName];
            ll.DataSource = _reportDataSet;
        }
        else
        {
            ll.SetDataBinding(_reportDataSet);
        }
        ll.AutoDefineNewPage += ll_AutoDefineNewPage;

        // Labels get the variables once and their masters as fields. Lists get masters as
        // variables and receive Variables through the new-page handler.
        if (_reportTypeInfo.IsLabel)
        {
            ll.AutoMasterMode = LlAutoMasterMode.AsFields;
            foreach (var item in Variables)
            {
                ll.Variables.Add(item.Key, item.Value);
            }
        }
        else
        {
            ll.AutoMasterMode = LlAutoMasterMode.AsVariables;
        }

    }

    private void ll_AutoDefineNewPage(object sender, AutoDefineNewPageEventArgs e)
    {
        // Labels already received their variables in BindVariables, so the handler adds nothing
        // for them.
        if (_reportTypeInfo.IsLabel)
        {
            return;
        }

        if (sender is ListLabel ll)
        {
            foreach (var item in Variables)
            {
                ll.Variables.Add(item.Key, item.Value);
            }
        }

    }

    private void EnsureTableSchemasWithCache()
    {
        if (_reportDataSet is null)
            return;

        foreach (DataTable dt in _reportDataSet.Tables)
        {
            var tableName = dt.TableName;
            var tableSchema = GetTableSchemaKey(dt);
            // A table name already cached, by this or any other instance, gets one blank row when
            // the table is empty; on the first sighting an empty table stays empty. For example,
            // an empty Orders table is left alone on the first Bind and padded on the next. The
            // row stays, so later binds add no more.
            if (_tableSchemaCache.ContainsKey(tableName))
            {
                if (dt.Rows.Count == 0)
                {
                    Log($"Adding empty row to table '{tableName}' to ensure schema detection (table was previously cached)");
                    dt.Rows.Add(dt.NewRow());
                }
            }
            lock (_cacheUpdateLock)
            {
                // The schema key is recorded even for names already present, so one name can
                // collect several column layouts.
                _tableSchemaCache.AddOrUpdate(
                    tableName,
                    _ => new HashSet<string> { tableSchema },
                    (_, schemas) =>
                    {
                        schemas.Add(tableSchema);
                        return schemas;
                    }
                );
            }
        }
    }

    private static string GetTableSchemaKey(DataTable table)
    {
        // Column names are sorted, so columns Total and Id in table Orders give the key
        // "Orders:Id,Total" whatever their order.
        var columnNames = table.Columns
            .Cast<DataColumn>()
            .Select(c => c.ColumnName)
            .OrderBy(n => n);
        return $"{table.TableName}:{string.Join(",", columnNames)}";
    }

}
