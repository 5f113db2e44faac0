namespace Fusion.Inscribe.ArchiveBuilder.Forms;

using System.Collections.Specialized;
using System.Runtime.Versioning;
using DevExpress.XtraEditors;
using Fusion.Inscribe.ArchiveBuilder.Common;
using Fusion.Inscribe.ArchiveBuilder.Helpers;
using Fusion.Inscribe.ArchiveBuilder.Models.General;
using Fusion.Inscribe.ArchiveBuilder.Services;
using Microsoft.Data.SqlClient;

/// <summary>
/// User control for the connection settings: the Inscribe (MongoDB) connection string and database
/// name, kept in the ProgramData settings file with the connection string encrypted, and the V1 (SQL
/// Server) connection string, kept encrypted in the Inscribe database's ab_config collection.
/// </summary>
[SupportedOSPlatform("windows")]
public partial class SettingsPanelUserControl : XtraUserControl
{
    private readonly InscribeDataHelper _dataHelper = new InscribeDataHelper();
    private readonly MongoConnectionService _mongoService = MongoConnectionService.Instance;
    private readonly LoggerHelper _loggerHelper = LoggerHelper.Instance();

    public SettingsPanelUserControl()
    {
        InitializeComponent();
        LoadSettings();
        // A constructor cannot await, so the statuses fill in once the checks complete.
        _ = RefreshStatusAsync();
    }

    /// <summary>
    /// Fills the Inscribe fields from the settings file. The connection string is shown decrypted, and
    /// left blank while it is unset or cannot be decrypted.
    /// </summary>
    public void LoadSettings()
    {
        var connectionString = ConfigHelper.GetConnectionString();
        txtMongoConnectionString.Text = connectionString.Succcess ? connectionString.ConnectionString : string.Empty;

        var appSettings = ConfigHelper.LoadFromProgramData(Constants.cCompanyName, Constants.cApplicationName, Constants.cAppConfigFileName);
        txtMongoDatabaseName.Text = ConfigHelper.GetAppSettingFromXml(appSettings, Constants.cInscribeDBName) ?? string.Empty;
    }

    /// <summary>
    /// Writes the Inscribe settings to the settings file, the connection string encrypted, then
    /// reconnects with them.
    /// </summary>
    public async Task SaveMongoSettingsAsync()
    {
        var fields = new List<ValidatableField>
        {
            new() { DisplayName = "Connection String", Value = txtMongoConnectionString.Text, Control = txtMongoConnectionString },
            new() { DisplayName = "Database Name", Value = txtMongoDatabaseName.Text, Control = txtMongoDatabaseName }
        };

        if (!ValidateFields(fields, "Invalid Inscribe database settings"))
            return;

        ConfigHelper.GetConfigPath(Constants.cCompanyName, Constants.cApplicationName, Constants.cAppConfigFileName, out var configPath, out _);
        ConfigHelper.UpdateAppSettingsXml(configPath, new NameValueCollection
        {
            [Constants.cInscribeDBConnectionString] = EncryptionHelper.EncryptString(txtMongoConnectionString.Text.Trim()),
            [Constants.cInscribeDBName] = txtMongoDatabaseName.Text.Trim()
        });

        bool connected = await _mongoService.TryConnectAsync();
        ShowMongoStatus(connected ? MongoDbStatus.Connected : MongoDbStatus.NotConnected);

        if (connected)
            ShowToast("Settings saved. You have been connected to the Inscribe database.", "Settings saved", ToastType.Success);
        else
            ShowToast("Settings saved, but the Inscribe database could not be reached. Please check your settings.", "Mongo connection failed.", ToastType.Warning, true);
    }

    /// <summary>
    /// Stores the V1 connection string through SaveSQLConfig, which needs the Inscribe database, then
    /// checks that the V1 database can be opened with it.
    /// </summary>
    public async Task SaveSqlSettingsAsync()
    {
        var fields = new List<ValidatableField>
        {
            new() { DisplayName = "V1 Connection String", Value = txtSqlConnectionString.Text, Control = txtSqlConnectionString }
        };

        if (!ValidateFields(fields, "Invalid V1 database settings"))
            return;

        var connectionString = txtSqlConnectionString.Text.Trim();
        var result = await _dataHelper.SaveSQLConfig(connectionString);

        if (!result.Success)
        {
            ShowToast(result.Message, "V1 settings not saved", ToastType.Error, true);
            return;
        }

        bool connected = await TestSqlConnectionAsync(connectionString);
        ShowSqlStatus(connected ? SqlDbStatus.Connected : SqlDbStatus.NotConnected);
        ShowToast(connected ? "V1 connection string saved." : "V1 connection string saved, but the V1 database could not be opened.",
            "V1 settings saved", connected ? ToastType.Success : ToastType.Warning);
    }

    private async Task RefreshStatusAsync()
    {
        var mongoStatus = !_mongoService.IsConnectionStringConfigured() ? MongoDbStatus.NotConfigured
            : await _mongoService.IsConnectedAsync() ? MongoDbStatus.Connected : MongoDbStatus.NotConnected;
        ShowMongoStatus(mongoStatus);

        // The V1 connection string is kept in the Inscribe database, so it can be read only while
        // that is connected.
        var sqlConnectionString = mongoStatus == MongoDbStatus.Connected ? await _mongoService.GetSQLConnectionStringAsync() : null;
        txtSqlConnectionString.Text = sqlConnectionString ?? string.Empty;

        if (string.IsNullOrWhiteSpace(sqlConnectionString))
            ShowSqlStatus(mongoStatus == MongoDbStatus.Connected ? SqlDbStatus.NotConfigured : SqlDbStatus.NotConnected);
        else
            ShowSqlStatus(await TestSqlConnectionAsync(sqlConnectionString) ? SqlDbStatus.Connected : SqlDbStatus.NotConnected);
    }

    private async Task<bool> TestSqlConnectionAsync(string connectionString)
    {
        try
        {
            using var connection = new SqlConnection(connectionString);
            await connection.OpenAsync();
            return true;
        }
        catch (Exception ex)
        {
            _loggerHelper.LogError(ex, "Exception occurred testing the V1 sql connection. Exception in TestSqlConnectionAsync method.");
            return false;
        }
    }

    private void ShowMongoStatus(MongoDbStatus status)
    {
        lblMongoStatus.Text = "Status: " + (status == MongoDbStatus.Connected ? "Connected" : status == MongoDbStatus.NotConfigured ? "Not configured" : "Not connected");
        lblMongoStatus.ForeColor = status == MongoDbStatus.Connected ? Color.Green : Color.IndianRed;
    }

    private void ShowSqlStatus(SqlDbStatus status)
    {
        lblSqlStatus.Text = "Status: " + (status == SqlDbStatus.Connected ? "Connected" : status == SqlDbStatus.NotConfigured ? "Not configured" : "Not connected");
        lblSqlStatus.ForeColor = status == SqlDbStatus.Connected ? Color.Green : Color.IndianRed;
    }

    private bool ValidateFields(List<ValidatableField> fieldsToValidate, string toastTitle)
    {
        return ValidationHelper.ValidateFields(fieldsToValidate, errorProviderNotification, this, toastTitle,
            (msg, title) => ShowToast(msg, title, ToastType.Error));
    }

    private async void BtnSaveMongoSettings_Click(object? sender, EventArgs e)
    {
        btnSaveMongoSettings.Enabled = false;
        try
        {
            await SaveMongoSettingsAsync();
        }
        catch (Exception ex)
        {
            _loggerHelper.LogError(ex, "Exception occurred trying to save the Inscribe settings. Exception in BtnSaveMongoSettings_Click method.");
            ShowToast($"Error occurred saving the settings. Error: {ex.Message}", "Error occurred", ToastType.Error, true);
        }
        finally
        {
            btnSaveMongoSettings.Enabled = true;
        }
    }

    private async void BtnSaveSqlSettings_Click(object? sender, EventArgs e)
    {
        btnSaveSqlSettings.Enabled = false;
        try
        {
            await SaveSqlSettingsAsync();
        }
        finally
        {
            btnSaveSqlSettings.Enabled = true;
        }
    }

    protected void ShowToast(string message, string headerMessage, ToastType type, bool requireDismiss = false, int notificationDisplayTime = 5000)
    {
        // Toasts show on the hosting MainForm; without one they are dropped.
        if (FindForm() is MainForm parentForm)
            parentForm.ShowAppToast(message, headerMessage, type, requireDismiss, notificationDisplayTime);
    }
}
