namespace Fusion.Inscribe.ArchiveBuilder.Forms;

using Fusion.Inscribe.ArchiveBuilder.Helpers;
using Fusion.Inscribe.ArchiveBuilder.Models.BlobConfiguration;
using Fusion.Inscribe.ArchiveBuilder.Models.General;
using Fusion.Inscribe.ArchiveBuilder.Services;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MongoDB.Driver;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Versioning;

/// <summary>
/// User control responsible for displaying and managing blob type mappings,
/// including input fields for adding new entries, a data grid for viewing/editing
/// existing configurations, and save/cancel/restore buttons.
/// </summary>
[SupportedOSPlatform("windows")]
public partial class BlobManagerPanelUserControl : XtraUserControl
{
    private readonly InscribeDataHelper _dataHelper = new InscribeDataHelper();
    private readonly MongoConnectionService _mongoService = MongoConnectionService.Instance;
    private readonly LoggerHelper _loggerHelper = new LoggerHelper();
    private bool _hasUnsavedChanges = false;

    /// <summary>
    /// Initializes a new instance of the <see cref="BlobManagerPanelUserControl"/> class.
    /// </summary>
    public BlobManagerPanelUserControl()
    {
        InitializeComponent();
        // A constructor cannot await, so the connection check runs in the background and
        // SetupEventHandlers runs without waiting for it.
        _ = CheckDatabaseConnAsync();
        SetupEventHandlers();
    }

    /// <summary>
    /// Loads blob type configuration asynchronously from The Inscribe database and binds it
    /// to <see cref="gridControl"/>. If no configuration exists, it applies default values.
    /// </summary>
    private async Task LoadBlobTypeDataAsync()
    {
        try
        {
            // The same collection name is repeated in ReloadCollectionGridView and
            // RestoreDefaultCollection, so a rename must change all of them.
            var mongoCollectionName = "AB_Blob_Mappings";

            // An early return skips GridViewConfiguration below. If an exception is caught, the
            // grid configuration still runs.
            if (!await _mongoService.IsConnectedAsync())
            {
                ShowToast("Could not connect to Inscribe database. Please check your settings.", "Inscribe database not connected", ToastType.Error, true, 5000);
                return;
            }

            // 1) Ensure the collection exists (no migration step)
            await _mongoService.EnsureCollectionExistsAsync(mongoCollectionName);

            // 2) Load from Mongo into the grid
            await ReloadCollectionGridView();
        }
        catch (Exception ex)
        {
            _loggerHelper.LogError(ex, "Exception occurred trying to load blob type data. Exception in LoadBlobTypeDataAsync method.");
        }

        // Configure the grid columns
        GridViewConfiguration();
    }

    /// <summary>
    /// Reloads the blob type data from the Inscribe database
    /// and clears the unsaved changes state.
    /// </summary>
    public async Task RefreshData()
    {
        await LoadBlobTypeDataAsync();
        
        // LoadBlobTypeDataAsync catches its own exceptions, so the flag is cleared here even when
        // the load failed.
        _hasUnsavedChanges = false;
        UpdateSaveButtonState();
    }

    /// <summary>
    /// Binds the blob type grid view to Mongo and loads the existing configuration,
    /// falling back to default values if none exists.
    /// </summary>
    public async Task ReloadCollectionGridView()
    {
        // The Mongo collection that stores blob type mappings
        var blobTypeMappingsCollection = _mongoService.GetCollection<BlobTypeItem>("AB_Blob_Mappings");

        // Fast async existence check
        long countFastMethod = await blobTypeMappingsCollection
         .CountDocumentsAsync(FilterDefinition<BlobTypeItem>.Empty);

        // An empty collection is seeded with the defaults and shown in the grid. This is the only
        // place defaults get written, so restoring them relies on this branch.
        if (countFastMethod == 0)
        {
            var defaultBlobTypeValues = BlobMappingHelper.GetDefaultBlobTypeItems();

            // Insert defaults asynchronously
            await blobTypeMappingsCollection.InsertManyAsync(defaultBlobTypeValues);

            // Bind to grid for display
            gridControl.DataSource = new BindingList<BlobTypeItem>(defaultBlobTypeValues);
            defaultBlobTypeValues = null; // Free memory
        }
        else
        {
            // Load existing config from Mongo
            var blobTypes = await blobTypeMappingsCollection
                .Find(FilterDefinition<BlobTypeItem>.Empty)
                .ToListAsync();

            gridControl.DataSource = new BindingList<BlobTypeItem>(blobTypes);
            blobTypes = null; // Free memory
        }
    }

    /// <summary>
    /// Resets the collection to the original framework default values.
    /// </summary>
    public async Task RestoreDefaultCollection()
    {
        // Order matters here. Dropping and recreating leaves the collection empty, and
        // ReloadCollectionGridView seeds the defaults only when the count is zero. All stored
        // mappings are gone once this line completes, even if the reload later fails.
        await _mongoService.DeleteCollectionAsync("AB_Blob_Mappings");
        await _mongoService.EnsureCollectionExistsAsync("AB_Blob_Mappings");

        await ReloadCollectionGridView();
    }

    /// <summary>
    /// Adds a new blob type mapping based on user input.
    /// </summary>
    private void BtnAddNewType_Click(object? sender, EventArgs e)
    {
        if (ValidateNewItemFields())
        {
            // This is null when no list has been bound, for example when the load stopped because
            // the database was not connected.
            var blobItem = gridControl.DataSource as BindingList<BlobTypeItem>;

            if (blobItem == null)
            {
                ShowToast("Data source is not available or not correctly initialized.", "Error", ToastType.Error);
                return;
            }

            // A null result means the typed ID was rejected. The toast has already been shown, so
            // nothing else is done here.
            int? typeNumber = GetTypeNumberFromItems(blobItem);

            if (typeNumber == null)
            {
                return;
            }

            var newItem = new BlobTypeItem
            {
                Id = GenericHelper.GetNextAvailableId(blobItem),
                TypeNumber = typeNumber.Value,
                Extension = txtExtension.Text.Trim(),
                MimeType = txtMimeType.Text.Trim()
            };

            // The new row goes only into the bound list. Nothing reaches the database until Save.
            blobItem.Add(newItem);

            // Reset form fields
            txtExtension.Text = string.Empty;
            txtMimeType.Text = string.Empty;

            // The flag is set directly here, so Save and Cancel become enabled after an add.
            _hasUnsavedChanges = true;
            UpdateSaveButtonState();
            txtExtension.Focus(); // Set focus back to extension field for easier data entry
            ShowToast("New type has been added. Please remember to save your changes.", "Success", ToastType.Success);
        }
    }

    /// <summary>
    /// Determines the type number for a new blob type entry.
    /// If no type ID is provided, the next available type number is generated via <see cref="GenericHelper.GetNextTypeNumber(IEnumerable{BlobTypeItem})"/>.
    /// </summary>
    /// <param name="blobItem">
    /// The current collection of blob type items used to check for existing type IDs and to calculate the next available number if needed.
    /// </param>
    /// <returns>
    /// An integer representing the type ID entered by the user, a newly generated type ID if the input was empty, or <c>null</c> if the input is invalid or conflicts with an existing type.
    /// </returns>
    private int? GetTypeNumberFromItems(BindingList<BlobTypeItem> blobItem)
    {
        int? typeNumber = null;
        string? typeId = txtTypeId.Text.Trim();

        // The text is trimmed first, so a whitespace-only entry also gets a generated number.
        if (string.IsNullOrEmpty(typeId))
        {
            // If no type ID is provided, generate the next available type number
            typeNumber = GenericHelper.GetNextTypeNumber(blobItem);
        }
        else
        {
            // Validate for duplicate type ID
            if (!int.TryParse(typeId, out int selectedTypeId))
            {
                ShowToast("Type ID '" + typeId + "' is not a valid number.", "Validation Error", ToastType.Error);
                txtTypeId.Focus();
                return default;
            }

            // Uniqueness is checked only against the rows currently in the grid, including unsaved
            // ones.
            if (blobItem.Any(x => x.TypeNumber == selectedTypeId))
            {
                ShowToast("Type ID '" + selectedTypeId + "' already exists.", "Validation Error", ToastType.Error);
                txtTypeId.Focus();
                // For int? the default is null, which tells the caller the ID was rejected.
                return default;
            }

            typeNumber = selectedTypeId;
        }

        return typeNumber;
    }

    /// <summary>
    /// Validates the form inputs for adding a new blob type.
    /// </summary>
    private bool ValidateNewItemFields()
    {
        // The extension must name a FileType member, ignoring case. Mime Type has no custom check.
        var fieldsToValidate = new List<ValidatableField>
                    {
                        new()
                        {
                            DisplayName = "Extension",
                            Value = txtExtension.Text,
                            Control = txtExtension,
                            CustomValidation = ext =>
                            {
                                // General validation (this can now just check if the extension is valid)
                                if (!Enum.TryParse<Models.DataHelper.FileType>(ext, true, out _))
                                    return "Extension must match a valid FileType.";
                                return null;
                            }
                        },
                        new()
                        {
                            DisplayName = "Mime Type",
                            Value = txtMimeType.Text,
                            Control = txtMimeType,
                        }
                    };

        return ValidateFields(fieldsToValidate, "Invalid new blob type configuration");
    }

    /// <summary>
    /// Validates a list of user input fields, highlights any invalid fields with visual indicators,
    /// and displays an error notification. Used for validating required or conditional fields before performing actions.
    /// </summary>
    /// <param name="fieldsToValidate">
    /// A list of <see cref="ValidatableField"/> instances representing the fields to validate. Each entry includes the
    /// field value, control reference, display name, optional requirement flag, and optional custom validation logic.
    /// </param>
    /// <param name="toastTitle">
    /// The title to display in the toast notification if validation fails.
    /// </param>
    private bool ValidateFields(List<ValidatableField> fieldsToValidate, string toastTitle)
    {
        return ValidationHelper.ValidateFields(
            fields: fieldsToValidate,
            errorProvider: errorProviderNotification,
            contextControl: this,
            title: toastTitle,
            showMessage: (msg, title) => ShowToast(msg, title, ToastType.Error)
        );
    }


    /// <summary>
    /// Clears validation error indicators when a form control loses focus and contains valid input.
    /// </summary>
    private void Control_Leave(object? sender, EventArgs e)
    {
        // The error marker is cleared only when the field has non-blank text. A field left empty
        // keeps its marker.
        if (sender is BaseEdit edit && !string.IsNullOrWhiteSpace(edit.Text))
        {
            // This is used to set the control back to non red border.
            errorProviderNotification.SetError(edit, "");
        }
    }

    /// <summary>
    /// Clears validation errors and the new blob type input fields.
    /// </summary>
    public void Reset()
    {
        errorProviderNotification.Clear();
        txtExtension.Text = string.Empty;
        txtMimeType.Text = string.Empty;
    }

    /// <summary>
    /// Confirms and applies all blob type changes on the display grid to the database.
    /// </summary>
    private async void BtnSaveBlobTypes_Click(object? sender, EventArgs e)
    {
        try
        {
            bool isConnected = await _mongoService.IsConnectedAsync();
            // When not connected, the flag stays set, so the staged changes can still be saved
            // later.
            if (!isConnected)
            {
                ShowToast("Could not connect to Inscribe database. Please check your settings.", "Inscribe database not connected", ToastType.Error, true, 5000);
                return;
            }

            // Save from your grid to Mongo
            if (gridControl.DataSource is IEnumerable<BlobTypeItem> blobGridItems)
            {
                await _dataHelper.SaveOrUpdateAllMappingsAsync(blobGridItems);
            
                // Refresh and update the UI
                GridViewConfiguration();
                _hasUnsavedChanges = false;
                UpdateSaveButtonState();
                ShowToast("Blob Types Saved Successfully!", "Saved changes!", ToastType.Success);
            }
            else
            {
                ShowToast("Data source is not in the expected format.", "Error", ToastType.Warning);
            }
        }
        catch (Exception ex)
        {
            _loggerHelper.LogError(ex, "Exception occurred trying to save blob type data. Exception in BtnSaveBlobTypes_Click method.");

            ShowToast("An error occurred while saving blob types.", "Error", ToastType.Error);
        }
    }

    /// <summary>
    /// Discards changes and reloads the layout configuration from the database.
    /// </summary>
    private async void BtnCancelBlobTypeChanges_Click(object? sender, EventArgs e)
    {
        var confirmResult = MessageBox.Show(
            this,
            "Are you sure you want to discard all unsaved changes?",
            "Cancel Changes",
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Warning
        );

        if (confirmResult == DialogResult.Yes)
        {
            // Discarding reloads the grid from the database and writes nothing back.
            await RefreshData();

            ShowToast("Default settings have been restored. Database has been updated.", "Changes Discarded", ToastType.Info, false, 5000);
        }
    }

    /// <summary>
    /// Restores the blob mappings configuration database collection to default values.
    /// </summary>
    private async void BtnRestoreDefault_Click(object? sender, EventArgs e)
    {
        var confirmResult = MessageBox.Show(
            this,
            "Are you sure you want to restore defaults? This change is permanent and cannot be undone.",
            "Restore Defaults",
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Warning
        );

        if (confirmResult == DialogResult.Yes)
        {
            try
            {
                await RestoreDefaultCollection();

                ShowToast("Default values have been restored.", "Defaults applied.", ToastType.Info, false, 5000);
            }
            catch (Exception ex)
            {
                _loggerHelper.LogError(ex, "Exception occurred trying to restore default blob type data. Exception in BtnRestoreDefault_Click method.");

                ShowToast("An error occurred while restoring default blob types.", "Error", ToastType.Error);
            }
        }
    }

    /// <summary>
    /// Deletes the selected rows from the blob type grid.
    /// </summary>
    private void DeleteToolStripMenuItem_Click(object? sender, EventArgs e)
    {
        try
        {
            var selectedRows = blobTypesGridView.GetSelectedRows();
            // With nothing selected, no confirmation is shown.
            if (selectedRows.Length == 0) return; // User has no rows selected

            var result = DevExpress.XtraEditors.XtraMessageBox.Show(this, $"Delete {selectedRows.Length} selected items?", "Confirm Delete", MessageBoxButtons.YesNo);

            if (result != DialogResult.Yes) return; // User cancelled action

            // Deletes run from the highest row handle down, because removing a row shifts every
            // later handle up by one. With rows 2 and 5 selected, deleting 2 first would turn the
            // old row 5 into row 4, and the second delete would hit the wrong row.
            Array.Sort(selectedRows);
            Array.Reverse(selectedRows);

            foreach (int rowHandle in selectedRows)
            {
                blobTypesGridView.DeleteRow(rowHandle);
            }
        }
        catch (Exception ex)
        {
            _loggerHelper.LogError(ex, "Exception occurred trying to delete blob type data. Exception in DeleteToolStripMenuItem_Click method.");
        }
    }

    /// <summary>
    /// Configures columns, sizing, alignment, and read-only behavior for the blob type grid view.
    /// </summary>
    private void GridViewConfiguration()
    {
        // These names must match the BlobTypeItem property names the grid generates columns from.
        blobTypesGridView.Columns["Id"].Width = 40;
        blobTypesGridView.Columns["TypeNumber"].Width = 80;
        blobTypesGridView.Columns["Extension"].Width = 100;
        blobTypesGridView.Columns["MimeType"].Width = 300;
        blobTypesGridView.Columns["MimeType"].OptionsColumn.FixedWidth = false;
        // BestFit resizes the column to its content, replacing the 300 set above. FixedWidth is
        // turned off so the column can be resized.
        blobTypesGridView.Columns["MimeType"].BestFit();
        blobTypesGridView.Columns["Id"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        blobTypesGridView.Columns["TypeNumber"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        // Id is assigned by GetNextAvailableId when a row is added, so users cannot edit it in the
        // grid.
        blobTypesGridView.Columns["Id"].OptionsColumn.AllowEdit = false;
        blobTypesGridView.Columns["Id"].OptionsColumn.ReadOnly = true;
        blobTypesGridView.Columns["Id"].AppearanceCell.BackColor = Color.LightGray;
        blobTypesGridView.Columns["Id"].AppearanceCell.ForeColor = Color.DarkGray;
    }

    /// <summary>
    /// Subscribes grid change events (add, delete, updated) for marking unsaved changes.
    /// </summary>
    private void SetupEventHandlers()
    {
        // Any add, delete or cell edit in the grid marks the data as changed.
        blobTypesGridView.InitNewRow += (s, e) => OnDataChanged();
        blobTypesGridView.RowDeleted += (s, e) => OnDataChanged();
        blobTypesGridView.RowUpdated += (s, e) => OnDataChanged();
        blobTypesGridView.CellValueChanged += (s, e) => OnDataChanged();
    }

    /// <summary>
    /// Marks the component as having staged changes and updates save-related button states.
    /// </summary>
    private void OnDataChanged()
    {
        _hasUnsavedChanges = true;
        UpdateSaveButtonState();
    }

    /// <summary>
    /// Updates the save/cancel buttons based on whether changes are staged.
    /// </summary>
    private void UpdateSaveButtonState()
    {
        // Save and Cancel are always enabled and disabled together.
        btnSaveBlobTypes.Enabled = _hasUnsavedChanges;
        btnCancelBlobTypeChanges.Enabled = _hasUnsavedChanges;
    }

    /// <summary>
    /// Verifies Inscribe database availability and updates UI state based on connection information.
    /// </summary>
    private async Task CheckDatabaseConnAsync()
    {
        try
        {
            // confirm connection using the service
            bool isConnected = await _mongoService.IsConnectedAsync();

            // Try once, if fails show toast.
            if (!isConnected)
            {
                isConnected = await _mongoService.TryConnectAsync();

                if (!isConnected)
                    ShowToast("There was an error connecting to Inscribe database.", "Database connection failed.", ToastType.Warning);
            }
        }
        finally
        {
            // Runs whatever the connection outcome. With the flag still false, Save and Cancel
            // start out disabled.
            UpdateSaveButtonState();
        }
    }

    /// <summary>
    /// Displays a toast notification. Requires caller's form to implement ShowAppToast method.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="headerMessage"></param>
    /// <param name="type"></param>
    /// <param name="requireDismiss"></param>
    /// <param name="notificationDisplayTime"></param>
    protected void ShowToast(string message, string headerMessage, Models.General.ToastType type, bool requireDismiss = false, int notificationDisplayTime = 5000)
    {
        // FindForm returns null before the control is placed on a form, so a toast raised while
        // not hosted in a MainForm is dropped without notice.
        if (FindForm() is MainForm parentForm)
            parentForm.ShowAppToast(message, headerMessage, type, requireDismiss, notificationDisplayTime);
    }
}
