using System;
using System.Reflection;
using IxtaVik;
using IxtaVik.Shared;

namespace TelbeNix
{
    /// <summary>
    /// How a client's data is read in (a backup restore, a client import, a template, system data):
    /// an import template. The [TzConfigItem] members are what a stored template keeps; the table
    /// filter is chosen per import.
    /// </summary>
    public class TzImportSettings : TzTemplateSettings
    {
        [TzConfigItem] public TzImportKind ImportKind { get; set; }
        /// <summary>The client (its short name or VAT number) that the template belongs to; empty for all.</summary>
        [TzConfigItem] public string ImportClient { get; set; } = string.Empty;
        /// <summary>The database that a client import goes to; empty for the current one.</summary>
        [TzConfigItem] public string DBStorage { get; set; } = string.Empty;
        [TzConfigItem] public bool withConfirmation { get; set; }
        [TzConfigItem] public bool ignoreErrors { get; set; }
        [TzConfigItem] public bool isMigration { get; set; }
        [TzConfigItem] public bool isRestore { get; set; }
        [TzConfigItem] public Guid TemplateClientGuid { get; set; } = Guid.Empty;
        [TzConfigItem] public bool IsGLImport { get; set; }
        [TzConfigItem] public CheckState SystemDataState { get; set; } = CheckState.Included;
        [TzConfigItem] public bool WithUserData { get; set; }
        [TzConfigItem] public TzDocHandlingKind DocHandlingKind { get; set; } = TzDocHandlingKind.None;
        [TzConfigItem] public int UpdateNumRangeFID { get; set; } = -1;
        [TzConfigItem] public bool ReplaceBookingText { get; set; }
        [TzConfigItem] public bool VATSimplified { get; set; }
        [TzConfigItem] public bool UseCustomStartNumbers { get; set; }
        [TzConfigItem] public int AddressNum { get; set; }
        [TzConfigItem] public int ReceivablesNum { get; set; }
        [TzConfigItem] public int PayablesNum { get; set; }
        [TzConfigItem] public bool IsAutoSetContraAccount { get; set; }
        /// <summary>Whether an imported file is renamed to .BAK once read.</summary>
        [TzConfigItem] public bool IsRenameFileToBAK { get; set; }

        /// <summary>The tables to import.</summary>
        public TzFilter TableFilter { get; set; }
    }

    /// <summary>
    /// An import template as a client sends it (the JSON object of an import request): its stored
    /// choices ([TzConfigItem] members) take the place of the import's defaults; the table filter
    /// stays the import's.
    /// </summary>
    public class TzCustomImportSettings : TzImportSettings
    {
        public void ToSettings(TzImportSettings settings)
        {
            foreach (PropertyInfo property in typeof(TzImportSettings).GetProperties())
                if (property.CanWrite && property.IsDefined(typeof(TzConfigItemAttribute), true))
                    property.SetValue(settings, property.GetValue(this));
        }
    }

    /// <summary>
    /// How a client's data is written out (a backup, an archive, a client or template export): an
    /// export template. The [TzConfigItem] members are what a stored template keeps.
    /// </summary>
    public class TzExportSettings : TzTemplateSettings
    {
        [TzConfigItem] public TzExportKind ExportKind { get; set; }
        [TzConfigItem] public CheckState SystemDataState { get; set; } = CheckState.Included;
        [TzConfigItem] public bool WithUserData { get; set; }
        [TzConfigItem] public bool isMigration { get; set; }
        [TzConfigItem] public bool isRestore { get; set; }
        /// <summary>Documents up to this date go with the export; MinValue for none.</summary>
        [TzConfigItem] public DateTime MandalinkDocDate { get; set; } = DateTime.MinValue;
        [TzConfigItem] public DateTime MandalinkModifyDate { get; set; } = DateTime.MinValue;
        [TzConfigItem] public bool IsAnonymized { get; set; }
        [TzConfigItem] public bool isNewClientTemplate { get; set; }

        /// <summary>The tables to export.</summary>
        public TzFilter TableFilter { get; set; }
    }
}
