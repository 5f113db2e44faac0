using System;
using System.Linq.Expressions;

namespace TelbeNix
{
    /// <summary>
    /// The part of a list based DMS storage (SharePoint, ELO, DocuWare, Kendox, M-Files, Therefore)
    /// that does not depend on the provider's file settings type: the list (library) documents are
    /// filed in and its sub items. The login control lists a DMS's lists as such settings; they sort
    /// and show by list name.
    /// </summary>
    public abstract class BaseListDMSFileSettingsBase : DMSFileSettings, IComparable<BaseListDMSFileSettingsBase>
    {
        public string ListID { get; set; }
        public string ListName { get; set; }
        public SubListItem[] SubItems { get; set; }

        public int CompareTo(BaseListDMSFileSettingsBase other) => string.Compare(ListName, other?.ListName, StringComparison.CurrentCultureIgnoreCase);

        public override string ToString() => ListName ?? string.Empty;
    }

    /// <summary>
    /// A key a list based storage must file its documents under (the client, the fiscal year, the
    /// document number, ...): the storage property (Property) that holds the name of the list
    /// field it is written to, and, for keys filed with a fixed value (the person role), the
    /// property that holds that value (PropertyValueProperty). The custom settings dialog edits
    /// NewValue and PropertyValueNewValue and writes them back on OK.
    /// </summary>
    public class BaseListMandatoryField
    {
        public BaseListMandatoryField(string caption, Expression<Func<string>> property, string defaultValue,
            Expression<Func<string>> propertyValueProperty = null, string propertyValueDefaultValue = null)
        {
            Caption = caption;
            Property = property;
            DefaultValue = defaultValue;
            PropertyValueProperty = propertyValueProperty;
            PropertyValueDefaultValue = propertyValueDefaultValue;
        }

        /// <summary>What the key is, as the dialog labels it.</summary>
        public string Caption { get; }

        /// <summary>The storage property naming the list field (e.g. () => settings.ClientFieldName).</summary>
        public Expression<Func<string>> Property { get; }

        /// <summary>The list field (its ID) a new storage uses for the key.</summary>
        public string DefaultValue { get; }

        public string NewValue { get; set; }

        /// <summary>The storage property holding the key's fixed value; null for keys filed with data.</summary>
        public Expression<Func<string>> PropertyValueProperty { get; }

        public string PropertyValueDefaultValue { get; }

        public string PropertyValueNewValue { get; set; }
    }
}
