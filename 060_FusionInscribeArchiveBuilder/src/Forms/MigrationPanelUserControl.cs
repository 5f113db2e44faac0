/*
 * Drives the migration setup panel. It fills the folder list through the Mongo-backed helper and
 * the source list with tables read over SQL, then cascades the choices folder, source table,
 * target document type; each change clears and reloads the choices after it. Picking a source
 * table binds the grid's Source Column choices to that table's SQL columns. Picking a target type
 * fills the Target Column choices from the stored document type's Fields plus a fixed default
 * list, and loads any saved mappings into the grid. GetColumnSetup turns the grid into a
 * target-to-source dictionary that SaveMappings stores and LoadForm hands to a ProcessForm. Button
 * states and toasts go to the host MainForm found through FindForm.
 */
using System.ComponentModel;
using System.Data;
using System.Runtime.Versioning;

using DevExpress.XtraBars;

using Fusion.Inscribe.ArchiveBuilder.Helpers;
using Fusion.Inscribe.ArchiveBuilder.Models;
using Fusion.Inscribe.ArchiveBuilder.Models.General;
using Fusion.Inscribe.ArchiveBuilder.Models.Responses;
using Fusion.Inscribe.ArchiveBuilder.Models.Responses.Migration;
using Fusion.Inscribe.ArchiveBuilder.Services;

using Fusion.Corporate.ReportSubscription.Service;
using Fusion.Inscribe.V1Migration;

using Microsoft.Data.SqlClient;

using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;


namespace Fusion.Inscribe.ArchiveBuilder.Forms
{
    [SupportedOSPlatform("windows")]
    public partial class MigrationPanelUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        // Class (scope) level methods and variables

        // Classes
        InscribeDataHelper inscribeDataHelper = new InscribeDataHelper();
        /// <summary>
        /// Shared singleton. It supplies both the Mongo connection state and the SQL connection
        /// string that the source-side queries use.
        /// </summary>
        MongoConnectionService _mongoConnection = MongoConnectionService.Instance;
        /// <summary>
        /// Receives the exceptions caught by the load, test, save and run paths before they are
        /// turned into toasts or failure responses.
        /// </summary>
        private readonly LoggerHelper _loggerHelper = new LoggerHelper();

        // Constructors
        public MigrationPanelUserControl()
        {
            // Must run first, because every later step touches controls created here.
            InitializeComponent();
            // The returned task is not awaited, so the constructor returns while folders and
            // source tables are still loading. Toasts raised before the control is placed on a
            // MainForm have no form to show on.
            ConnectAndLoadDropDownsAsync();
            // These handlers are added after the designer's own SelectedIndexChanged handlers, so
            // they run after those handlers reach their first await.
            SetUpHooks();

            // Remove the highlighting style for all header columns specifically selected columns in a DataGridView
            dataGridView1.EnableHeadersVisualStyles = false;

            // Ignore the 'Column is null' exceptions raised by the grid.
            dataGridView1.DataError += (sender, e) => e.ThrowException = false;
        }

        /// <summary>
        /// Re-evaluates the host form's run, mappings and test buttons whenever any of the three
        /// combos changes, including when code resets an index to -1.
        /// </summary>
        public void SetUpHooks()
        {
            cboFolder.SelectedIndexChanged += (_, __) => ValidateButtonsState();
            cboSourceDocType.SelectedIndexChanged += (_, __) => ValidateButtonsState();
            cboTargetDocType.SelectedIndexChanged += (_, __) => ValidateButtonsState();
        }


        // Events
        public async Task ConnectAndLoadDropDownsAsync()
        {
            // Sequential: folders are loaded and the source combo cleared before the SQL table
            // list is fetched. Both responses are discarded, so failures here only reach the log.
            await LoadFolders();
            await LoadSourceDocumentTypes();
        }

        /// <summary>
        /// Setting each SelectedIndex to -1 can raise the SelectedIndexChanged handlers wired in
        /// the designer and in SetUpHooks. The checkbox values written here match the designer
        /// defaults: convert to PDF on, delete off.
        /// </summary>
        public void ResetFields()
        {
            cboFolder.SelectedIndex = -1;
            cboSourceDocType.SelectedIndex = -1;
            cboTargetDocType.SelectedIndex = -1;
            cbxDeleteInscribeDocs.Checked = false;
            cbxConvertToPDF.Checked = true;
            dataGridView1.Rows.Clear();
            dtToDate.DateTime = DateTime.Today;
            dtFromDate.DateTime = DateTime.Today;
        }

        /// <summary>
        /// Clears all three combos and the grid before querying, so a failed or empty load leaves
        /// the panel blank rather than stale. Returns a response object and does not throw.
        /// </summary>
        public async Task<LoadFoldersResponse> LoadFolders()
        {
            LoadFoldersResponse returnedResponse;

            // Clear the folder dropdown
            cboFolder.Properties.Items.Clear();

            // Clear the source documents type dropdown
            cboSourceDocType.Properties.Items.Clear();
            // Both document-type combos stay disabled until a later load succeeds and re-enables
            // them.
            cboSourceDocType.Enabled = false;

            // Clear the target documents type dropdown
            cboTargetDocType.Properties.Items.Clear();
            cboTargetDocType.Enabled = false;

            // Clear Grid Control
            this.dataGridView1.DataSource = null;
            // DataSource is cleared first because rows cannot be cleared directly while the grid
            // is data-bound.
            this.dataGridView1.Rows.Clear();

            try
            {
                // When Mongo is not reachable, no query is attempted and a failed response is
                // returned.
                if (await _mongoConnection.IsConnectedAsync())
                {
                    // Populate Folders combo
                    List<string> folders = await inscribeDataHelper.GetFoldersAsync();
                    // A null or empty list leaves the combo empty but still counts as success
                    // below.
                    if (folders != null && folders.Count > 0)
                        cboFolder.Properties.Items.AddRange(folders.ToArray());

                    returnedResponse = new LoadFoldersResponse
                    {
                        Succcess = true
                    };
                }
                else
                    returnedResponse = new LoadFoldersResponse
                    {
                        ErrorMessage = "No document types were found",
                        Succcess = false
                    };

            }
            catch (Exception ex)
            {
                // Any exception from the connection check or the folder query is logged and
                // returned as the failure message.
                _loggerHelper.LogError(ex, "Exception occurred trying to load X3 folders. Exception in LoadFolders method.");
                returnedResponse = new LoadFoldersResponse
                {
                    ErrorMessage = ex.Message,
                    Succcess = false
                };
            }

            return returnedResponse;
        }

        /// <summary>
        /// Fills the target combo with the document types stored for the selected folder and
        /// enables it only when at least one type comes back. Returns null when no folder is
        /// selected, a failed response when none are found, and a success response otherwise.
        /// </summary>
        public async Task<LoadTargetDocumentTypesResponse?> LoadTargetDocumentTypes()
        {
            LoadTargetDocumentTypesResponse? returnedResponse;

            // Clear document types combo
            cboTargetDocType.Properties.Items.Clear();

            try
            {
                // The lookup is keyed by folder, so a folder must be selected first. The toast is
                // shown and null returned without touching the combo's enabled state.
                if (cboFolder.SelectedItem == null)
                {
                    this.ShowToast("Please select a target document type.", "No type selected", ToastType.Warning, false, 5000);
                    return null;
                }

                // Fetch DocumentTypes for px.CreateType node and populate dropdown
                string[]? documentTypes = await inscribeDataHelper.GetDocumentTypesAsync(cboFolder.SelectedItem.ToString());

                // On an empty or null result the combo keeps its cleared items and its current
                // enabled state, and a failure is returned early.
                if(documentTypes != null && documentTypes.Length > 0)
                {
                    cboTargetDocType.Properties.Items.AddRange(documentTypes);
                    EnableTargetDocTypeDropdown(true);
                }
                else
                {
                    return new LoadTargetDocumentTypesResponse
                    {
                        ErrorMessage = "No document types were found",
                        Succcess = false
                    };
                }


                returnedResponse = new LoadTargetDocumentTypesResponse
                {
                    Succcess = true
                };

            }
            catch (Exception ex)
            {
                _loggerHelper.LogError(ex, "Exception occurred trying to load Target document types. Exception in LoadTargetDocumentTypes method.");
                returnedResponse = new LoadTargetDocumentTypesResponse
                {
                    ErrorMessage = ex.Message,
                    Succcess = false
                };
            }

            return returnedResponse;
        }

        /// <summary>
        /// Reloads the source combo with table names read from the SQL database whose connection
        /// string comes from the Mongo connection service. The combo is re-enabled only after the
        /// tables are added.
        /// </summary>
        public async Task<LoadSourceDocumentTypesResponse> LoadSourceDocumentTypes()
        {
            string connectionString;
            LoadSourceDocumentTypesResponse returnedResponse;

            // Clear the source document types combo
            DisableSourceDocTypeDropdown();

            // Checked after DisableSourceDocTypeDropdown has already cleared the items and reset
            // the index.
            if (cboSourceDocType.SelectedItem != null)
            {
                this.ShowToast("Please select a source document type.", "No type selected", ToastType.Warning, false, 5000);
                return null; // Exit early if no selection is made
            }

            try
            {
                // Each early return here leaves the source combo disabled and empty.
                if (!await _mongoConnection.IsConnectedAsync())
                {
                    return new LoadSourceDocumentTypesResponse
                    {
                        ErrorMessage = "Mongo DB is not connected. Please check your settings.",
                        Succcess = false
                    };
                }

                // A null or empty string stops the load before any SqlConnection is created.
                connectionString = await _mongoConnection.GetSQLConnectionStringAsync();
                if (string.IsNullOrEmpty(connectionString))
                {
                    return new LoadSourceDocumentTypesResponse
                    {
                        ErrorMessage = "V1 Connection string not set - unable to extract attachments",
                        Succcess = false
                    };
                }

                // The connection is opened synchronously and disposed when the block ends, so it
                // only lives for the table query.
                using (var conn = new SqlConnection(connectionString))
                {
                    conn.Open();

                    // Get Tables from the database
                    this.cboSourceDocType.Properties.Items.AddRange(SqlSchemaHelper.GetV1Tables(conn));
                }

                // Reached only if the table query did not throw; an exception leaves the combo
                // disabled.
                EnableSourceDocTypeDropdown(true);

                returnedResponse = new LoadSourceDocumentTypesResponse
                {
                    Succcess = true
                };

            }
            catch (Exception ex)
            {
                _loggerHelper.LogError(ex, "Exception occurred trying to load Source document types. Exception in LoadSourceDocumentTypes method.");
                returnedResponse = new LoadSourceDocumentTypesResponse
                {
                    ErrorMessage = ex.Message,
                    Succcess = false
                };
            }

            return returnedResponse;
        }


        /// <summary>
        /// Button refresh of the whole panel. The button is disabled for the duration and the
        /// finally block re-enables it, even if a call throws.
        /// </summary>
        private async void OnRefreshFoldersButtonClicked(object sender, EventArgs e)
        {
            EnableRefreshFoldersButton(false);

            try
            {
                // Resets selections and checkboxes before the reload so no selection from the old
                // folder list survives.
                ResetFields();
                ClearMappingsGridControl();

                var response = await LoadFolders();
                if (!response.Succcess)
                    ShowToast($"Error occurred trying to refresh folders. Error: {response.ErrorMessage}", "Error occurred", ToastType.Error, true);

                // Runs after the reload because the reset and reload change the combo indexes the
                // button state depends on.
                ValidateButtonsState();
            }
            finally
            {
                EnableRefreshFoldersButton(true);
            }
        }

        /// <summary>
        /// Removing the source column's DataSource also removes its column-name choices, so stale
        /// columns from a previous table cannot be picked.
        /// </summary>
        private void ClearMappingsGridControl()
        {
            dataGridView1.Rows.Clear();
            colSourceColumn.DataSource = null;
        }
        /// <summary>
        /// Clears the source and target choices and the grid, then re-reads the SQL table list. The
        /// button stays disabled until the finally block.
        /// </summary>
        private async void OnRefreshSourceDocTypeButtonClicked(object sender, EventArgs e)
        {
            EnableRefreshSourceDocTypeButton(false);

            try
            {
                ClearSourceDocTypeSelection();
                ClearTargetDocTypeSelection();
                ClearMappingsGridControl();

                // A null response from LoadSourceDocumentTypes would fail on the Succcess check;
                // any exception inside the try still reaches the finally block.
                var response = await LoadSourceDocumentTypes();
                if (!response.Succcess)
                    ShowToast($"Error occurred trying to refresh document types. Error: {response.ErrorMessage}", "Error occurred", ToastType.Error, true);

                ValidateButtonsState();
            }
            finally
            {
                EnableRefreshSourceDocTypeButton(true);
            }
        }

        /// <summary>
        /// Returns at once unless a target type is currently selected, so the button only reloads
        /// an existing choice.
        /// </summary>
        private async void OnRefreshTargetDocTypeButtonClicked(object sender, EventArgs e)
        {
            if (cboTargetDocType.SelectedIndex < 0)
                return;

            EnableRefreshTargetDocTypeButton(false);

            try
            {
                // The selection is cleared before reloading, so the user has to pick a target type
                // again afterwards.
                ClearTargetDocTypeSelection();

                var response = await LoadTargetDocumentTypes();
                if (!response.Succcess)
                    ShowToast($"Error occurred trying to refresh target document types. Error: {response.ErrorMessage}", "Error occurred", ToastType.Error, true);

                ValidateButtonsState();
            }
            finally
            {
                EnableRefreshTargetDocTypeButton(true);
            }
        }

        /// <summary>
        /// A folder change disables and empties both document-type combos and then reloads the SQL
        /// tables. The grid rows are cleared only after that load finishes.
        /// </summary>
        private async void OnFolderIndexChanged(object sender, EventArgs e)
        {
            DisableSourceDocTypeDropdown();
            DisableTargetDocTypeDropdown();

            await LoadSourceDocumentTypes();

            dataGridView1.Rows.Clear();
        }

        /// <summary>
        /// Binds the grid's source column to the chosen table's SQL columns, then reloads target
        /// types for the current folder. The target reload runs even when the column lookup fails.
        /// </summary>
        private async void OnSourceDocTypeIndexChanged(object sender, EventArgs e)
        {
            // Index -1 comes from the clearing helpers; with no table chosen there is nothing to
            // look up.
            if (cboSourceDocType.SelectedIndex < 0)
                return;

            string? connectionString = await _mongoConnection.GetSQLConnectionStringAsync();
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                this.ShowToast("V1 Connection string not set - unable to extract attachments",
                    "Sql connection string not set.", ToastType.Error);
                return;
            }

            try
            {
                using (var conn = new SqlConnection(connectionString))
                {
                    // The ADO.NET "Columns" schema collection takes four restrictions: catalog,
                    // schema, table and column. Only slot 2, the table name, is set, so columns of
                    // that table in any schema match.
                    var restrictions = new string[4];
                    restrictions[2] = cboSourceDocType.SelectedItem.ToString();
                    conn.Open();

                    // Cleared after the connection opens, so a connection failure leaves the old
                    // grid in place.
                    ClearMappingsGridControl();

                    var table = new DataTable();
                    table = conn.GetSchema("Columns", restrictions);
                    var view = table.DefaultView;
                    // Sorting the view orders the source drop-down alphabetically by column name.
                    view.Sort = "Column_Name";

                    // Clear and populate the ComboBox in DataGridView
                    colSourceColumn.DataSource = view;
                    // Display and value use the same field, so a cell's stored value is the plain
                    // SQL column name that GetColumnSetup later reads.
                    colSourceColumn.DisplayMember = "Column_Name";
                    colSourceColumn.ValueMember = "Column_Name";
                }
            }
            catch (Exception ex)
            {
                this.ShowToast($"Failed to load document types. Error: {ex.Message}", "Error occurred", ToastType.Error, true);
            }

            // Clearing the target combo here raises its index change to -1, which the target
            // handler ignores.
            DisableTargetDocTypeDropdown();

            await LoadTargetDocumentTypes();
        }

        /// <summary>
        /// Fills the grid's target choices and rows from the Mongo document type that matches the
        /// selected folder and target type. When saved mappings exist for the source, target and
        /// folder, those are shown; otherwise one empty row is made per known field. Nothing
        /// changes when the document type is missing or has no Fields element.
        /// </summary>
        private async void OnTargetDocTypeIndexChanged(object sender, EventArgs e)
        {
            if (cboTargetDocType.SelectedIndex < 0)
                return;

            try
            {
                // Look for any mappings in the database and load the data into the grid control
                string targetDocType = cboTargetDocType.SelectedItem.ToString();
                string sourceDocType = cboSourceDocType.SelectedItem.ToString();
                string folder = cboFolder.SelectedItem.ToString();

                // Define a filter for the target document type
                var filter = Builders<BsonDocument>.Filter.Eq("DocumentType", targetDocType);
                // The folder filter is required because the same document type name can be stored
                // for more than one folder.
                filter &= Builders<BsonDocument>.Filter.Eq("Folder", folder); // Add the folder as an additional filter

                // Fetch the fields array from the document
                var document = await inscribeDataHelper.GetDocumentTypeAsync(filter);

                if (document != null && document.Contains("Fields"))
                {
                    // The Fields value is round-tripped through JSON so it can be read as a
                    // BsonArray. Each element is expected to carry a string Name.
                    var fieldsArray = BsonSerializer.Deserialize<BsonArray>(document["Fields"].ToJson());
                    var excludedFieldNames = new List<string> { "DocumentRef", "TransactionValue", "TransactionNumber", "TransactionDate", "Description", "BPNUMBER", "BPCNUMBER",
                    "BPSNUMBER", "BPNAME", "Company", "OrderRef", "Currency" }; // Define the default field names
                    // The HashSet merges the default names with the document's own field names, so
                    // a name present in both appears only once in the drop-down.
                    var uniqueFieldNames = new HashSet<string>(excludedFieldNames);

                    foreach (var field in fieldsArray)
                    {
                        uniqueFieldNames.Add(field["Name"].AsString);
                    }

                    // Clear and populate the ComboBox in DataGridView
                    colTargetColumn.Items.Clear();
                    // Only the drop-down items are set here; existing rows were built for the
                    // previous target and are cleared next.
                    colTargetColumn.Items.AddRange(uniqueFieldNames.ToArray());
                    colTargetColumn.Sorted = true;
                    // Clear the DataGridView
                    dataGridView1.Rows.Clear();

                    // A non-null result means mappings were saved earlier for this exact source,
                    // target and folder combination.
                    MappingsData? mappingsData = await inscribeDataHelper.GetMappingsData(sourceDocType, targetDocType, folder);
                    if(mappingsData != null)
                    {
                        // Each key is a target field and each value a source column, the same
                        // shape GetColumnSetup builds, so saved rows come back as they were
                        // entered.
                        foreach (var kvp in mappingsData.Mappings)
                        {
                            string sourceColumn = kvp.Key; // Get the key
                            string selectedValue = kvp.Value; // Get the selected value from Mappings

                            // Skip the default mapped columns "DateTimeCreated" and "UserName"
                            if (sourceColumn == "DateTimeCreated" || sourceColumn == "UserName")
                                continue;

                            // Cell 0 is Source Column and cell 1 is Target Column, so the value
                            // goes left and the key goes right.
                            dataGridView1.Rows.Add(selectedValue, sourceColumn);
                        }
                    }
                    else
                    {
                        // The default names get rows first. A field name that also appears in the
                        // document's Fields gets a second row in the loop below.
                        foreach (var field in excludedFieldNames)
                        {
                            // Skip the default mapped columns "DateTimeCreated" and "UserName"
                            if (field == "DateTimeCreated" || field == "UserName")
                                continue;

                            // An empty source cell is not null, so GetColumnSetup keeps such a row
                            // as a mapping to an empty string.
                            dataGridView1.Rows.Add(string.Empty, field);
                        }

                        // Populate DataGridView with the document type field names
                        foreach (var field in fieldsArray)
                        {
                            string colFieldValue = field["Name"].AsString;

                            // Skip the default mapped columns "DateTimeCreated" and "UserName"
                            if (colFieldValue == "DateTimeCreated" || colFieldValue == "UserName")
                                continue;

                            // Sorting by target name afterwards mixes the default rows with the
                            // document's own fields.
                            dataGridView1.Rows.Add(string.Empty, colFieldValue);
                        }

                        // Sort data in collumn Target Column
                        dataGridView1.Sort(dataGridView1.Columns["colTargetColumn"], ListSortDirection.Ascending);
                        
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowToast($"Error occured ducring document type mapping. Error: {ex.Message}", "Error occurred", ToastType.Error, true);
            }
        }


        /// <summary>
        /// Builds the target-to-source dictionary that SaveMappings stores and LoadForm passes on.
        /// Rows with a null cell, including the grid's new-row placeholder, are skipped. When two
        /// rows name the same target, the later row wins.
        /// </summary>
        private Dictionary<string, string> GetColumnSetup()
        {
            Dictionary<string, string> columns = new();

            // Unfortunate hack to force the enter key to commit any unsaved data in the cell rather than setting the cell to null
            dataGridView1.EndEdit();
            // Clearing the current cell forces any cell still in edit mode to commit before its
            // value is read.
            dataGridView1.CurrentCell = null;

            // Iterate through DataGridView rows
            for (int count = 0; count < dataGridView1.Rows.Count; count++)
            {
                // The loop reads the first two cells by position, so the Source and Target columns
                // must stay at indexes 0 and 1.
                if (dataGridView1.Rows[count] != null && dataGridView1.Rows[count].Cells[0] != null && dataGridView1.Rows[count].Cells[1] != null)
                {
                    if (dataGridView1.Rows[count].Cells[0].Value != null && dataGridView1.Rows[count].Cells[1].Value != null)
                    {
                        var column = dataGridView1.Rows[count].Cells[0].Value.ToString();
                        var column2 = dataGridView1.Rows[count].Cells[1].Value.ToString();
                        // Example: rows (INV_NO, DocumentRef) and (INV_DT, TransactionDate) give
                        // DocumentRef→INV_NO and TransactionDate→INV_DT, and the two defaults
                        // below are then added.
                        columns[column2] = column;
                    }
                }
            }

            //DateTimeCreated
            if (!columns.ContainsKey("DateTimeCreated"))
            {
                // The defaults are written only when the user has not mapped these targets, which
                // is why the grid hides them on load.
                columns["DateTimeCreated"] = "ARCH_DATE";
            }
            if (!columns.ContainsKey("UserName"))
            {
                columns["UserName"] = "ARCH_USER";
            }
            return columns;
        }

        /// <summary>
        /// Dry run that reports how many source documents fall in the date range without migrating
        /// them. A missing selection throws into the catch block, which logs the error and shows it
        /// as a toast.
        /// </summary>
        public async Task RunTestV1()
        {
            try
            {
                if (cboFolder.SelectedIndex == -1) throw new Exception("Please select a valid X3 folder");
                if (cboSourceDocType.SelectedIndex == -1) throw new Exception("Please select a valid source document");
                if (cboTargetDocType.SelectedIndex == -1) throw new Exception("Please select a valid target document");

                // Columns requested from each source row.
                var columns = new List<string> { "ARCH_DATE", "ARCH_USER", "DBA_ROWID" };

                var connectionString = await _mongoConnection.GetSQLConnectionStringAsync();
                // Both dates are cut to midnight before conversion, the same way
                // ValidateBlobTypeIdsAsync converts them, so the test and the check cover the same
                // range.
                long from = V1DataHelper.ConvertToUnixTimestamp(dtFromDate.DateTime.Date, true);
                long to = V1DataHelper.ConvertToUnixTimestamp(dtToDate.DateTime.Date, true);

                string dataSourceType = cboSourceDocType.SelectedItem.ToString();
                string folder = cboFolder.SelectedItem.ToString();

                // Unmapped blob type ids stop the test before the document query runs.
                var test = await ValidateBlobTypeIdsAsync(connectionString);
                if (test.Succcess is false)
                {
                    this.ShowToast(test.ErrorMessage, "Missing Blob Items.", ToastType.Warning, true, 5000);
                    return;
                }

                // The selected source table name is passed as the data source type, together with
                // the folder and the converted range.
                var documents = await V1DataHelper.GetSourceDocuments(connectionString, dataSourceType, columns,
                    folder, from, to);

                // A null or empty result is reported as an info toast, not as an error.
                if (documents != null && documents.Count > 0)
                {
                    this.ShowToast($"Document Count: {documents.Count}", "Document count successful", ToastType.Info, false, 3000);
                }
                else
                {
                    this.ShowToast("No V1 documents found to migrate.", "Document Migration Count", ToastType.Info, true);
                }

            }
            catch (Exception ex)
            {
                _loggerHelper.LogError(ex, "Exception occurred testing source database sql connection. Exception in RunTestV1 method.");
                this.ShowToast($"Error testing source database sql connection: {ex.Message}", "SQL Connection Error", ToastType.Error, true);
            }
        }

        /// <summary>
        /// Order matters: the blob check runs first, then the mappings are saved, and only after a
        /// successful save is the process form started. With no folder or source selected, the blob
        /// check's SelectedItem access throws and the catch reports it.
        /// </summary>
        public async Task RunMigration()
        {
            try
            {
                string connectionString = await _mongoConnection.GetSQLConnectionStringAsync();

                // Unmapped type ids stop the run before anything is saved.
                var test = await ValidateBlobTypeIdsAsync(connectionString);
                if (test.Succcess is false)
                {
                    this.ShowToast(test.ErrorMessage, "Missing Blob Items.", ToastType.Warning, true, 5000);
                    return;
                }

                // SaveMappings reports its own error toast before returning false, so two toasts
                // appear on a failed save.
                var saveDocumentMappings = await SaveMappings();

                if (saveDocumentMappings is false)
                {
                    this.ShowToast($"Mappings are incorrect. Could not run the migration. Fix mappings and try again.", "Migration Error (mappings invalid)", ToastType.Error, true, 5000);
                }
                else
                {
                    // The grid is read again inside LoadForm, so edits made while the save was
                    // running are included.
                    await LoadForm();
                }
            }
            catch (Exception ex)
            {
                _loggerHelper.LogError(ex, "Exception occurred trying to run migration. Exception in RunMigration method.");
                this.ShowToast($"Error occurred running migration. Error: {ex.Message}", "Migration error occurred", ToastType.Error, true);
            }
        }

        /// <summary>
        /// Stores the grid mappings and the two option flags under the folder, source and target
        /// names. Returns false after logging and toasting any exception, and never throws.
        /// </summary>
        public async Task<bool> SaveMappings()
        {
            bool success;

            try
            {
                Dictionary<string, string> columns = new();

                columns = GetColumnSetup();

                // The combos' Text values are used as keys here, while LoadForm uses SelectedItem;
                // the two match because text editing is disabled on all three combos.
                await inscribeDataHelper.SaveMappings(cboFolder.Text, cboSourceDocType.Text, cboTargetDocType.Text,
                    cbxConvertToPDF.Checked, cbxDeleteInscribeDocs.Checked, columns);

                success = true;

            }
            catch (Exception ex)
            {
                _loggerHelper.LogError(ex, "Exception occurred trying to save mappings. Exception in SaveMappings method.");
                this.ShowToast($"Error occurred saving mappings. Error: {ex.Message}", "Error occurred", ToastType.Error, true);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Bound to the Clear bar button. It drops the source and target choices, both drop-down
        /// sources and all grid rows, but keeps the folder selection.
        /// </summary>
        private void OnRestoreDefaultClick(object sender, ItemClickEventArgs e)
        {
            cboSourceDocType.SelectedIndex = -1;
            cboTargetDocType.SelectedIndex = -1;

            // The data source is removed before clearing items, because items cannot be cleared
            // while the column is bound.
            colSourceColumn.DataSource = null;
            colSourceColumn.Items.Clear();

            colTargetColumn.DataSource = null;
            colTargetColumn.Items.Clear();

            dataGridView1.Rows.Clear();
            dataGridView1.Refresh();
        }

        /// <summary>
        /// Validates that every file type id found in the source data within the date range has a blob mapping.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        private async Task<ValidateBlobTypeIdsResponse> ValidateBlobTypeIdsAsync(string connectionString)
        {
            // The range is converted exactly as in RunTestV1, so the ids checked are those of the
            // documents that would be counted or migrated.
            long from = V1DataHelper.ConvertToUnixTimestamp(dtFromDate.DateTime.Date, true);
            long to = V1DataHelper.ConvertToUnixTimestamp(dtToDate.DateTime.Date, true);

            // Distinct file type ids from the selected source table and folder within the range.
            var typeIds = await V1DataHelper.FetchUniqueFileTypeIdsByCriteriaAsync(connectionString,
                cboSourceDocType.SelectedItem.ToString(), cboFolder.SelectedItem.ToString(), from, to);

            // The result holds every blob mapping type currently stored, used as the allowed set.
            var existingBlobMappings = await _mongoConnection.GetAllBlobMappingType();
            // Example: ids 3, 7 and 9 in the data with mappings for 3 and 9 leave 7, which is
            // listed in the warning.
            var missingTypes = typeIds.Where(id => !existingBlobMappings.Contains(id)).ToList();

            if (missingTypes.Any())
            {
                var missingIds = string.Join(", ", missingTypes);
                string results = $"The following TypeIds are missing from the Blob Mappings:\n\n{missingIds}";
                this.ShowToast(results, "Missing Blob Items.", ToastType.Warning, true, 5000);

                // Only ErrorMessage is set, leaving Succcess at its default; callers treat
                // anything other than true as failure.
                return new ValidateBlobTypeIdsResponse
                {
                    ErrorMessage = results,
                };
            }
            else
            {
                return new ValidateBlobTypeIdsResponse
                {
                    Succcess = true,
                };
            }
        }

        /// <summary>
        /// Opens the Delete menu only on a right-click over a row header. Clicks on cells or column
        /// headers are ignored.
        /// </summary>
        private void DataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var info = dataGridView1.HitTest(e.X, e.Y);
                // A row header hit reports column index -1. Checking it excludes the top-left
                // corner cell, which has its own hit type.
                if (info.Type == DataGridViewHitTestType.RowHeader && info.ColumnIndex == -1)
                {
                    dataGridView1.ClearSelection();
                    // The clicked row is selected alone, so the delete handler acts only on the
                    // row under the cursor.
                    dataGridView1.Rows[info.RowIndex].Selected = true;
                    contextMenuStrip.Show(dataGridView1, e.Location);
                }
            }
        }


        /// <summary>
        /// Wired to the context menu strip's Click event. It removes the selected rows but never
        /// the grid's new-row placeholder, which cannot be removed.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                {
                    // The placeholder's IsNewRow is true, so a right-click on it selects it but
                    // leaves it in place.
                    if (row.IsNewRow == false)
                        dataGridView1.Rows.RemoveAt(row.Index);
                }
            }
            else
                ShowToast("Please select a row to delete", "Delete Row", ToastType.Warning, true);
        }

        private void EnableRefreshFoldersButton(bool enable) => btnRefreshFolders.Enabled = enable;

        private void EnableRefreshSourceDocTypeButton(bool enable) => btnRefreshSourceDocType.Enabled = enable;

        private void EnableRefreshTargetDocTypeButton(bool enable) => btnRefreshTargetDocType.Enabled = enable;

        private void EnableTargetDocTypeDropdown(bool enable) => cboTargetDocType.Enabled = enable;

        private void EnableSourceDocTypeDropdown(bool enable) => cboSourceDocType.Enabled = enable;

        /// <summary>
        /// Setting EditValue to null as well clears the text shown in the editor, not just the
        /// index.
        /// </summary>
        private void ClearSourceDocTypeSelection()
        {
            this.cboSourceDocType.SelectedIndex = -1;
            cboSourceDocType.EditValue = null;
        }

        private void ClearTargetDocTypeSelection()
        {
            this.cboTargetDocType.SelectedIndex = -1;
            cboTargetDocType.EditValue = null;
        }

        /// <summary>
        /// Used before reloads so the combo can't be opened with stale entries while the new list
        /// is fetched.
        /// </summary>
        private void DisableSourceDocTypeDropdown()
        {
            EnableSourceDocTypeDropdown(false);
            cboSourceDocType.Properties.Items.Clear(); // Necessary to force clear the observable collection
            cboSourceDocType.SelectedIndex = -1;
        }

        private void DisableTargetDocTypeDropdown()
        {
            EnableTargetDocTypeDropdown(false);
            cboTargetDocType.Properties.Items.Clear(); // Necessary to force clear the observable collection
            cboTargetDocType.SelectedIndex = -1;
        }

        /// <summary>
        /// The run, mappings and test buttons on the host form are enabled only while all three
        /// combos hold a real selection.
        /// </summary>
        public void ValidateButtonsState()
        {
            // Both the index and the item are checked, because an index can be set while the item
            // list has just been cleared.
            var enableButtons = cboFolder.SelectedIndex > -1 && cboFolder.SelectedItem != null &&
                                    cboSourceDocType.SelectedIndex > -1 && cboSourceDocType.SelectedItem != null &&
                                        cboTargetDocType.SelectedIndex > -1 && cboTargetDocType.SelectedItem != null;

            ToggleRunButton(enableButtons);
            ToggleMappingsButton(enableButtons);
            ToggleTestV1Button(enableButtons);
        }

        private void ToggleRunButton(bool enable)
        {
            RunOnUIThread(mainForm => mainForm.ToggleRunButton(enable));
        }

        private void ToggleMappingsButton(bool enable)
        {
            RunOnUIThread(mainForm => mainForm.ToggleMappingsButton(enable));
        }

        private void ToggleTestV1Button(bool enable)
        {
            RunOnUIThread(mainForm => mainForm.ToggleTestV1Button(enable));
        }


        /// <summary>
        /// Finds the host MainForm and calls the action directly on the calling thread; no Invoke
        /// is done. When the control is not hosted by a MainForm, the action is skipped.
        /// </summary>
        private void RunOnUIThread(System.Action<MainForm> action)
        {
            if (FindForm() is MainForm mainForm)
            {
                action(mainForm);
            }
        }

        /// <summary>
        /// Forwards to the host form's toast. Messages raised while the control is not on a
        /// MainForm are dropped.
        /// </summary>
        protected void ShowToast(string message, string headerMessage, ToastType type, bool requireDismiss = false, int notificationDisplayTime = 5000)
        {
            this.RunOnUIThread(a => a.ShowAppToast(message, headerMessage, type, requireDismiss, notificationDisplayTime));
        }

        /// <summary>
        /// Gathers the selections, the target document type record, the dates and the current grid
        /// mappings, starts the ProcessForm and swaps it in as the visible panel.
        /// </summary>
        private async Task LoadForm()
        {
            // Look up the selected target document type
            string targetDocType = cboTargetDocType.SelectedItem.ToString();

            // Define a filter for the target document type
            var filter = Builders<BsonDocument>.Filter.Eq("DocumentType", targetDocType);
            // Same folder and type filter as OnTargetDocTypeIndexChanged, so the process receives
            // the record whose Fields filled the target drop-down.
            filter &= Builders<BsonDocument>.Filter.Eq("Folder", cboFolder.SelectedItem.ToString()); // Add the folder as an additional filter

            // Fetch the fields array from the document
            var document = await inscribeDataHelper.GetDocumentTypeAsync(filter);

            // Unlike the blob check, the full DateTime values are passed here rather than their
            // Date part. The source table is the same selection as the source document type.
            var threadArgs = new ThreadArguments
            {
                Folder = cboFolder.SelectedItem.ToString(),
                SourceDocType = cboSourceDocType.SelectedItem.ToString(),
                TargetDocType = targetDocType,
                TargetDocTypeDocument = document,
                FromDate = dtFromDate.DateTime,
                ToDate = dtToDate.DateTime,
                MappingColumns = GetColumnSetup(),
                SourceTable = cboSourceDocType.SelectedItem.ToString(),
                deleteInscribeDocs = cbxDeleteInscribeDocs.Checked,
                convertToPDF = cbxConvertToPDF.Checked
            };

            // A new ProcessForm is created for each run, with its own Remove handler attached
            // below.
            ProcessForm processForm = new ProcessForm();

            // The panel is switched only after BeginProcess returns.
            await processForm.BeginProcess(threadArgs);

            var form = this.FindForm() as MainForm;

            // If the host is not a MainForm, the process form is started but never shown.
            form?.SwitchPanel(processForm);

            // When the user removes the process panel, the host restores the previous panel,
            // releases the process lock and re-enables the open-migration and mappings buttons.
            processForm.RemoveBtnPressed += (object send, EventArgs dn) =>
            {
                form?.ReturnToPreviousPanel();
                form?.ToggleIsProcessLocked(false);
                form?.ToggleOpenMigrationPanelButton(true);
                form?.ToggleMappingsButton(true);
            };
        }
    }
}
