/*
 * Error reporting that carries one main error code and a list of error items, and can flatten both
 * into a four-column DataTable and rebuild them from it. Each item is an attribute holding an
 * error code; subclasses add named values, whose getter lists name–value pairs and whose setter
 * restores fields from them. GetDataTable writes a header row with item index 0 for the main code,
 * then one row per value of each item, numbering items from 1. SetDataTable reverses this,
 * recreating each item from its code through TzAttributProvider and feeding its rows back through
 * ErrorValues.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data;

namespace IxtaVik
{
    /// <summary>
    /// One named value of an error item; in the table form, Value becomes the object-typed value
    /// cell of one row.
    /// </summary>
    public class TzErrorValue
    {
        public string ValueName;
        public object Value;
        public TzErrorValue(string valueName, object value)
        {
            ValueName = valueName;
            Value = value;
        }
    }

    /// <summary>
    /// Base item: its message comes from TzErrorProvider for its code, and it has no group text and
    /// no values. Its ErrorValues setter ignores input, so a base item rebuilt from a table keeps
    /// only its code.
    /// </summary>
    public class TzErrorItemAttribute : Attribute
    {
        private TzCommandError m_error;
        public TzErrorItemAttribute(TzCommandError error)
        {
            m_error = error;
        }

        public TzCommandError Error
        {
            get { return m_error; }
        }

        public virtual string ErrorString
        {
            get
            {
                return TzErrorProvider.ErrorMessage(m_error);
            }
        }

        public virtual string GroupErrorString
        {
            get
            {
                return string.Empty;
            }
        }

        public virtual List<TzErrorValue> ErrorValues
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
    }

    /// <summary>
    /// Item for a license count check on one table, carrying the table, the count allowed by the
    /// license and the actual count.
    /// </summary>
    public class TzLicenseRestrictionError : TzErrorItemAttribute
    {
        private TzTable m_table;
        private int m_licenseCount;
        private int m_realCount;

        public TzLicenseRestrictionError()
            : base(TzCommandError.LICENSE_GLOBAL_RESTRICTION_COUNT_CHECK)
        { }

        public TzTable Table
        {
            get { return m_table; }
            set { m_table = value; }
        }

        public int LicenseCount
        {
            get { return m_licenseCount; }
            set { m_licenseCount = value; }
        }

        public int RealCount
        {
            get { return m_realCount; }
            set { m_realCount = value; }
        }

        public override string ErrorString
        {
            get
            {
                // Joins the generic message for the code and the localized detail with ": ", as in
                // "<message>: Instance: X Count in license 5 Count in system 7".
                return base.ErrorString + ": " + GroupErrorString;
            }
        }

        public override string GroupErrorString
        {
            get
            {
                // ToString on the TzTable enum gives the member name, or the number when the value
                // has no named member.
                return TzLocalization.CreateText(510013, "Instance: {0} Count in license {1} Count in system {2}", new object[] { m_table.ToString(), m_licenseCount, m_realCount });
            }
        }

        public override List<TzErrorValue> ErrorValues
        {
            get
            {
                // The table is stored as its int value, so the cell holds a plain number that the
                // setter casts back to TzTable.
                return new List<TzErrorValue> {
                    new TzErrorValue("table", (int)m_table),
                    new TzErrorValue("licenseCount", m_licenseCount),
                    new TzErrorValue("realCount", m_realCount)
                };
            }
            set
            {
                // Unknown names are ignored, and fields whose names are absent keep their values.
                // The unboxing casts need exactly an int; the object-typed value column keeps the
                // boxed int that the getter wrote.
                foreach (TzErrorValue errorValue in value)
                {
                    switch (errorValue.ValueName)
                    {
                        case "table":
                            m_table = (TzTable)((int)errorValue.Value);
                            break;
                        case "licenseCount":
                            m_licenseCount = (int)errorValue.Value;
                            break;
                        case "realCount":
                            m_realCount = (int)errorValue.Value;
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Like the table restriction item, but it names a license item and lists the affected clients
    /// as free text.
    /// </summary>
    public class TzLicenseClientRestrictionError : TzErrorItemAttribute
    {
        private string m_licenseName = string.Empty;
        private int m_licenseCount;
        private int m_realCount;

        public TzLicenseClientRestrictionError()
            : base(TzCommandError.LICENSE_GLOBAL_CLIENT_RESTRICTION_COUNT_CHECK)
        { }

        public string LicenseName
        {
            get { return m_licenseName; }
            set { m_licenseName = value; }
        }

        public int LicenseCount
        {
            get { return m_licenseCount; }
            set { m_licenseCount = value; }
        }

        public int RealCount
        {
            get { return m_realCount; }
            set { m_realCount = value; }
        }

        public override string ErrorString
        {
            get
            {
                return base.ErrorString + ": " + GroupErrorString;
            }
        }
        /// <summary>
        /// Appended in parentheses after the localized text; a null Clients gives "()" because
        /// string concatenation treats null as empty.
        /// </summary>
        public string Clients { get; set; }
        public override string GroupErrorString
        {
            get
            {
                return TzLocalization.CreateText(510153, "License Item: {0}. Count in license {1} Count in system {2}", 
                    new object[] { LicenseName, m_licenseCount, m_realCount })+"("+Clients+")";
            }
        }

        public override List<TzErrorValue> ErrorValues
        {
            get
            {
                return new List<TzErrorValue> {
                    new TzErrorValue("licenseName", LicenseName),
                    new TzErrorValue("licenseCount", m_licenseCount),
                    new TzErrorValue("realCount", m_realCount),
                    new TzErrorValue("clients", Clients),
                };
            }
            set
            {
                foreach (TzErrorValue errorValue in value)
                {
                    switch (errorValue.ValueName)
                    {
                        case "licenseName":
                            m_licenseName = (string)errorValue.Value;
                            break;
                        case "licenseCount":
                            m_licenseCount = (int)errorValue.Value;
                            break;
                        case "realCount":
                            m_realCount = (int)errorValue.Value;
                            break;
                        case "clients":
                            Clients = (string)errorValue.Value;
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds the main code and the item list. The list is created in both constructors and never
    /// replaced, only cleared, so ErrorItems hands out the live list that callers can modify.
    /// </summary>
    public class TzErrorManager
    {
        private List<TzErrorItemAttribute> m_errors;
        private TzCommandError m_err;

        public TzErrorManager(TzCommandError error)
        {
            m_err = error;
            m_errors = new List<TzErrorItemAttribute>();
        }
        /// <summary>
        /// Without an argument the main code stays at the enum's zero value until it is set.
        /// </summary>
        public TzErrorManager()
        {
            m_errors = new List<TzErrorItemAttribute>();
        }

        public TzCommandError Error
        {
            get { return m_err; }
            set { m_err = value; }
        }

        /// <summary>
        /// Sets the code to OK and empties the existing list in place.
        /// </summary>
        public void Clear()
        {
            m_err = TzCommandError.OK;
            m_errors.Clear();
        }

        public void AddError(TzErrorItemAttribute error)
        {
            m_errors.Add(error);
        }

        public List<TzErrorItemAttribute> ErrorItems
        {
            get { return m_errors; }
        }

        public DataTable GetDataTable()
        {
            return GetDataTable("ErrorManager");
        }

        public DataTable GetDataTable(string tableName)
        {
            DataTable table = new DataTable(tableName);

            table.Columns.Add("itemIndex", typeof(int));
            table.Columns.Add("errorEnum", typeof(int));
            table.Columns.Add("valueName", typeof(string));
            table.Columns.Add("value", typeof(object));

            DataRow headerRow = table.NewRow();
            headerRow["itemIndex"] = 0;
            // (int)(ushort) keeps the low 16 bits as a non-negative int; SetDataTable reverses
            // this with a (ushort) cast before converting back to the enum.
            headerRow["errorEnum"] = (int)(ushort)m_err;
            headerRow["valueName"] = string.Empty;
            headerRow["value"] = string.Empty;
            table.Rows.Add(headerRow);

            // Items are numbered from 1 so that index 0 is left for the header row.
            int itemIndex = 1;
            foreach (TzErrorItemAttribute item in m_errors)
            {
                AddItem(itemIndex, item, table);
                itemIndex++;
            }

            return table;
        }

        public void SetDataTable(DataTable dtErrorTable)
        {
            m_errors.Clear();
            int itemIndex = 1;
            List<int> list = new List<int>();
            foreach (DataRow row in dtErrorTable.Rows)
            {
                // Any row with an index below 1, which is the header, sets the main code; if there
                // are several such rows, the last one wins.
                if ((int)row["itemIndex"] < itemIndex)
                    m_err = (TzCommandError)(ushort)((int)row["errorEnum"]);
                else
                {
                    // Indexes are collected once each in first-seen order, so items come back in
                    // table order even when one item spans several rows.
                    if (!list.Contains((int)row["itemIndex"]))
                        list.Add((int)row["itemIndex"]);
                }
            }

            foreach (int index in list)
            {
                m_errors.Add(GetItem(index, dtErrorTable));
            }
        }

        private TzErrorItemAttribute GetItem(int itemIndex, DataTable dtErrorTable)
        {
            TzErrorItemAttribute item = null;

            DataRow[] rowList = dtErrorTable.Select(" itemIndex = " + itemIndex.ToString());
            List<TzErrorValue> list = new List<TzErrorValue>();
            
            foreach(DataRow row in rowList)
            {
                if (item == null)
                {
                    // The first row's code chooses the item type: the TzErrorItemAttribute that
                    // TzAttributProvider returns for that code, or a plain base item if it returns
                    // none.
                    TzCommandError error = (TzCommandError)(ushort)(int)row["errorEnum"];
                    item = TzAttributProvider.GetAttribute(error, typeof(TzErrorItemAttribute)) as TzErrorItemAttribute;
                    if(item == null)
                        item = new TzErrorItemAttribute(error);
                }

                // The empty name/value row written for an item without values is passed on as
                // well; subclass setters ignore its empty name because no case matches it.
                list.Add(new TzErrorValue((string)row["valueName"], row["value"]));
            }

            // rowList is never empty for an index collected in SetDataTable, so item is set by
            // this point on that path.
            item.ErrorValues = list;

            return item;
        }

        /// <summary>
        /// Writes one row per value, each repeating the item index and code so that GetItem can
        /// regroup them. An item with a null value list still gets one row, so it is not lost on
        /// the round trip.
        /// </summary>
        private void AddItem(int itemIndex, TzErrorItemAttribute item, DataTable dtErrorTable)
		{
            List<TzErrorValue> values = item.ErrorValues;
            if (values != null)
            {
                foreach (TzErrorValue value in values)
                {
                    DataRow dr = dtErrorTable.NewRow();
                    dr["itemIndex"] = itemIndex;
                    dr["errorEnum"] = (int)(ushort)item.Error;
                    dr["valueName"] = value.ValueName;
                    dr["value"] = value.Value;
                    dtErrorTable.Rows.Add(dr);
                }
            }
            else
            {
                DataRow dr = dtErrorTable.NewRow();
                dr["itemIndex"] = itemIndex;
                dr["errorEnum"] = (int)(ushort)item.Error;
                dr["valueName"] = string.Empty;
                dr["value"] = string.Empty;
                dtErrorTable.Rows.Add(dr);
            }
		}
    }
}
