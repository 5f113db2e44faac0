/*
 * Edits a file-settings object in place. A search-pattern text box and a drop-down of ID fields
 * write straight into the shared settings on every change. After each change the control reports
 * whether both values are non-blank.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxtaVik;

namespace TelbeNix
{
    public partial class AgorumDMSSettingsControl : DMSCustomSettingsControl
    {
        /// <summary>
        /// Drop-down entry: ToString gives the localized label, and TableFieldName holds the column
        /// name that is saved to IdFieldName and matched against it.
        /// </summary>
        public class Field
        {
            public string Name { get; }
            public string TableFieldName { get; }

            public Field(Enum tableField, string name)
            {
                TableFieldName = TzTableProvider.Instance.FindTableInfoByFilter(tableField).AllEnumString[tableField];
                Name = name;
            }

            public override string ToString() { return Name; }
        }

        private readonly AgorumDMSFileSettings _settings;

        public AgorumDMSSettingsControl(AgorumDMSFileSettings settings, IEnumerable<Field> availableFields)
        {
            InitializeComponent();
            TzWindowsLocalizationHelper.Localize(lbl_SearchPattern, "ID_SEARCH_PATTERN", null, false);
            TzWindowsLocalizationHelper.Localize(lbl_IdField, "ID_ID_FIELD", null, false);
            // Assigned before the text box and combo get their values, because both change
            // handlers write to _settings and fire during this constructor.
            _settings = settings;

            tb_SearchPattern.Text = _settings.SearchPattern;
            foreach (Field field in availableFields)
            {
                cmb_Fields.Items.Add(field);
                if (field.TableFieldName == settings.IdFieldName)
                {
                    cmb_Fields.SelectedItem = field;
                }
            }

            // Falls back to the first field when no saved IdFieldName matched. This needs at least
            // one field, and the selection change writes that field into the settings.
            if (cmb_Fields.SelectedIndex == -1)
            {
                cmb_Fields.SelectedIndex = 0;
            }

            CheckEnabled();
        }

        private void tb_SearchPattern_TextChanged(object sender, EventArgs e)
        {
            _settings.SearchPattern = tb_SearchPattern.Text;
            CheckEnabled();
        }

        private void cmb_Fields_SelectedIndexChanged(object sender, EventArgs e)
        {
            _settings.IdFieldName = (cmb_Fields.SelectedItem as Field).TableFieldName;
            CheckEnabled();
        }

        private void CheckEnabled()
        {
            // Reports configured only when both values are non-blank; for example, a pattern of
            // only spaces gives false.
            FireEventConfigured(!String.IsNullOrWhiteSpace(_settings.SearchPattern) && !String.IsNullOrWhiteSpace(_settings.IdFieldName) );
        }
    }
}
