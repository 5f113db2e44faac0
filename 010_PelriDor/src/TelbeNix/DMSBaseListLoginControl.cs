using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using IxtaVik;

namespace TelbeNix
{
    /// <summary>
    /// Class to validate login process by a base list manager capable DMS.
    /// </summary>
    public class DMSBaseListLoginControl : DMSLoginControl
    {
        private IContainer components;

        /// <summary>
        /// Constructor to be used when inheriting this class.
        /// </summary>
        protected DMSBaseListLoginControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor to be used when not inheriting this class. 
        /// </summary>
        public DMSBaseListLoginControl(IQueryManager queryManager, DMSProfileSettings settings = null)
            : base(queryManager, settings)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Method to get all document lists/libraries from base list manager capable DMS.
        /// </summary>
        /// <returns>List of BaseListDMSFileSettingsBase.</returns>
        public List<BaseListDMSFileSettingsBase> GetLists()
        {
            // Entries that are not BaseListDMSFileSettingsBase become null in the result rather
            // than being removed.
            return _fileSettings.Select(fs => fs as BaseListDMSFileSettingsBase).ToList();
        }

        public List<FieldValue> GetFields(BaseListDMSFileSettingsBase list)
        {
            // A list with no match returns an empty field list. Single throws if two settings
            // share the ID.
            List<IDMSFileSettings> settings = _fileSettings.Where(fs => fs is BaseListDMSFileSettingsBase baseList && baseList.ListID == list.ListID).ToList();
            if (settings.Count == 0) return new List<FieldValue>();

            // The list held by the settings is returned as is, not a copy.
            return (settings.Single() as BaseListDMSFileSettingsBase).FieldValues;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components is not null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
