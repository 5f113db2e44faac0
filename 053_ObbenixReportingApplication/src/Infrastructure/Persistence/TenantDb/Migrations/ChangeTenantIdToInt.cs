/*
 * Replaces the Guid TenantId column with an int column on seven tables of the tenant_reporting
 * schema, adds a Guid ExternalTenantId column to OutboxMessages, and records the EF Core model
 * that results. Up and Down follow the same four stages in the same order: empty the eleven tables
 * they touch, drop every constraint and index that names TenantId, drop and re-add the column with
 * its new type, then recreate those keys and indexes. The column is dropped rather than converted,
 * so no rows survive in either direction. Emptying the tables first is what lets the new non-null
 * columns be added without values for old rows. BuildTargetModel runs no SQL; it describes the
 * model as it stands after Up.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Migrations;

/// <summary>
/// The DbContext attribute ties this migration to TenantReportingDbContext, and EF Core orders
/// migrations by the id string in the Migration attribute, so this one runs after every migration
/// whose id sorts before it.
/// </summary>
[DbContext(typeof(TenantReportingDbContext))]
[Migration("20260701110932_ChangeTenantIdToInt")]
/// <inheritdoc />
public class ChangeTenantIdToInt : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Rows that reference other rows go first. ReportPresetValues, ReportJobValues and the two
        // preference tables point at ReportPresets, ReportJobs and Attachments through the foreign
        // keys in the model below. Clearing the referencing rows before the referenced ones keeps
        // each DELETE from breaking a reference constraint. suppressTransaction: false keeps every
        // statement inside the transaction EF Core opens for the migration, so a failure part way
        // through rolls back the deletes as well.
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[ReportPresetValues]", suppressTransaction: false);
        // ReportJobValues holds the items of ReportJobs, and its report items also point at
        // ReportPresets through PresetId, so it has to be emptied before both of those tables.
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[ReportJobValues]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[UserAttachmentPreferences]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[UserReportJobPreferences]", suppressTransaction: false);
        // ReportPresets is cleared before ReportPresetsCollection because report presets reference
        // their collection through ReportPresetsCollectionId.
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[ReportPresets]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[ReportPresetsCollection]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[ReportJobs]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[AttachmentBodies]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[Attachments]", suppressTransaction: false);
        // EventSubscriptionState and OutboxMessages have no foreign keys in the model, so their
        // place in this order does not matter. They are emptied because their TenantId changes
        // type too, and in EventSubscriptionState that column is the primary key.
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[EventSubscriptionState]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[OutboxMessages]", suppressTransaction: false);

        // SQL Server will not drop a column while a constraint or index still refers to it. Every
        // object that names TenantId is therefore removed here, before the DropColumn calls below.
        // IF EXISTS lets each statement pass on a database where that object is already gone.
        migrationBuilder.Sql(
            "ALTER TABLE [tenant_reporting].[UserReportJobPreferences] DROP CONSTRAINT IF EXISTS [AK_UserReportJobPreferences_ReportJobId_UserId_TenantId]",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "ALTER TABLE [tenant_reporting].[UserAttachmentPreferences] DROP CONSTRAINT IF EXISTS [AK_UserAttachmentPreferences_AttachmentId_UserId_TenantId]",
            suppressTransaction: false);
        // The primary key of EventSubscriptionState is TenantId itself. The table has no primary
        // key from this point until it is added again after the int column exists.
        migrationBuilder.Sql(
            "ALTER TABLE [tenant_reporting].[EventSubscriptionState] DROP CONSTRAINT IF EXISTS [PK_EventSubscriptionState]",
            suppressTransaction: false);
        // Each of these single-column TenantId indexes is rebuilt under the same name once the new
        // column is in place, matching the HasIndex("TenantId") entries in the model.
        migrationBuilder.Sql(
            "DROP INDEX IF EXISTS [IX_Attachments_TenantId] ON [tenant_reporting].[Attachments]",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "DROP INDEX IF EXISTS [IX_ReportPresetsCollection_TenantId] ON [tenant_reporting].[ReportPresetsCollection]",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "DROP INDEX IF EXISTS [IX_ReportJobs_TenantId] ON [tenant_reporting].[ReportJobs]",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "DROP INDEX IF EXISTS [IX_UserAttachmentPreferences_TenantId] ON [tenant_reporting].[UserAttachmentPreferences]",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "DROP INDEX IF EXISTS [IX_UserReportJobPreferences_TenantId] ON [tenant_reporting].[UserReportJobPreferences]",
            suppressTransaction: false);
        // Only the TenantId indexes are dropped here. The ExternalTenantId index is created
        // further down and is never dropped in Up.
        migrationBuilder.Sql(
            "DROP INDEX IF EXISTS [IX_OutboxMessages_TenantId] ON [tenant_reporting].[OutboxMessages]",
            suppressTransaction: false);

        // Dropping and re-adding the column, rather than altering it, discards the old Guid values
        // instead of trying to convert them. This is why the tables had to be emptied first.
        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "UserReportJobPreferences",
            schema: "tenant_reporting");

        // AddColumn's nullable parameter defaults to false, so the new int column is NOT NULL. The
        // table is empty at this point, so no existing row needs a value for it.
        migrationBuilder.AddColumn<int>(
            name: "TenantId",
            table: "UserReportJobPreferences",
            type: "int",
            schema: "tenant_reporting");

        // Same drop-and-add step for UserAttachmentPreferences. Its alternate key and index on
        // TenantId were removed above.
        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "UserAttachmentPreferences",
            schema: "tenant_reporting");

        migrationBuilder.AddColumn<int>(
            name: "TenantId",
            table: "UserAttachmentPreferences",
            type: "int",
            schema: "tenant_reporting");

        // ReportPresetsCollection only had an index on TenantId, which was removed above, so the
        // column can be dropped now.
        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "ReportPresetsCollection",
            schema: "tenant_reporting");

        migrationBuilder.AddColumn<int>(
            name: "TenantId",
            table: "ReportPresetsCollection",
            type: "int",
            schema: "tenant_reporting");

        // ReportJobs follows the same pattern. Its TenantId index is restored after the column is
        // re-added.
        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "ReportJobs",
            schema: "tenant_reporting");

        migrationBuilder.AddColumn<int>(
            name: "TenantId",
            table: "ReportJobs",
            type: "int",
            schema: "tenant_reporting");

        // After this drop EventSubscriptionState has no TenantId column at all. The int column
        // added next becomes its primary key further down.
        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "EventSubscriptionState",
            schema: "tenant_reporting");

        migrationBuilder.AddColumn<int>(
            name: "TenantId",
            table: "EventSubscriptionState",
            type: "int",
            schema: "tenant_reporting");

        // Attachments goes through the same drop-and-add cycle. Its rows were already deleted,
        // along with those in AttachmentBodies and the preference tables.
        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "Attachments",
            schema: "tenant_reporting");

        migrationBuilder.AddColumn<int>(
            name: "TenantId",
            table: "Attachments",
            type: "int",
            schema: "tenant_reporting");

        // OutboxMessages ends up with both an int TenantId and the Guid ExternalTenantId added
        // next. The old Guid type is kept in ExternalTenantId rather than in TenantId.
        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "OutboxMessages",
            schema: "tenant_reporting");

        migrationBuilder.AddColumn<int>(
            name: "TenantId",
            table: "OutboxMessages",
            type: "int",
            schema: "tenant_reporting");
        // COL_LENGTH returns NULL when the column does not exist, so the ALTER runs only if
        // ExternalTenantId is missing. Adding it as NOT NULL with no default succeeds only because
        // OutboxMessages was emptied at the start of Up.
        migrationBuilder.Sql(@"
IF COL_LENGTH('[tenant_reporting].[OutboxMessages]', 'ExternalTenantId') IS NULL
    ALTER TABLE [tenant_reporting].[OutboxMessages] ADD [ExternalTenantId] uniqueidentifier NOT NULL", suppressTransaction: false);

        // The keys are recreated only after the int columns exist. With TenantId as the primary
        // key, EventSubscriptionState holds at most one row per tenant id; a second insert with
        // TenantId 7 would fail.
        migrationBuilder.Sql(
            "ALTER TABLE [tenant_reporting].[EventSubscriptionState] ADD CONSTRAINT [PK_EventSubscriptionState] PRIMARY KEY ([TenantId])",
            suppressTransaction: false);
        // This unique constraint allows one preference row per user per report job per tenant. For
        // example, (job A, user "u1", tenant 3) can be stored once, while the same job and user
        // under tenant 4 is a separate row. The name matches the HasAlternateKey entry in the
        // model.
        migrationBuilder.Sql(
            "ALTER TABLE [tenant_reporting].[UserReportJobPreferences] ADD CONSTRAINT [AK_UserReportJobPreferences_ReportJobId_UserId_TenantId] UNIQUE ([ReportJobId], [UserId], [TenantId])",
            suppressTransaction: false);
        // This is the same uniqueness rule for attachments, over AttachmentId, UserId and
        // TenantId.
        migrationBuilder.Sql(
            "ALTER TABLE [tenant_reporting].[UserAttachmentPreferences] ADD CONSTRAINT [AK_UserAttachmentPreferences_AttachmentId_UserId_TenantId] UNIQUE ([AttachmentId], [UserId], [TenantId])",
            suppressTransaction: false);
        // The index names repeat the ones dropped earlier, so the database matches the
        // HasIndex("TenantId") entries in BuildTargetModel.
        migrationBuilder.Sql(
            "CREATE INDEX [IX_Attachments_TenantId] ON [tenant_reporting].[Attachments] ([TenantId])",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "CREATE INDEX [IX_ReportPresetsCollection_TenantId] ON [tenant_reporting].[ReportPresetsCollection] ([TenantId])",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "CREATE INDEX [IX_ReportJobs_TenantId] ON [tenant_reporting].[ReportJobs] ([TenantId])",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "CREATE INDEX [IX_UserAttachmentPreferences_TenantId] ON [tenant_reporting].[UserAttachmentPreferences] ([TenantId])",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "CREATE INDEX [IX_UserReportJobPreferences_TenantId] ON [tenant_reporting].[UserReportJobPreferences] ([TenantId])",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "CREATE INDEX [IX_OutboxMessages_TenantId] ON [tenant_reporting].[OutboxMessages] ([TenantId])",
            suppressTransaction: false);
        // This index is new in Up and backs HasIndex("ExternalTenantId") on TenantOutboxMessage.
        migrationBuilder.Sql(
            "CREATE INDEX [IX_OutboxMessages_ExternalTenantId] ON [tenant_reporting].[OutboxMessages] ([ExternalTenantId])",
            suppressTransaction: false);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Down empties the same eleven tables in the same child-first order as Up. Rolling back
        // therefore also discards every row in them.
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[ReportPresetValues]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[ReportJobValues]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[UserAttachmentPreferences]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[UserReportJobPreferences]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[ReportPresets]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[ReportPresetsCollection]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[ReportJobs]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[AttachmentBodies]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[Attachments]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[EventSubscriptionState]", suppressTransaction: false);
        migrationBuilder.Sql(@"DELETE FROM [tenant_reporting].[OutboxMessages]", suppressTransaction: false);

        // Down drops the same TenantId indexes as Up before the column swap.
        migrationBuilder.Sql(
            "DROP INDEX IF EXISTS [IX_Attachments_TenantId] ON [tenant_reporting].[Attachments]",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "DROP INDEX IF EXISTS [IX_ReportPresetsCollection_TenantId] ON [tenant_reporting].[ReportPresetsCollection]",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "DROP INDEX IF EXISTS [IX_ReportJobs_TenantId] ON [tenant_reporting].[ReportJobs]",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "DROP INDEX IF EXISTS [IX_UserAttachmentPreferences_TenantId] ON [tenant_reporting].[UserAttachmentPreferences]",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "DROP INDEX IF EXISTS [IX_UserReportJobPreferences_TenantId] ON [tenant_reporting].[UserReportJobPreferences]",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "DROP INDEX IF EXISTS [IX_OutboxMessages_TenantId] ON [tenant_reporting].[OutboxMessages]",
            suppressTransaction: false);
        // Unlike Up, Down also drops the ExternalTenantId index. The column it covers is removed
        // below, and SQL Server will not drop a column an index still uses.
        migrationBuilder.Sql(
            "DROP INDEX IF EXISTS [IX_OutboxMessages_ExternalTenantId] ON [tenant_reporting].[OutboxMessages]",
            suppressTransaction: false);
        // The alternate keys and the EventSubscriptionState primary key include TenantId, so they
        // must go before the int columns are dropped.
        migrationBuilder.Sql(
            "ALTER TABLE [tenant_reporting].[UserReportJobPreferences] DROP CONSTRAINT IF EXISTS [AK_UserReportJobPreferences_ReportJobId_UserId_TenantId]",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "ALTER TABLE [tenant_reporting].[UserAttachmentPreferences] DROP CONSTRAINT IF EXISTS [AK_UserAttachmentPreferences_AttachmentId_UserId_TenantId]",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "ALTER TABLE [tenant_reporting].[EventSubscriptionState] DROP CONSTRAINT IF EXISTS [PK_EventSubscriptionState]",
            suppressTransaction: false);

        // DROP COLUMN IF EXISTS passes whether or not Up actually added the column. This matches
        // the COL_LENGTH guard on the add in Up.
        migrationBuilder.Sql(
            "ALTER TABLE [tenant_reporting].[OutboxMessages] DROP COLUMN IF EXISTS [ExternalTenantId]",
            suppressTransaction: false);

        // The int columns are dropped and uniqueidentifier columns are added back. These are also
        // non-null by AddColumn's default, and the tables are already empty.
        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "UserReportJobPreferences",
            schema: "tenant_reporting");

        // Guid and uniqueidentifier restore the TenantId type these tables had before Up.
        migrationBuilder.AddColumn<Guid>(
            name: "TenantId",
            table: "UserReportJobPreferences",
            type: "uniqueidentifier",
            schema: "tenant_reporting");

        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "UserAttachmentPreferences",
            schema: "tenant_reporting");

        migrationBuilder.AddColumn<Guid>(
            name: "TenantId",
            table: "UserAttachmentPreferences",
            type: "uniqueidentifier",
            schema: "tenant_reporting");

        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "ReportPresetsCollection",
            schema: "tenant_reporting");

        migrationBuilder.AddColumn<Guid>(
            name: "TenantId",
            table: "ReportPresetsCollection",
            type: "uniqueidentifier",
            schema: "tenant_reporting");

        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "ReportJobs",
            schema: "tenant_reporting");

        migrationBuilder.AddColumn<Guid>(
            name: "TenantId",
            table: "ReportJobs",
            type: "uniqueidentifier",
            schema: "tenant_reporting");

        // EventSubscriptionState gets its Guid TenantId back before its primary key is recreated
        // on that column.
        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "EventSubscriptionState",
            schema: "tenant_reporting");

        migrationBuilder.AddColumn<Guid>(
            name: "TenantId",
            table: "EventSubscriptionState",
            type: "uniqueidentifier",
            schema: "tenant_reporting");

        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "Attachments",
            schema: "tenant_reporting");

        migrationBuilder.AddColumn<Guid>(
            name: "TenantId",
            table: "Attachments",
            type: "uniqueidentifier",
            schema: "tenant_reporting");

        // OutboxMessages returns to a single Guid TenantId, because ExternalTenantId was removed
        // above.
        migrationBuilder.DropColumn(
            name: "TenantId",
            table: "OutboxMessages",
            schema: "tenant_reporting");

        migrationBuilder.AddColumn<Guid>(
            name: "TenantId",
            table: "OutboxMessages",
            type: "uniqueidentifier",
            schema: "tenant_reporting");
        // The primary key and the two unique constraints are recreated with the same names and
        // columns as in Up, now on the Guid TenantId columns.
        migrationBuilder.Sql(
            "ALTER TABLE [tenant_reporting].[EventSubscriptionState] ADD CONSTRAINT [PK_EventSubscriptionState] PRIMARY KEY ([TenantId])",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "ALTER TABLE [tenant_reporting].[UserReportJobPreferences] ADD CONSTRAINT [AK_UserReportJobPreferences_ReportJobId_UserId_TenantId] UNIQUE ([ReportJobId], [UserId], [TenantId])",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "ALTER TABLE [tenant_reporting].[UserAttachmentPreferences] ADD CONSTRAINT [AK_UserAttachmentPreferences_AttachmentId_UserId_TenantId] UNIQUE ([AttachmentId], [UserId], [TenantId])",
            suppressTransaction: false);
        // Down recreates six TenantId indexes, the same set Up rebuilds minus the ExternalTenantId
        // one, since that column no longer exists.
        migrationBuilder.Sql(
            "CREATE INDEX [IX_Attachments_TenantId] ON [tenant_reporting].[Attachments] ([TenantId])",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "CREATE INDEX [IX_ReportPresetsCollection_TenantId] ON [tenant_reporting].[ReportPresetsCollection] ([TenantId])",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "CREATE INDEX [IX_ReportJobs_TenantId] ON [tenant_reporting].[ReportJobs] ([TenantId])",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "CREATE INDEX [IX_UserAttachmentPreferences_TenantId] ON [tenant_reporting].[UserAttachmentPreferences] ([TenantId])",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "CREATE INDEX [IX_UserReportJobPreferences_TenantId] ON [tenant_reporting].[UserReportJobPreferences] ([TenantId])",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "CREATE INDEX [IX_OutboxMessages_TenantId] ON [tenant_reporting].[OutboxMessages] ([TenantId])",
            suppressTransaction: false);
    }

    /// <inheritdoc />
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
                        // The whole TenantReportingDbContext model after Up is written with string
                        // entity names, so it is read without loading the CLR types.
                        // MaxIdentifierLength 128 is the SQL Server limit EF Core applies when it
                        // generates key and index names.
                        modelBuilder.HasAnnotation("ProductVersion", "10.0.9")
                            .HasAnnotation("Relational:MaxIdentifierLength", 128);

                        // This sets SQL Server identity as the model-wide value-generation
                        // strategy for numeric keys. No property below is marked as generated by
                        // it.
                        SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

                        // Attachment's Guid Id has no ValueGeneratedOnAdd, so EF Core expects the
                        // application to assign the key before insert.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Attachments.Attachment", b =>
                            {
                                b.Property<Guid>("Id")
                                    .HasColumnType("uniqueidentifier");

                                // Category has no IsRequired here, so it is nullable for
                                // attachments, while ReportJob's Category below is required.
                                b.Property<string>("Category")
                                    .HasColumnType("nvarchar(max)")
                                    .HasColumnName("Category");

                                b.Property<DateTime>("Created")
                                    .HasColumnType("datetime2");

                                b.Property<string>("CreatedBy")
                                    .HasColumnType("nvarchar(max)");

                                // IsRequired makes a column NOT NULL. Description, SubTitle and
                                // Title are required for Attachment; Category, CreatedBy, FileName
                                // and TemplateId are not.
                                b.Property<string>("Description")
                                    .IsRequired()
                                    .HasColumnType("nvarchar(max)")
                                    .HasColumnName("Description");

                                // FileName is capped at 500 characters, unlike the nvarchar(max)
                                // text columns around it.
                                b.Property<string>("FileName")
                                    .HasColumnType("nvarchar(500)")
                                    .HasColumnName("FileName");

                                // The database default is true, and ValueGeneratedOnAdd marks that
                                // the value may come from the database. A new row gets true
                                // whenever EF Core leaves the column out of the INSERT.
                                b.Property<bool>("IsEmpty")
                                    .ValueGeneratedOnAdd()
                                    .HasColumnType("bit")
                                    .HasDefaultValue(true)
                                    .HasColumnName("IsEmpty");

                                b.Property<DateTime>("LastModified")
                                    .HasColumnType("datetime2");

                                b.Property<string>("LastModifiedBy")
                                    .HasColumnType("nvarchar(max)");

                                b.Property<string>("SubTitle")
                                    .IsRequired()
                                    .HasColumnType("nvarchar(max)")
                                    .HasColumnName("SubTitle");

                                b.Property<Guid?>("TemplateId")
                                    .HasColumnType("uniqueidentifier")
                                    .HasColumnName("TemplateId");

                                // The int type here matches the column Up adds. The index on it is
                                // the IX_Attachments_TenantId that Up recreates.
                                b.Property<int>("TenantId")
                                    .HasColumnType("int");

                                b.Property<string>("Title")
                                    .IsRequired()
                                    .HasColumnType("nvarchar(max)")
                                    .HasColumnName("Title");

                                b.HasKey("Id");

                                b.HasIndex("TenantId");

                                b.ToTable("Attachments", "tenant_reporting");
                            });

                        // AttachmentBody's key is AttachmentId itself, so at most one body row
                        // exists per attachment id. The model declares no relationship from it to
                        // Attachment.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Attachments.AttachmentBody", b =>
                            {
                                b.Property<Guid>("AttachmentId")
                                    .HasColumnType("uniqueidentifier")
                                    .HasColumnName("AttachmentId");

                                // The bytes live in the private field _data, mapped to the
                                // required varbinary(max) column Data.
                                b.Property<byte[]>("_data")
                                    .IsRequired()
                                    .HasColumnType("varbinary(max)")
                                    .HasColumnName("Data");

                                b.HasKey("AttachmentId");

                                b.ToTable("AttachmentBodies", "tenant_reporting");
                            });

                        // Preset is the root of a table-per-hierarchy mapping. Every preset
                        // subtype is stored in ReportPresets and told apart by the PresetType
                        // string.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.Preset", b =>
                            {
                                b.Property<Guid>("PresetId")
                                    .HasColumnType("uniqueidentifier")
                                    .HasColumnName("PresetId");

                                b.Property<bool>("IsDefault")
                                    .HasColumnType("bit")
                                    .HasColumnName("IsDefault");

                                // The Name property is stored in the column PresetName.
                                b.Property<string>("Name")
                                    .IsRequired()
                                    .HasColumnType("nvarchar(max)")
                                    .HasColumnName("PresetName");

                                // HasMaxLength(8) covers the discriminator values used in this
                                // model, "Preset", "Job" and "Report", which are at most six
                                // characters.
                                b.Property<string>("PresetType")
                                    .IsRequired()
                                    .HasMaxLength(8)
                                    .HasColumnType("nvarchar(8)");

                                b.HasKey("PresetId");

                                b.ToTable("ReportPresets", "tenant_reporting", t =>
                                    {
                                        // The check constraint accepts a 'Report' row only with a
                                        // collection id and a 'Job' row only without one. A row
                                        // with the base value 'Preset' fails both branches, so
                                        // only the two subtypes can be stored. For example, a
                                        // 'Job' row with a non-null ReportPresetsCollectionId is
                                        // rejected.
                                        t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                                    });

                                b.HasDiscriminator<string>("PresetType").HasValue("Preset");

                                b.UseTphMappingStrategy();
                            });

                        // ReportPresetsCollection keys on the private field _id, stored as column
                        // Id. ValueGeneratedOnAdd lets EF Core supply a Guid when the field is
                        // left unset on insert.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", b =>
                            {
                                b.Property<Guid>("_id")
                                    .ValueGeneratedOnAdd()
                                    .HasColumnType("uniqueidentifier")
                                    .HasColumnName("Id");

                                b.Property<Guid>("ReportId")
                                    .HasColumnType("uniqueidentifier")
                                    .HasColumnName("ReportId");

                                b.Property<int>("TenantId")
                                    .HasColumnType("int");

                                // The private field _reportType is stored as an int in the column
                                // ReportType.
                                b.Property<int>("_reportType")
                                    .HasColumnType("int")
                                    .HasColumnName("ReportType");

                                b.HasKey("_id");

                                b.HasIndex("TenantId");

                                b.ToTable("ReportPresetsCollection", "tenant_reporting");
                            });

                        // ReportJob has no audit columns, unlike Attachment, and it requires
                        // Category.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", b =>
                            {
                                b.Property<Guid>("Id")
                                    .HasColumnType("uniqueidentifier");

                                b.Property<string>("Category")
                                    .IsRequired()
                                    .HasColumnType("nvarchar(max)")
                                    .HasColumnName("Category");

                                b.Property<string>("Description")
                                    .IsRequired()
                                    .HasColumnType("nvarchar(max)")
                                    .HasColumnName("Description");

                                b.Property<string>("SubTitle")
                                    .IsRequired()
                                    .HasColumnType("nvarchar(max)")
                                    .HasColumnName("SubTitle");

                                b.Property<int>("TenantId")
                                    .HasColumnType("int");

                                b.Property<string>("Title")
                                    .IsRequired()
                                    .HasColumnType("nvarchar(max)")
                                    .HasColumnName("Title");

                                b.HasKey("Id");

                                b.HasIndex("TenantId");

                                b.ToTable("ReportJobs", "tenant_reporting");
                            });

                        // ReportJobItem is the table-per-hierarchy root for ReportJobValues, with
                        // an int ItemType discriminator. The subtypes below set it to 1 for
                        // attachment items and 0 for report items. The ReportJobId index serves
                        // loading all items of one job.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem", b =>
                            {
                                b.Property<Guid>("Id")
                                    .HasColumnType("uniqueidentifier")
                                    .HasColumnName("Id");

                                b.Property<string>("Description")
                                    .HasColumnType("nvarchar(max)")
                                    .HasColumnName("Description");

                                b.Property<bool>("IsCustomDescription")
                                    .HasColumnType("bit")
                                    .HasColumnName("IsCustomDescription");

                                b.Property<int>("ItemType")
                                    .HasColumnType("int");

                                // OrderNumber is an ordinary int column. The model puts no
                                // uniqueness or range rule on it.
                                b.Property<int>("OrderNumber")
                                    .HasColumnType("int")
                                    .HasColumnName("OrderNumber");

                                b.Property<Guid>("ReportJobId")
                                    .HasColumnType("uniqueidentifier")
                                    .HasColumnName("ReportJobId");

                                b.HasKey("Id");

                                b.HasIndex("ReportJobId");

                                b.ToTable("ReportJobValues", "tenant_reporting");

                                b.HasDiscriminator<int>("ItemType");

                                b.UseTphMappingStrategy();
                            });

                        // UserAttachmentPreferences links a user to an attachment within a tenant.
                        // The row is dropped with its attachment through the cascade configured
                        // further down.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserAttachmentPreferences", b =>
                            {
                                b.Property<Guid>("Id")
                                    .HasColumnType("uniqueidentifier");

                                b.Property<Guid>("AttachmentId")
                                    .HasColumnType("uniqueidentifier");

                                b.Property<int>("TenantId")
                                    .HasColumnType("int");

                                // UserId is nvarchar(450) rather than max because it is part of
                                // the alternate key. At two bytes per character, 450 characters
                                // fit the 900-byte SQL Server index key limit, and nvarchar(max)
                                // cannot be a key column at all.
                                b.Property<string>("UserId")
                                    .IsRequired()
                                    .HasColumnType("nvarchar(450)");

                                // The favourite flag is kept in the private field _isFavorite and
                                // stored as IsFavorite.
                                b.Property<bool>("_isFavorite")
                                    .HasColumnType("bit")
                                    .HasColumnName("IsFavorite");

                                b.HasKey("Id");

                                // The alternate key maps to the
                                // AK_UserAttachmentPreferences_AttachmentId_UserId_TenantId unique
                                // constraint that Up and Down recreate by hand.
                                b.HasAlternateKey("AttachmentId", "UserId", "TenantId");

                                b.HasIndex("TenantId");

                                b.ToTable("UserAttachmentPreferences", "tenant_reporting");
                            });

                        // UserReportJobPreferences mirrors the attachment preferences, but keyed
                        // on ReportJobId. Its rows cascade from ReportJob.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportJobPreferences", b =>
                            {
                                b.Property<Guid>("Id")
                                    .HasColumnType("uniqueidentifier");

                                b.Property<Guid>("ReportJobId")
                                    .HasColumnType("uniqueidentifier");

                                b.Property<int>("TenantId")
                                    .HasColumnType("int");

                                b.Property<string>("UserId")
                                    .IsRequired()
                                    .HasColumnType("nvarchar(450)");

                                b.Property<bool>("_isFavorite")
                                    .HasColumnType("bit")
                                    .HasColumnName("IsFavorite");

                                b.HasKey("Id");

                                b.HasAlternateKey("ReportJobId", "UserId", "TenantId");

                                b.HasIndex("TenantId");

                                b.ToTable("UserReportJobPreferences", "tenant_reporting");
                            });

                        // EventSubscriptionState is keyed by TenantId alone, which gives one row
                        // per tenant. The key has no value generation configured, so the
                        // application supplies the tenant id.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Infrastructure.EventLog.TenantDb.EventSubscriptionState", b =>
                            {
                                b.Property<int>("TenantId")
                                    .HasColumnType("int");

                                b.Property<Guid?>("BoundMasterDbId")
                                    .HasColumnType("uniqueidentifier");

                                b.Property<int>("ErrorCount")
                                    .HasColumnType("int");

                                // LastError uses NVARCHAR(MAX) in upper case, the same SQL Server
                                // type as the lower-case nvarchar(max) columns elsewhere.
                                b.Property<string>("LastError")
                                    .HasColumnType("NVARCHAR(MAX)");

                                b.Property<DateTime?>("LastProcessedAtUtc")
                                    .HasColumnType("datetime2");

                                b.Property<Guid?>("LastProcessedEventId")
                                    .HasColumnType("uniqueidentifier");

                                // LastProcessedSequence is a non-null 64-bit value, while the
                                // event id and timestamps beside it are nullable.
                                b.Property<long>("LastProcessedSequence")
                                    .HasColumnType("bigint");

                                b.Property<DateTime?>("LastRebindAtUtc")
                                    .HasColumnType("datetime2");

                                b.Property<DateTime>("UpdatedAtUtc")
                                    .HasColumnType("datetime2");

                                b.HasKey("TenantId");

                                b.ToTable("EventSubscriptionState", "tenant_reporting");
                            });

                        // TenantOutboxMessage carries both the int TenantId and the Guid
                        // ExternalTenantId, and each has its own index. ProcessedDate is nullable,
                        // so a row can exist without one.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Infrastructure.Outbox.TenantDb.TenantOutboxMessage", b =>
                            {
                                b.Property<Guid>("Id")
                                    .HasColumnType("uniqueidentifier");

                                b.Property<string>("Data")
                                    .IsRequired()
                                    .HasColumnType("nvarchar(max)");

                                b.Property<Guid>("ExternalTenantId")
                                    .HasColumnType("uniqueidentifier");

                                b.Property<DateTime>("OccurredOn")
                                    .HasColumnType("datetime2");

                                b.Property<DateTime?>("ProcessedDate")
                                    .HasColumnType("datetime2");

                                b.Property<int>("TenantId")
                                    .HasColumnType("int");

                                b.Property<string>("Type")
                                    .IsRequired()
                                    .HasColumnType("nvarchar(max)");

                                b.HasKey("Id");

                                b.HasIndex("ExternalTenantId");

                                b.HasIndex("TenantId");

                                b.ToTable("OutboxMessages", "tenant_reporting");
                            });

                        // ReportJobPreset shares the ReportPresets table with its base type. That
                        // is why the same check constraint appears again in each subtype's table
                        // configuration.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportJobPreset", b =>
                            {
                                b.HasBaseType("Obbenix.Reporting.Application.Domain.Presets.Preset");

                                b.ToTable(t =>
                                    {
                                        t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                                    });

                                // This uses the discriminator value "Job", the value the check
                                // constraint requires to have a null ReportPresetsCollectionId.
                                b.HasDiscriminator().HasValue("Job");
                            });

                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPreset", b =>
                            {
                                b.HasBaseType("Obbenix.Reporting.Application.Domain.Presets.Preset");

                                // ReportPresetsCollectionId belongs only to ReportPreset. In a
                                // shared table-per-hierarchy table the column has no value for Job
                                // rows, and the check constraint is what ties its presence to
                                // PresetType.
                                b.Property<Guid>("ReportPresetsCollectionId")
                                    .HasColumnType("uniqueidentifier")
                                    .HasColumnName("ReportPresetsCollectionId");

                                b.HasIndex("ReportPresetsCollectionId");

                                b.ToTable(t =>
                                    {
                                        t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                                    });

                                b.HasDiscriminator().HasValue("Report");
                            });

                        // Rows with ItemType 1 are read as ReportJobAttachmentItem, which adds an
                        // AttachmentId column to ReportJobValues.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobAttachmentItem", b =>
                            {
                                b.HasBaseType("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem");

                                b.Property<Guid>("AttachmentId")
                                    .HasColumnType("uniqueidentifier")
                                    .HasColumnName("AttachmentId");

                                b.HasDiscriminator().HasValue(1);
                            });

                        // Rows with ItemType 0 are read as ReportJobReportItem, which adds the
                        // PresetId, ReportId and ReportType columns.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobReportItem", b =>
                            {
                                b.HasBaseType("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem");

                                b.Property<Guid>("PresetId")
                                    .HasColumnType("uniqueidentifier")
                                    .HasColumnName("PresetId");

                                b.Property<Guid>("ReportId")
                                    .HasColumnType("uniqueidentifier")
                                    .HasColumnName("ReportId");

                                b.Property<int>("_reportType")
                                    .HasColumnType("int")
                                    .HasColumnName("ReportType");

                                // Attachment items share this table and leave PresetId empty. Any
                                // comparison with NULL is not true, so this filter keeps those
                                // rows out of the unique index. Uniqueness of PresetId applies
                                // only among rows that pass the filter.
                                b.HasIndex("PresetId")
                                    .IsUnique()
                                    .HasFilter("[PresetId] <> '00000000-0000-0000-0000-000000000000'");

                                // A job may use a given preset only once. The IS NOT NULL filter
                                // stops attachment-item rows, whose PresetId is NULL, from
                                // colliding with each other under the unique rule.
                                b.HasIndex("ReportJobId", "PresetId")
                                    .IsUnique()
                                    .HasFilter("[PresetId] IS NOT NULL");

                                b.HasDiscriminator().HasValue(0);
                            });

                        // PresetValue rows are owned by a Preset through the private collection
                        // _presetValues. They live in their own table, ReportPresetValues, rather
                        // than in ReportPresets.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.Preset", b =>
                            {
                                b.OwnsMany("Obbenix.Reporting.Application.Domain.Presets.PresetValue", "_presetValues", b1 =>
                                    {
                                        b1.Property<Guid>("PresetId")
                                            .HasColumnType("uniqueidentifier");

                                        // ValidFromDate is a string, sized to 450 because it is
                                        // part of the composite key below.
                                        b1.Property<string>("ValidFromDate")
                                            .HasColumnType("nvarchar(450)")
                                            .HasColumnName("ValidFromDate");

                                        b1.Property<string>("_value")
                                            .IsRequired()
                                            .HasColumnType("nvarchar(max)")
                                            .HasColumnName("Value");

                                        // The key (PresetId, ValidFromDate) allows a preset at
                                        // most one value per ValidFromDate string. Two values for
                                        // the same preset and the same date text cannot both be
                                        // stored.
                                        b1.HasKey("PresetId", "ValidFromDate");

                                        b1.ToTable("ReportPresetValues", "tenant_reporting");

                                        // The owner link uses PresetId as the foreign key. This is
                                        // the reference that forces ReportPresetValues to be
                                        // emptied before ReportPresets.
                                        b1.WithOwner()
                                            .HasForeignKey("PresetId");
                                    });

                                b.Navigation("_presetValues");
                            });

                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem", b =>
                            {
                                // Deleting a ReportJob deletes its items. The job reaches them
                                // through the private _items collection.
                                b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                                    .WithMany("_items")
                                    .HasForeignKey("ReportJobId")
                                    .OnDelete(DeleteBehavior.Cascade)
                                    .IsRequired();
                            });

                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserAttachmentPreferences", b =>
                            {
                                // Deleting an Attachment deletes every user preference row that
                                // points at it.
                                b.HasOne("Obbenix.Reporting.Application.Domain.Attachments.Attachment", null)
                                    .WithMany()
                                    .HasForeignKey("AttachmentId")
                                    .OnDelete(DeleteBehavior.Cascade)
                                    .IsRequired();
                            });

                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportJobPreferences", b =>
                            {
                                // Deleting a ReportJob also deletes the user preference rows for
                                // that job.
                                b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                                    .WithMany()
                                    .HasForeignKey("ReportJobId")
                                    .OnDelete(DeleteBehavior.Cascade)
                                    .IsRequired();
                            });

                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPreset", b =>
                            {
                                // Deleting a ReportPresetsCollection deletes its ReportPreset
                                // rows, which are reached through the private _presets collection.
                                b.HasOne("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", null)
                                    .WithMany("_presets")
                                    .HasForeignKey("ReportPresetsCollectionId")
                                    .OnDelete(DeleteBehavior.Cascade)
                                    .IsRequired();
                            });

                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobReportItem", b =>
                            {
                                // A report item requires a Preset, and deleting that preset
                                // deletes the report items that use it. Preset is exposed as a
                                // navigation on the item.
                                b.HasOne("Obbenix.Reporting.Application.Domain.Presets.Preset", "Preset")
                                    .WithMany()
                                    .HasForeignKey("PresetId")
                                    .OnDelete(DeleteBehavior.Cascade)
                                    .IsRequired();

                                b.Navigation("Preset");
                            });

                        // This declares the navigation half of the collection-to-presets
                        // relationship configured above.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", b =>
                            {
                                b.Navigation("_presets");
                            });

                        // This declares ReportJob's _items navigation, the one the cascade from
                        // ReportJob to ReportJobItem is defined against.
                        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", b =>
                            {
                                b.Navigation("_items");
                            });
    }
}
