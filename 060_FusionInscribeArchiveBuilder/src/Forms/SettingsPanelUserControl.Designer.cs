namespace Fusion.Inscribe.ArchiveBuilder.Forms;

partial class SettingsPanelUserControl
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        errorProviderNotification = new System.Windows.Forms.ErrorProvider(components);
        groupControlMongo = new DevExpress.XtraEditors.GroupControl();
        lblMongoConnectionString = new System.Windows.Forms.Label();
        txtMongoConnectionString = new DevExpress.XtraEditors.TextEdit();
        lblMongoDatabaseName = new System.Windows.Forms.Label();
        txtMongoDatabaseName = new DevExpress.XtraEditors.TextEdit();
        btnSaveMongoSettings = new DevExpress.XtraEditors.SimpleButton();
        lblMongoStatus = new System.Windows.Forms.Label();
        groupControlSql = new DevExpress.XtraEditors.GroupControl();
        lblSqlConnectionString = new System.Windows.Forms.Label();
        txtSqlConnectionString = new DevExpress.XtraEditors.TextEdit();
        btnSaveSqlSettings = new DevExpress.XtraEditors.SimpleButton();
        lblSqlStatus = new System.Windows.Forms.Label();
        groupControlMongo.SuspendLayout();
        groupControlSql.SuspendLayout();
        SuspendLayout();
        // 
        // errorProviderNotification
        // 
        errorProviderNotification.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
        errorProviderNotification.ContainerControl = this;
        // 
        // groupControlMongo
        // 
        groupControlMongo.AppearanceCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
        groupControlMongo.AppearanceCaption.Options.UseFont = true;
        groupControlMongo.Controls.Add(lblMongoConnectionString);
        groupControlMongo.Controls.Add(txtMongoConnectionString);
        groupControlMongo.Controls.Add(lblMongoDatabaseName);
        groupControlMongo.Controls.Add(txtMongoDatabaseName);
        groupControlMongo.Controls.Add(btnSaveMongoSettings);
        groupControlMongo.Controls.Add(lblMongoStatus);
        groupControlMongo.Dock = System.Windows.Forms.DockStyle.Top;
        groupControlMongo.Name = "groupControlMongo";
        groupControlMongo.Size = new System.Drawing.Size(1000, 150);
        groupControlMongo.TabIndex = 0;
        groupControlMongo.Text = "Inscribe Database (MongoDB)";
        // 
        // lblMongoConnectionString
        // 
        lblMongoConnectionString.Location = new System.Drawing.Point(12, 40);
        lblMongoConnectionString.Name = "lblMongoConnectionString";
        lblMongoConnectionString.Size = new System.Drawing.Size(150, 24);
        lblMongoConnectionString.Text = "Connection String";
        lblMongoConnectionString.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // txtMongoConnectionString
        // 
        txtMongoConnectionString.Location = new System.Drawing.Point(170, 40);
        txtMongoConnectionString.Name = "txtMongoConnectionString";
        txtMongoConnectionString.Size = new System.Drawing.Size(600, 24);
        txtMongoConnectionString.TabIndex = 1;
        // 
        // lblMongoDatabaseName
        // 
        lblMongoDatabaseName.Location = new System.Drawing.Point(12, 76);
        lblMongoDatabaseName.Name = "lblMongoDatabaseName";
        lblMongoDatabaseName.Size = new System.Drawing.Size(150, 24);
        lblMongoDatabaseName.Text = "Database Name";
        lblMongoDatabaseName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // txtMongoDatabaseName
        // 
        txtMongoDatabaseName.Location = new System.Drawing.Point(170, 76);
        txtMongoDatabaseName.Name = "txtMongoDatabaseName";
        txtMongoDatabaseName.Size = new System.Drawing.Size(250, 24);
        txtMongoDatabaseName.TabIndex = 2;
        // 
        // btnSaveMongoSettings
        // 
        btnSaveMongoSettings.Cursor = System.Windows.Forms.Cursors.Hand;
        btnSaveMongoSettings.Location = new System.Drawing.Point(170, 110);
        btnSaveMongoSettings.Name = "btnSaveMongoSettings";
        btnSaveMongoSettings.Size = new System.Drawing.Size(136, 30);
        btnSaveMongoSettings.TabIndex = 3;
        btnSaveMongoSettings.Text = "Save && Connect";
        btnSaveMongoSettings.Click += BtnSaveMongoSettings_Click;
        // 
        // lblMongoStatus
        // 
        lblMongoStatus.Location = new System.Drawing.Point(320, 110);
        lblMongoStatus.Name = "lblMongoStatus";
        lblMongoStatus.Size = new System.Drawing.Size(300, 30);
        lblMongoStatus.Text = "Status: checking...";
        lblMongoStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // groupControlSql
        // 
        groupControlSql.AppearanceCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
        groupControlSql.AppearanceCaption.Options.UseFont = true;
        groupControlSql.Controls.Add(lblSqlConnectionString);
        groupControlSql.Controls.Add(txtSqlConnectionString);
        groupControlSql.Controls.Add(btnSaveSqlSettings);
        groupControlSql.Controls.Add(lblSqlStatus);
        groupControlSql.Dock = System.Windows.Forms.DockStyle.Top;
        groupControlSql.Name = "groupControlSql";
        groupControlSql.Size = new System.Drawing.Size(1000, 115);
        groupControlSql.TabIndex = 1;
        groupControlSql.Text = "V1 Database (SQL Server)";
        // 
        // lblSqlConnectionString
        // 
        lblSqlConnectionString.Location = new System.Drawing.Point(12, 40);
        lblSqlConnectionString.Name = "lblSqlConnectionString";
        lblSqlConnectionString.Size = new System.Drawing.Size(150, 24);
        lblSqlConnectionString.Text = "V1 Connection String";
        lblSqlConnectionString.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // txtSqlConnectionString
        // 
        txtSqlConnectionString.Location = new System.Drawing.Point(170, 40);
        txtSqlConnectionString.Name = "txtSqlConnectionString";
        txtSqlConnectionString.Size = new System.Drawing.Size(600, 24);
        txtSqlConnectionString.TabIndex = 4;
        // 
        // btnSaveSqlSettings
        // 
        btnSaveSqlSettings.Cursor = System.Windows.Forms.Cursors.Hand;
        btnSaveSqlSettings.Location = new System.Drawing.Point(170, 74);
        btnSaveSqlSettings.Name = "btnSaveSqlSettings";
        btnSaveSqlSettings.Size = new System.Drawing.Size(136, 30);
        btnSaveSqlSettings.TabIndex = 5;
        btnSaveSqlSettings.Text = "Save";
        btnSaveSqlSettings.Click += BtnSaveSqlSettings_Click;
        // 
        // lblSqlStatus
        // 
        lblSqlStatus.Location = new System.Drawing.Point(320, 74);
        lblSqlStatus.Name = "lblSqlStatus";
        lblSqlStatus.Size = new System.Drawing.Size(300, 30);
        lblSqlStatus.Text = "Status: checking...";
        lblSqlStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // SettingsPanelUserControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(groupControlSql);
        Controls.Add(groupControlMongo);
        Name = "SettingsPanelUserControl";
        Size = new System.Drawing.Size(1000, 600);
        groupControlMongo.ResumeLayout(false);
        groupControlSql.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.ErrorProvider errorProviderNotification;
    private DevExpress.XtraEditors.GroupControl groupControlMongo;
    private System.Windows.Forms.Label lblMongoConnectionString;
    private DevExpress.XtraEditors.TextEdit txtMongoConnectionString;
    private System.Windows.Forms.Label lblMongoDatabaseName;
    private DevExpress.XtraEditors.TextEdit txtMongoDatabaseName;
    private DevExpress.XtraEditors.SimpleButton btnSaveMongoSettings;
    private System.Windows.Forms.Label lblMongoStatus;
    private DevExpress.XtraEditors.GroupControl groupControlSql;
    private System.Windows.Forms.Label lblSqlConnectionString;
    private DevExpress.XtraEditors.TextEdit txtSqlConnectionString;
    private DevExpress.XtraEditors.SimpleButton btnSaveSqlSettings;
    private System.Windows.Forms.Label lblSqlStatus;
}
