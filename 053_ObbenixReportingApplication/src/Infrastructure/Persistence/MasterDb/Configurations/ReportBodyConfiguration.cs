/*
 * Maps report bodies to reporting.ReportBody and their localization string ids to a child table.
 * On save, the _data converter calls GetDateTimeOffset. That method parses the report text with
 * ReadIniFile and tries ParseDateTime on the Description section's dates.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Globalization;
using System.Text;
using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb.Configurations;

internal class ReportBodyConfiguration : IEntityTypeConfiguration<ReportBody>
{
    public void Configure(EntityTypeBuilder<ReportBody> builder)
    {
        builder.ToTable("ReportBody", "reporting");
        builder.Ignore(e => e.DomainEvents);

        builder.HasKey(c => c.ReportId);

        builder.Property(x => x.ReportId)
               .HasColumnName("ReportId")
               .HasConversion(v => v.Value, v => ReportId.Of(v));

        // Each save passes the timestamp from GetDateTimeOffset as Zip's second argument. Reads
        // only unzip the bytes and rewrap them in ReportBodyData.
        builder.Property<ReportBodyData>("_data")
            .HasColumnName("Data")
            .HasConversion(v => ByteZipArchive.Zip(v.Data, GetDateTimeOffset(v.Data)),
                           v => ReportBodyData.Of(ByteZipArchive.Unzip(v)));

        // Localization ids are owned rows linked by a shadow ReportId foreign key. They are keyed
        // by ReportId plus the string value, so one report cannot hold the same id twice.
        builder.OwnsMany<ReportLocalizationStringId>(
            "_localizations", b =>
        {
            b.WithOwner()
            .HasForeignKey("ReportId");

            b.ToTable("ReportLocalizations", "reporting");

            b.Property<ReportId>("ReportId");
            b.Property<string>("Value")
            .HasColumnName("ReportLocalizationStringId")
            .ValueGeneratedNever();

            b.HasKey("ReportId", "Value");
        });

    }

    private DateTimeOffset GetDateTimeOffset(byte[] reportBytes)
    {
        // The bytes are read as UTF-16 little-endian text. Trim in ReadIniFile removes the
        // carriage return left by CR LF line endings.
        string text = Encoding.Unicode.GetString(reportBytes);
        var iniData = ReadIniFile(text.Split('\n'));

        // LastModified wins over Created. A missing section, missing keys or unparseable values
        // fall through to the fixed fallback timestamp below.
        if (iniData.TryGetValue("Description", out var descriptionSection))
        {
            if (descriptionSection.TryGetValue("LastModified", out var modifiedValue) &&
                ParseDateTime(modifiedValue, out var modifiedDate))
            {
                return modifiedDate;
            }

            if (descriptionSection.TryGetValue("Created", out var createdValue) &&
                ParseDateTime(createdValue, out var createdDate))
            {
                return createdDate;
            }
        }

        return new DateTimeOffset(2005, 1, 1, 0, 0, 0, TimeSpan.Zero);
    }

    private bool ParseDateTime(string value, out DateTime dateTime)
    {
        dateTime = DateTime.MinValue;

        // TryParse with the current culture runs first, then the exact invariant formats in order.
        // The first that succeeds decides, so the culture setting can change how a day-first
        // string is read.
        if (DateTime.TryParse(value, out dateTime))
            return true;

        if (DateTime.TryParseExact(value, "MM/dd/yyyy, h:mm:ss tt", CultureInfo.InvariantCulture,
                                  DateTimeStyles.None, out dateTime))
            return true;

        if (DateTime.TryParseExact(value, "M/dd/yyyy, h:mm:ss tt", CultureInfo.InvariantCulture,
                                  DateTimeStyles.None, out dateTime))
            return true;

        if (DateTime.TryParseExact(value, "dd/MM/yyyy, hh:mm:ss", CultureInfo.InvariantCulture,
                                  DateTimeStyles.None, out dateTime))
            return true;

        if (DateTime.TryParseExact(value, "dd.MM.yyyy, hh:mm:ss", CultureInfo.InvariantCulture,
                                  DateTimeStyles.None, out dateTime))
            return true;

        return false;
    }

    /// <summary>
    /// Sections become outer keys and key=value lines become inner entries. For example,
    /// [Description] followed by Created = x gives result["Description"]["Created"] == "x".
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> ReadIniFile(string[] lines)
    {
        var result = new Dictionary<string, Dictionary<string, string>>();
        string currentSection = string.Empty;

        foreach (string line in lines)
        {
            var trimmedLine = line.Trim();
            if (string.IsNullOrEmpty(trimmedLine) || trimmedLine.StartsWith(";"))
                continue;

            if (trimmedLine.StartsWith("[") && trimmedLine.EndsWith("]"))
            {
                currentSection = trimmedLine.Trim('[', ']');
                // A repeated section header replaces the earlier dictionary, dropping the keys
                // read under it.
                result[currentSection] = new Dictionary<string, string>();
            }
            else
            {
                // Splitting at the first '=' keeps any later '=' in the value. Lines without '=',
                // or lines before any section, are skipped, and a repeated key keeps its last
                // value.
                var parts = trimmedLine.Split('=', 2);
                if (parts.Length == 2 && !string.IsNullOrEmpty(currentSection))
                {
                    var key = parts[0].Trim();
                    var value = parts[1].Trim();
                    if (!string.IsNullOrEmpty(key))
                    {
                        result[currentSection][key] = value;
                    }
                }
            }
        }

        return result;
    }
}
