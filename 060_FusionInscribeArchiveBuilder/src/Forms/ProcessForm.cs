/*
 * Runs one migration job inside a ribbon panel: it reads source rows from the V1 database, turns
 * each row's blobs into a single file plus metadata, and inserts them into Inscribe through
 * InscribeDataHelper. BeginProcess stores the ThreadArguments, and the job starts either from
 * there or from the Load handler, whichever runs second. ExecuteMigration moves the work to the
 * thread pool, where MigrateDocuments splits the rows into one batch per processor and runs the
 * batches concurrently through ProcessDocumentPages. Workers share counters and lists under a lock
 * and send every UI change through HandleFormFieldUpdate. The Pause and Stop buttons act on the
 * shared pause event and cancellation token, and the finished run leaves a CSV report ready to
 * download.
 */
using DevExpress.XtraEditors;
using DevExpress.Utils.Svg;
using Fusion.Inscribe.ArchiveBuilder.Helpers;
using Fusion.Inscribe.ArchiveBuilder.Models;
using Fusion.Inscribe.ArchiveBuilder.Models.BlobConfiguration;
using Fusion.Inscribe.ArchiveBuilder.Models.DataHelper;
using Fusion.Inscribe.ArchiveBuilder.Models.General;
using Fusion.Inscribe.ArchiveBuilder.Models.Reporting;
using Fusion.Inscribe.ArchiveBuilder.Models.Responses;
using Fusion.Inscribe.ArchiveBuilder.Models.Responses.Migration;
using Fusion.Inscribe.ArchiveBuilder.Properties;
using Fusion.Inscribe.ArchiveBuilder.Services;
using Fusion.Inscribe.V1Migration;
using MongoDB.Bson;
using MongoDB.Driver;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq.Expressions;
using System.Reflection;

namespace Fusion.Inscribe.ArchiveBuilder.Forms;

[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public partial class ProcessForm : XtraUserControl
{
    /// <summary>
    /// Raised from the Close button after the user confirms, so the host can drop this panel.
    /// </summary>
    public event EventHandler<EventArgs> RemoveBtnPressed;

    /// <summary>
    /// Set by the Load handler. BeginProcess starts the migration right away only after Load has
    /// run; otherwise Load starts it once _args has been stored.
    /// </summary>
    private bool isMigrationRunning = false;
    private readonly MongoConnectionService _mongo = MongoConnectionService.Instance;
    private readonly LoggerHelper _logger = LoggerHelper.Instance();
    /// <summary>
    /// Used to read the designer's Run and Pause images so the pause button can swap icons.
    /// </summary>
    private ComponentResourceManager resources;
    private ThreadArguments _args;
    /// <summary>
    /// Starts in the set state (not paused). Workers block on it at the start of each document
    /// while it is reset.
    /// </summary>
    private ManualResetEventSlim pauseEvent = new ManualResetEventSlim(true);
    /// <summary>
    /// Replaced at the start of each ExecuteMigration, so Stop and Close always cancel the token of
    /// the current run.
    /// </summary>
    private CancellationTokenSource cancellationTokenSource = new();

    public ProcessForm()
    {
        InitializeComponent();
        // Load is hooked here rather than in the designer. Form1_Load is what marks the control
        // ready to run.
        this.Load += this.Form1_Load;
        resources = new ComponentResourceManager(typeof(ProcessForm));
    }

    /// <summary>
    /// Covers the case where BeginProcess was called before the control loaded: the stored
    /// arguments are used as soon as Load fires.
    /// </summary>
    private async void Form1_Load(object sender, EventArgs e)
    {
        isMigrationRunning = true;
        if (_args != null)
        {
            await BeginMigration();
        }
    }

    /// <summary>
    /// The DBA_ROWID entry goes into the mapping before any query, so that column is selected from
    /// the source table and copied onto the metadata property of the same name, which later fills
    /// the grid's RowId. It is not added twice if the caller already mapped it.
    /// </summary>
    public async Task BeginProcess(ThreadArguments arguments)
    {
        // insert magic strings
        if (!arguments.MappingColumns.ContainsKey("DBA_ROWID"))
            arguments.MappingColumns.Add("DBA_ROWID", "DBA_ROWID");
        this._args = arguments;
        // start migration
        if(this.isMigrationRunning)
            await BeginMigration();
    }

    private async Task BeginMigration()
    {
        // The ribbon page caption shows the target document type in place of the designer's
        // "Migration".
        this.ribbonPage1.Text = this._args.TargetDocType;
        await ExecuteMigration(this._args);
    }

    /// <summary>
    /// Sets the buttons for a running job, awaits the whole migration, and reports any failure as a
    /// toast. The finally block disables Run, Pause and Stop, so each panel runs a single job.
    /// </summary>
    private async Task ExecuteMigration(ThreadArguments arguments)
    {
        // Progress<int> captures the UI synchronization context when it is created here on the UI
        // thread, so UpdateProgress runs on the UI thread even though workers call Report.
        Progress<int> progress = new Progress<int>(this.UpdateProgress);
        this.cancellationTokenSource = new CancellationTokenSource();
        try
        {
            this.barBtnStop.Enabled = true;
            this.barBtnPause.Enabled = true;
            this.barBtnRun.Enabled = false;
            this.ToggleExportFields(false, false);
            this.ToggleReportTypeFields(false, false);

            // ProcessImageMigration catches every exception, cancellation included, and turns it
            // into a response with Errored set. That response is checked just below.
            ThreadResponse response = await ProcessImageMigration(arguments, progress, this.cancellationTokenSource.Token);
            if (response.Errored)
            {
                string title = (response == null || !response.Errored.Equals("The operation was cancelled")) ? response.Message : "The operation was cancelled";
                this.ShowAppToast(response.Message, title, ToastType.Error, true);
            }
        }
        catch (OperationCanceledException)
        {
            this.ShowAppToast("Transfer cancelled", "Operation Cancelled", ToastType.Info, true);
        }
        catch (Exception ex)
        {
            this.ShowAppToast(ex.Message, "Upload error", ToastType.Error, true);
        }
        finally
        {
            this.barBtnStop.Enabled = false;
            this.barBtnPause.Enabled = false;
            this.barBtnRun.Enabled = false;
        }
    }

    /// <summary>
    /// Times the migration and wraps the result in a ThreadResponse instead of letting exceptions
    /// escape.
    /// </summary>
    private async Task<ThreadResponse> ProcessImageMigration(ThreadArguments arguments, IProgress<int> progress, CancellationToken cancellationToken)
    {
        try
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // run the migration off the UI thread
            await Task.Run(() => MigrateDocuments(arguments, progress, cancellationToken), cancellationToken);

            stopwatch.Stop();
            var elapsed = stopwatch.Elapsed;
            // The elapsed time is formatted as hours:minutes:seconds, so a run of 1 h 5 min 3 s
            // reads 01:05:03.
            this.ShowAppToast($"Process completed in {elapsed:hh\\:mm\\:ss}. Your report is ready to download — it won't be available after closing this window.", "Download Ready", ToastType.Success, true);

            return new ThreadResponse
            {
                Errored = false,
                Message = "Transfer complete"
            };
        }
        catch (Exception ex)
        {
            return new ThreadResponse
            {
                Errored = true,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// Runs on a thread-pool thread, which is why every control change goes through
    /// HandleFormFieldUpdate. It optionally clears the date range already archived, loads the
    /// source rows, processes them in parallel batches, updates counts and the grid after each row,
    /// and finally writes the CSV report.
    /// </summary>
    private async Task MigrateDocuments(ThreadArguments arguments, IProgress<int> progress, CancellationToken cancellationToken)
    {
        string message = string.Empty;
        InscribeDataHelper inscribeDataHelper = new InscribeDataHelper();
        this.HandleFormFieldUpdate(this.lblProgressCount, () =>
        {
            this.lblProgressCount.Text = "Initializing...";
            this.lblProgressCount.Visible = true;
            this.lblProgressCount.BringToFront();
        });
        this.HandleFormFieldUpdate(this.progressBarControl1, () =>
        {
            this.progressBarControl1.EditValue = 0;
            this.progressBarControl1.Visible = true;
            this.progressBarControl1.BringToFront();
        });

        // delete inscribe archive docs
        if (arguments.deleteInscribeDocs)
        {
            // notify the user process is underway
            this.ShowAppToast("Processing. Please wait", "Please wait.", ToastType.Loading, true);
            // delete archived documents from mongodb
            RemoveArchiveDocumentsResponse documentsResponse = await inscribeDataHelper.RemoveArchiveDocumentsByDateRange(arguments.FromDate, arguments.ToDate, arguments.TargetDocType, arguments.Folder);
            // On failure the exception thrown here ends the run before any source rows are read.
            if (documentsResponse.Succcess)
                this.ShowAppToast($"Archive documents from {arguments.FromDate} to {arguments.ToDate} have been removed.", "Processing complete.", ToastType.Loading);
            else
            {
                this.ShowAppToast($"Error occurred when trying to remove archived documents. Error: {message}", "Remove documents error.", ToastType.Error, true);
                throw new Exception(message);
            }
        }

        // get source documents from V1
        string connectionString = await this._mongo.GetSQLConnectionStringAsync();
        // Only distinct, non-empty source column names from the mapping are requested. The date
        // range is passed as Unix timestamps.
        List<object> oracleCursorResult = await V1DataHelper.GetSourceDocuments(
            connectionString,
            arguments.SourceTable,
            arguments.MappingColumns.Values.Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList(),
            arguments.Folder,
            V1DataHelper.ConvertToUnixTimestamp(arguments.FromDate, true),
            V1DataHelper.ConvertToUnixTimestamp(arguments.ToDate, true));

        // calculate process count the same as processor counts
        int processCount = Environment.ProcessorCount;
        // Each worker gets at most chunk rows. For example, 10 rows on 4 processors gives chunk =
        // ceil(2.5) = 3, so the batches hold 3, 3, 3 and 1 rows. With 3 rows on 8 processors chunk
        // is 1 and five workers get empty batches. With no rows every batch is empty, and the run
        // goes straight to the completion labels.
        int chunk = (int)Math.Ceiling((double)oracleCursorResult.Count / processCount);

        // gridData also serves as the lock object for processed, successCount, failedCount and
        // reportModelList, because all worker tasks change them concurrently.
        List<DocumentGrid> gridData = new List<DocumentGrid>();
        int processed = 0;
        this.HandleFormFieldUpdate(this.panelReporting, () =>
        {
            this.panelReporting.Visible = true;
            this.panelReporting.Enabled = true;
        });

        // Get blob mappings once to use across all threads
        List<BlobTypeItem> allBlobMappings = await this.GetAllBlobMappingsAsync(inscribeDataHelper);

        // These counters are only changed inside lock(gridData) and are read after Task.WhenAll,
        // once all workers have finished.
        int successCount = 0;
        int failedCount = 0;

        List<CsvReportModel> reportModelList = new List<CsvReportModel>();

        this.ShowAppToast("Starting upload process.", "Process started", ToastType.Loading);

        // run separate threads based on the thread count in the machine.
        Task[] tasks = Enumerable.Range(0, processCount).Select(async i =>
        {
            // get rows based on the thread
            List<object> batch = oracleCursorResult.Skip(i * chunk).Take(chunk).ToList();

            // do the migration based on the amount of rows in each thread
            foreach (dynamic item in batch)
            {
                // A document that throws while its blobs are parsed comes back without a
                // DocumentGrid. It is then counted as failed but gets neither a grid row nor a
                // report row.
                dynamic document = await ProcessDocumentPages(arguments, item, progress, inscribeDataHelper, allBlobMappings, cancellationToken);

                // Create CSV Report
                lock (gridData)
                {
                    if (document?.DocumentGrid != null)
                    {
                        // A row counts as a success only if the result succeeded, its status is
                        // exactly "Upload Complete" and it has no error message.
                        // ProcessDocumentPages writes that status only when no step recorded an
                        // error.
                        bool success = document.Success && document.DocumentGrid?.Status.Equals("Upload Complete") && document.ErrorMessage == null;
                        // The report message is the status text on success; otherwise it is the
                        // result's error message.
                        string statusMessage = document.DocumentGrid?.Status.Equals("Upload Complete") ? "Upload Complete" : document.ErrorMessage;
                        gridData.Add(document.DocumentGrid);
                        if (success)
                            successCount++;
                        else
                            failedCount++;

                        CsvReportModel reportModel = new CsvReportModel();
                        reportModel.AttachmentType = document.AttachmentType.ToString() ?? string.Empty;
                        reportModel.DocumentRef = (document.DocumentGrid.DocumentRef) ?? string.Empty;
                        reportModel.DocumentType = (document.DocumentGrid.DocumentType) ?? string.Empty;
                        reportModel.FileType = document.DocumentGrid.FileType.ToString() ?? string.Empty;
                        reportModel.Status = (document.DocumentGrid.Status) ?? string.Empty;
                        reportModel.UploadDatTime = document.DocumentGrid?.UploadDT ?? string.Empty;
                        reportModel.Success = success;
                        reportModel.Message = statusMessage;
                        reportModelList.Add(reportModel);
                    }
                    else
                    {
                        failedCount++;
                    }
                }

                // add processed count
                int current;
                List<DocumentGrid> snapshot;
                lock (gridData)
                {
                    // The count and the list copy are taken in the same lock, so the grid and the
                    // "x of n" label match the number of processed rows at that moment.
                    current = ++processed;
                    snapshot = gridData.ToList();
                }
                // The grid is rebound to the snapshot, not to gridData, so the UI thread never
                // enumerates a list that other workers are adding to.
                this.HandleFormFieldUpdate(this.gridControl1, () =>
                {
                    this.gridView1.Columns.Clear();
                    this.gridControl1.DataSource = null;
                    this.gridControl1.DataSource = snapshot;
                    this.gridControl1.RefreshDataSource();
                    this.gridControl1.Visible = true;
                });
                this.HandleFormFieldUpdate(this.lblProgressCount, () =>
                {
                    this.lblProgressCount.Text = $"{current} of {oracleCursorResult.Count}";
                    this.lblProgressCount.Visible = true;
                });

                // update overall progress
                double overallProgress = ((double)current / oracleCursorResult.Count) * 100;
                progress.Report((int)overallProgress);
            }
        }).ToArray();
        // Waits for every batch. An exception in any worker, such as cancellation thrown from
        // ProcessDocumentPages, surfaces here and ends the run before the report is written.
        await Task.WhenAll(tasks);

        // unlock controls
        this.HandleFormFieldUpdate(this.lblProgressCount, () =>
        {
            this.lblProgressCount.Text = "\"✔ Complete!\" - " + this.lblProgressCount.Text;
            this.lblProgressCount.ForeColor = Color.Green;
            this.lblProgressCount.Visible = true;
        });
        this.HandleFormFieldUpdate(this.lblSuccessfulStatistic, () =>
        {
            this.lblSuccessfulStatistic.Visible = true;
            this.lblSuccessfulStatistic.ForeColor = Color.Green;
            this.lblSuccessfulStatistic.Text = $"Success count: {successCount} .";
        });
        this.HandleFormFieldUpdate(this.lblFailureStatistic, () =>
        {
            this.lblFailureStatistic.Visible = true;
            if (failedCount > 0)
                this.lblFailureStatistic.ForeColor = Color.DarkRed;
            else
                this.lblFailureStatistic.ForeColor = Color.DarkGray;
            this.lblFailureStatistic.Text = $"Fail count: {failedCount}";
        });
        this.HandleFormFieldUpdate(this.progressBarControl1, () =>
        {
            this.progressBarControl1.EditValue = 100;
            this.progressBarControl1.Visible = true;
        });
        this.HandleFormFieldUpdate(this.cbReportType, () =>
        {
            this.cbReportType.Visible = true;
            this.cbReportType.Enabled = true;
        });
        this.HandleFormFieldUpdate(this.btnDownloadReport, () =>
        {
            this.btnDownloadReport.Visible = true;
            this.btnDownloadReport.Enabled = true;
        });

        // create csv report
        this.ExportToCsv(reportModelList);

        oracleCursorResult.Clear();
        oracleCursorResult = null;
    }

    /// <summary>
    /// Reads every document in the AB_Blob_Mappings collection once per run and keeps only entries
    /// with a non-blank Extension. All workers share the list and only read it.
    /// </summary>
    public async Task<List<BlobTypeItem>> GetAllBlobMappingsAsync(InscribeDataHelper inscribeDataHelper)
    {
        var collection = _mongo.GetCollection<BlobTypeItem>("AB_Blob_Mappings");

        // Get all blob mappings
        var blobTypeItems = await collection.Find(Builders<BlobTypeItem>.Filter.Empty).ToListAsync();

        return blobTypeItems.Where(x => !string.IsNullOrWhiteSpace(x.Extension)).ToList();
    }

    /// <summary>
    /// Builds one Inscribe document from a source row. The row's master BLOB value decodes into
    /// blob ids; image blobs are gathered as pages and merged, while a PCL or other supported blob
    /// becomes the main file. The mapped columns fill the metadata, and the file is inserted as a
    /// document or an attachment. Errors along the way are written to the grid status instead of
    /// being thrown, so Success is true on every path that returns a grid row.
    /// </summary>
    private async Task<ProcessPageResult> ProcessDocumentPages(ThreadArguments args, dynamic attachment, IProgress<int> progress, InscribeDataHelper inscribeDataHelper, List<BlobTypeItem> blobTypeItems, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        // Blocks this worker thread while paused. If the token is cancelled during the wait, this
        // throws OperationCanceledException, which is outside the try and so ends the whole run.
        pauseEvent.Wait(cancellationToken);

        var documentGrid = new DocumentGrid();
        KeyValuePair<string, MemoryStream> primaryDocument = new KeyValuePair<string, MemoryStream>();
        List<MemoryStream> multiPageImage = new List<MemoryStream>();
        bool convertToPDF = args.convertToPDF;
        string message = string.Empty;

        String pool = await _mongo.GetSQLConnectionStringAsync();

        // get blobs
        List<int> blobs = await V1DataHelper.DecodeMasterRecord(attachment.BLOB, pool);
        // These track the last blob that was handled successfully: its image codec names and
        // encodes the merged file, and its file type goes into the insert and the grid.
        ImageFormat? lastImageCodec = null;
        FileType lastFileType = FileType.NA;
        int pages = 0;

        // Each document gets a new portfolio id generated from the current local time.
        ObjectId portfolioId = ObjectId.GenerateNewId(DateTime.Now);

        // When the master record decodes to null, no pages are read, and the insert below gets an
        // empty default primaryDocument with pages left at 0.
        if (blobs != null)
        {
            foreach (int blob in blobs)
            {
                try
                {
                    // get optiondata/blob data
                    ProcessPageResult attachmentData = await V1DataHelper.GetAttachmentsDB(blob.ToString(), blobTypeItems, pool);

                    // process blob logic
                    if (attachmentData.Success)
                    {
                        string blobFileName = attachmentData.Attachments.Key;
                        MemoryStream blobFileImage = attachmentData.Attachments.Value;
                        FileType blobFileType = attachmentData.AttachmentType;

                        // handle all images
                        if (blobFileType == FileType.TIFF || blobFileType == FileType.JPEG || blobFileType == FileType.PNG || blobFileType == FileType.EXIF)
                        {
                            // The four image file types map to their GDI+ formats. Png is only the
                            // starting value, because every case in the guard above has its own
                            // branch.
                            ImageFormat imageCodec = ImageFormat.Png;
                            FileType fileType = blobFileType;
                            switch (fileType)
                            {
                                case FileType.TIFF:
                                    imageCodec = ImageFormat.Tiff;
                                    break;
                                case FileType.JPEG:
                                    imageCodec = ImageFormat.Jpeg;
                                    break;
                                case FileType.PNG:
                                    imageCodec = ImageFormat.Png;
                                    break;
                                case FileType.EXIF:
                                    imageCodec = ImageFormat.Exif;
                                    break;
                            }

                            // SaveAsImage may replace the stream through ref. Only pages it
                            // accepts join the multi-page image.
                            if (V1DataHelper.SaveAsImage(ref blobFileImage, imageCodec, out message))
                            {
                                multiPageImage.Add(blobFileImage);
                                lastImageCodec = imageCodec;
                                lastFileType = blobFileType;
                            }
                            else
                            {
                                // Each error overwrites Status, so the grid shows only the last
                                // error recorded for the document.
                                documentGrid.Status = $"Error for blob {blob}: {message}";
                            }
                            continue;
                        }

                        // handle pcl images
                        if (blobFileType == FileType.PCL)
                        {
                            // The converted stream keeps a .pcl name. A later non-image blob would
                            // replace this primaryDocument, so the last such blob wins.
                            if (V1DataHelper.ConvertPCLtoPDF(attachment.BLOB, ref blobFileImage, out message))
                            {
                                primaryDocument = new KeyValuePair<string, MemoryStream>($"{attachment.BLOB}.pcl", blobFileImage);
                                lastFileType = blobFileType;
                            }
                            continue;
                        }

                        // handle non image documents
                        if (FileTypeHelper.TryGetExtension(blobFileType, out string ext))
                        {
                            primaryDocument = new KeyValuePair<string, MemoryStream>($"{attachment.BLOB}.{ext}", blobFileImage);
                            lastFileType = blobFileType;
                        }
                        else
                        {
                            documentGrid.Status = $"Error for blob {blob}: {blobFileType} is not supported";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while parsing a blob stops the document: nothing is inserted
                    // and the caller receives no DocumentGrid.
                    documentGrid.Status = "Error on document parse: " + ex.Message;
                    return new ProcessPageResult
                    {
                        Success = false,
                        ErrorMessage = ex.Message
                    };
                }
            }

            // compress multipageimage if it is existing.
            if (multiPageImage.Count > 0)
            {
                MemoryStream imageData;
                // Merges all collected pages into one stream using the last page's codec,
                // optionally as PDF, and reports the page count through pages.
                if (!V1DataHelper.CompressImages(attachment.BLOB, multiPageImage, out imageData, lastImageCodec, convertToPDF, out pages, out message))
                {
                    documentGrid.Status = $"Error for blob {attachment.BLOB}: {message}";
                }
                else
                {
                    // The extension comes from the codec name, so a Tiff codec gives
                    // "<BLOB>.tiff". This replaces any PCL or other file chosen from the earlier
                    // blobs.
                    primaryDocument = new KeyValuePair<string, MemoryStream>($"{attachment.BLOB}.{lastImageCodec.ToString().ToLower()}", imageData);
                }
                multiPageImage.Clear();
                imageData = null;
            }
        }

        // handle inscribe meta data file
        InscribeFileMetaData inscribeFile = new InscribeFileMetaData()
        {
            CabinetId = 1,
            CabinetType = "X3",
            DocumentType = args.TargetDocType,
            ImportType = "Transfer",
            Language = "BRI",
            Pages = pages,
            PortfolioType = "",
            PortfolioId = portfolioId,
            Status = "Active",
            ActionData = new ActionData { Actions = "ARCHIVE" },
            DocumentData = new BsonDocument(),
            Folder = args.Folder
        };
        // The source row is read as a column-name dictionary so mapped values can be looked up by
        // their V1 column name.
        var dataSource = attachment as IDictionary<string, object>;

        // mapping v1 data into inscribe meta data.
        for (int mapCounter = 0; mapCounter < args.MappingColumns.Count; mapCounter++)
        {
            // Keys and values are taken by the same index. A dictionary lists both in the same
            // order, so each pair stays matched.
            string inscribeField = args.MappingColumns.Keys.ToList()[mapCounter];
            string v1Field = args.MappingColumns.Values.ToList()[mapCounter];

            if (!string.IsNullOrEmpty(inscribeField) && !string.IsNullOrEmpty(v1Field))
            {
                // Keys that match a property of the metadata class are set by reflection with
                // per-field conversions. Any other key goes into DocumentData instead.
                PropertyInfo propertyValue = inscribeFile.GetType().GetProperty(inscribeField);
                var sourceValue = dataSource[v1Field];
                if (propertyValue != null)
                {
                    // map special columns
                    object value;
                    switch (inscribeField)
                    {
                        case "DateTimeCreated":
                            // The source stores creation time as a Unix timestamp, which is
                            // converted to DateTime here.
                            value = V1DataHelper.UnixTimeStampToDateTime(Convert.ToDouble(sourceValue));
                            break;
                        case "Version":
                            value = Convert.ToInt32(sourceValue);
                            break;
                        case "UserName":
                            value = sourceValue?.ToString().ToUpper();
                            break;
                        default:
                            value = sourceValue?.ToString();
                            break;
                    }
                    propertyValue.SetValue(inscribeFile, value);
                    this._logger.LogDebug($"target column: {inscribeField} - mapping value: {value}");
                }
                else
                {
                    inscribeFile.DocumentData.Add(inscribeField, sourceValue?.ToString());
                    this._logger.LogDebug($"target column: {inscribeField} - mapping value: {sourceValue}");
                }
            }
        }

        // insert child file
        if (args.TargetDocTypeDocument["DocumentArea"].Equals("attachment"))
        {
            ProcessPageResult attachmentResult = await inscribeDataHelper.InsertAttachment(inscribeFile, args.TargetDocTypeDocument, primaryDocument, convertToPDF, lastFileType);
            if (!attachmentResult.Success)
            {
                documentGrid.Status = $"Error for blob {attachment?.BLOB}: {attachmentResult.ErrorMessage}";
            }
        }
        else
        {
            ProcessPageResult docResult = await inscribeDataHelper.InsertDocument(inscribeFile, primaryDocument, convertToPDF, lastFileType);
            if (!docResult.Success)
            {
                documentGrid.Status = $"Error for blob {attachment?.BLOB}: {docResult.ErrorMessage}";
            }
        }

        documentGrid.RowId = inscribeFile.DBA_ROWID;
        documentGrid.DocumentRef = inscribeFile.DocumentRef;
        documentGrid.DocumentType = inscribeFile.DocumentType;
        // A time of 14:05:09 on a Tuesday in March shows as "14:05:09 Tue 03".
        documentGrid.UploadDT = DateTime.Now.ToString("HH:mm:ss ddd MM");
        documentGrid.FileType = V1DataHelper.ConvertFileTypeToString(lastFileType);
        // "Upload Complete" is the exact text MigrateDocuments checks to count a success, so any
        // earlier error text makes the row fail.
        if (string.IsNullOrEmpty(documentGrid.Status)) documentGrid.Status = "Upload Complete";

        // The main file stream is released once the insert has finished with it. The null check
        // covers documents that produced no file.
        primaryDocument.Value?.Dispose();

        return new ProcessPageResult()
        {
            Success = true,
            DocumentGrid = documentGrid
        };
    }

    private void ToggleExportFields(bool enable, bool visibility)
    {
        this.btnDownloadReport.Visible = visibility;
        this.btnDownloadReport.Enabled = enable;
    }

    private void ToggleReportTypeFields(bool enable, bool visibility)
    {
        this.cbReportType.Visible = visibility;
        this.cbReportType.Enabled = enable;
    }

    /// <summary>
    /// Cancels the current run's token. Workers stop when they next check it in
    /// ProcessDocumentPages; a document already being processed runs to the end.
    /// </summary>
    private void btnCancel_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        this.cancellationTokenSource.Cancel();
    }

    private void btnPause_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        // While the event is set, the button pauses: it takes the Run icon and the "Resume"
        // caption, and resets the event so each worker blocks before its next document. A second
        // click restores the icon and releases the workers.
        if (this.pauseEvent.IsSet)
        {
            this.barBtnPause.ImageOptions.Image = resources.GetObject("barBtnRun.ImageOptions.Image") as Image;
            this.barBtnPause.ImageOptions.LargeImage = resources.GetObject("barBtnRun.ImageOptions.LargeImage") as Image;
            this.barBtnPause.Caption = "Resume";
            this.pauseEvent.Reset();
        }
        else
        {
            this.barBtnPause.ImageOptions.Image = resources.GetObject("barBtnPause.ImageOptions.Image") as Image;
            this.barBtnPause.ImageOptions.LargeImage = resources.GetObject("barBtnPause.ImageOptions.LargeImage") as Image;
            this.barBtnPause.Caption = "Pause";
            this.pauseEvent.Set();
        }
    }

    private void barBtnDelete_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        DialogResult result = XtraMessageBox.Show("Are you sure you want to delete this process?", "Delete process", MessageBoxButtons.YesNo);
        if (result == DialogResult.Yes)
        {
            // Cancels any running job before the host is told to remove this panel, and unused
            // export files are deleted before going back.
            this.cancellationTokenSource.Cancel();
            if (RemoveBtnPressed != null)
                RemoveBtnPressed(this, EventArgs.Empty);
            FileHelper.DeleteAllUnusedExports();
            this.BackToPreviousPanel();
        }
    }

    private void ExportToCsv(List<CsvReportModel> gridItems)
    {
        FileHelper.ExportToCsv(gridItems);
    }

    /// <summary>
    /// Runs updateAction on the control's UI thread. Invoke blocks the calling worker until the
    /// update is done. Calls on a disposed control, or on one whose handle does not exist yet, are
    /// dropped without an error.
    /// </summary>
    private void HandleFormFieldUpdate(Control control, Action updateAction)
    {
        // check if closing
        if (control == null || control.IsDisposed)
            return;

        if (control.InvokeRequired)
        {
            if (control.IsHandleCreated)
                control.Invoke(updateAction);
        }
        else
        {
            updateAction();
        }
    }

    private void btnDownloadReport_Click(object sender, EventArgs e)
    {
        // Ensure the ComboBox has a valid selection
        var selectedIndex = this.cbReportType.SelectedIndex;
        // The combo items are ordered placeholder, Full Report, Error Report, so only indexes 1
        // and 2 are valid.
        if (selectedIndex != 1 && selectedIndex != 2) // 1 = Full report, 2 = Error report, 0 = placeholder
        {
            this.ShowAppToast("Please select correct report type", "Invalid report type selected" , ToastType.Warning);
            this.btnDownloadReport.Enabled = false;
            return;
        }

        string reportPath = null;

        if (selectedIndex == 1)
        {
            reportPath = FileHelper.GetFullReport();
        }
        else if (selectedIndex == 2)
        {
            reportPath = FileHelper.GetErrorReport();
            // The error report may be missing, for example when the run had no failures. The user
            // is told instead of being shown a save dialog.
            if (string.IsNullOrEmpty(reportPath) || !System.IO.File.Exists(reportPath))
            {
                this.ShowAppToast("No failed items found", "No error report available to download.", ToastType.Info, false, 10000);
                return;
            }
        }

        using (SaveFileDialog downloadReportDialog = new SaveFileDialog())
        {
            downloadReportDialog.Filter = "CSV Files (*.csv)|*.csv";
            downloadReportDialog.FileName = System.IO.Path.GetFileName(reportPath);

            if(downloadReportDialog.ShowDialog() == DialogResult.OK)
            {
                // Copies the stored report to the path the user chose. The source file stays in
                // place for later downloads.
                System.IO.File.WriteAllText(downloadReportDialog.FileName, System.IO.File.ReadAllText(reportPath));
                string downloadType = selectedIndex == 1 ? "File downloaded." : "Error report downloaded."; 
                string reportFile = System.IO.Path.GetFileName(downloadReportDialog.FileName);
                string exportLocation = System.IO.Path.GetDirectoryName(downloadReportDialog.FileName);
                this.ShowAppToast($"Report: {reportFile} saved to : {exportLocation}", downloadType, ToastType.Success, false, 10000);
                
            }
        }
    }

    private void cbReportType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Enables download for any item except the placeholder text.
        this.btnDownloadReport.Enabled = this.cbReportType.SelectedItem?.ToString() != "Please select";
    }

    /// <summary>
    /// Workers call this too, so the toast is sent to the hosting MainForm through
    /// HandleFormFieldUpdate. Nothing is shown when the control is not inside a MainForm.
    /// </summary>
    private void ShowAppToast(string ToastMessage, string ToastMessageTitle, ToastType ToastType, bool uiThreadRequired = false, int duration = 5000)
    {
        // show the toast on the parent MainForm
        Action<MainForm> toastAction = (mainForm) =>
        {
            this.HandleFormFieldUpdate(mainForm, () =>
            {
                mainForm.ShowAppToast(ToastMessage, ToastMessageTitle, ToastType, uiThreadRequired, duration);
            });
        };

        this.CallOnMainForm(toastAction);
    }

    private void BackToPreviousPanel()
    {
        this.CallOnMainForm(m => m.ReturnToPreviousPanel());
    }

    /// <summary>
    /// FindForm returns the top-level form holding this control. The action runs only when that
    /// form is a MainForm.
    /// </summary>
    private void CallOnMainForm(Action<MainForm> action)
    {
        if (this.FindForm() is MainForm mainForm)
        {
            action(mainForm);
        }
    }

    /// <summary>
    /// Called through the Progress&lt;int&gt; created in ExecuteMigration, so it runs on the UI
    /// thread and may set controls directly. Once the value reaches 100 the bar and the count label
    /// are hidden.
    /// </summary>
    private void UpdateProgress(int value)
    {
        this.lblProgressCount.Visible = true;
        this.progressBarControl1.Visible = true;
        this.progressBarControl1.EditValue = value;
        if (value >= 100)
        {
            this.lblProgressCount.Visible = false;
            this.progressBarControl1.Visible = false;
        }
    }
}
