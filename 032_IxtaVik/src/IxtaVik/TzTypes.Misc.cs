using System;
using System.IO;

namespace IxtaVik
{
    /// <summary>
    /// A version number of a database, a report set or a client ("12.0.3"); MinVersion (0.0) is
    /// the version of what has none. Versions compare by value.
    /// </summary>
    public class TzVersion : IComparable<TzVersion>
    {
        public TzVersion() : this(new Version(0, 0)) { }

        public TzVersion(Version version)
        {
            Value = version ?? new Version(0, 0);
        }

        /// <summary>A version from its text; text that is no version gives MinVersion.</summary>
        public TzVersion(string version)
        {
            Value = Version.TryParse((version ?? string.Empty).Trim(), out var v) ? v : new Version(0, 0);
        }

        public static TzVersion MinVersion => new TzVersion();

        /// <summary>The version as text, for the XML settings.</summary>
        public string Text
        {
            get => ToString();
            set => Value = new TzVersion(value).Value;
        }

        [System.Xml.Serialization.XmlIgnore]
        public Version Value { get; set; }

        public int CompareTo(TzVersion other) => other is null ? 1 : Value.CompareTo(other.Value);

        public override bool Equals(object obj) => obj is TzVersion other && Value.Equals(other.Value);

        public override int GetHashCode() => Value.GetHashCode();

        public override string ToString() => Value.ToString();

        public static bool operator ==(TzVersion a, TzVersion b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(TzVersion a, TzVersion b) => !(a == b);
        public static bool operator <(TzVersion a, TzVersion b) => a.CompareTo(b) < 0;
        public static bool operator >(TzVersion a, TzVersion b) => a.CompareTo(b) > 0;
        public static bool operator <=(TzVersion a, TzVersion b) => a.CompareTo(b) <= 0;
        public static bool operator >=(TzVersion a, TzVersion b) => a.CompareTo(b) >= 0;
        public static explicit operator Version(TzVersion version) => version?.Value;
    }

    /// <summary>What a restore does with the database it restores into.</summary>
    public enum TzRestoreDBAction
    {
        None,
        Overwrite,
        CreateNew,
    }

    /// <summary>The outcome of a database command: its error code and the message that goes with it.</summary>
    public class CommandErrorMessage
    {
        public TzCommandError Error { get; set; } = TzCommandError.NONE;
        public string Message { get; set; } = string.Empty;

        public override string ToString() => string.IsNullOrEmpty(Message) ? Error.ToString() : $"{Error}: {Message}";
    }

    /// <summary>The folder that database backups are written to, kept as its own settings file.</summary>
    public class TzBackupDestination : TzSettings
    {
        public string Path = string.Empty;

        protected override string SettingsPath => System.IO.Path.Combine(TzTypesSettings.DataDirectory, "BackupDestination.xml");
    }

    /// <summary>The folder that archived documents are written to, kept as its own settings file.</summary>
    public class TzArchiveDestination : TzSettings
    {
        public string Path = string.Empty;

        protected override string SettingsPath => System.IO.Path.Combine(TzTypesSettings.DataDirectory, "ArchiveDestination.xml");
    }

    // The join fields with validation info of their own (TzValidationInfoAttribute: TzValidationJOIN.cs).
    public class TzPostingInvoiceValidationInfoAttribute : TzValidationInfoAttribute { }
    public class TzPostingCostCenterValidationInfoAttribute : TzValidationInfoAttribute { }
    public class TzPostingVATValidationInfoAttribute : TzValidationInfoAttribute { }
    public class TzTransactionUserValidationInfoAttribute : TzValidationInfoAttribute { }
}

namespace IxtaVik
{
    /// <summary>An operand of an expression: what the expression operators take and give.</summary>
    public interface IOperand { }

    /// <summary>
    /// The string aliases of invoice texts. The code names none of them yet; LOC_STRING.Localize
    /// registers whatever members the enum holds.
    /// </summary>
    public enum TzInvoiceStringAliases { }

    /// <summary>A data set whose tables are kept by TzDataTableCollection.</summary>
    public class TzDataSet : System.Data.DataSet { }
}
