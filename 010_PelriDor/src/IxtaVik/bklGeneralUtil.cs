/*
 * Helpers for a Windows Forms client: a check for a local instance name, license retrieval and
 * emergency activation, Excel sheet import into DataTables, control and scrollbar inspection, an
 * XML-serializable dictionary, row de-duplication while parsing tables, refresh-notifying and
 * insertion-ordered collections, log writing and a shared wait window. The license methods keep a
 * fixed order: ask the query manager for the current license info, pass it to a LicenseService
 * dialog or web call, and only when that call returns 0 send the result back through a second
 * query. A result of 1 or 2 ends quietly, and any other value shows the service's last error.
 * TzLogManager builds TzLogItem entries, TzHashTable enumerates through TzEnumerator, and
 * TzWaitMessageUtils keeps one wait form in a static field that all callers share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using OBBENIX.CLib;
using Obbenix.Core.Common;
using Obbenix.Fa.Legacy.Types.Shared;
using Obbenix.Fa.Legacy.Types.Windows;
using Obbenix.License;
using Obbenix.SAPI;
using Obbenix.Shell;

namespace IxtaVik
{
    /// <summary>
    /// Wraps an instance name of the form "server" or "server\instance" and tells whether its
    /// server part names this machine.
    /// </summary>
    public struct InstanceInfo
    {
        public string Name;

        public bool IsLocal
        {
            get
            {
                // Uppercasing makes the check case-insensitive, so "(local)" matches "(LOCAL)". A
                // null Name throws a NullReferenceException here.
                string text = this.Name.ToUpper();
                if (text.Contains("\\"))
                {
                    // Keeps only the server part before the first backslash. For example
                    // "(local)\SQLEXPRESS" becomes "(LOCAL)", while "SRV01\INST" becomes "SRV01"
                    // and is local only when the machine name is SRV01.
                    text = text.Substring(0, text.IndexOf('\\'));
                }
                // The server part counts as local only when it is ".", "(LOCAL)" or exactly
                // Environment.MachineName; any other value returns false.
                if (!(text == ".") && !(text == "(LOCAL)") && !(text == Environment.MachineName))
                {
                    return false;
                }
                return true;
            }
        }

        public InstanceInfo(string name)
        {
            this.Name = name;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }

    public static class LicenseUtils
    {
        /// <summary>
        /// GetLicenseGUILastException fills msg and errorCode by reference. errorCode is read but
        /// never shown.
        /// </summary>
        public static void ShowLicenseErrorMessage(LicenseService licenseService, Form owner)
        {
            string msg = string.Empty;
            int errorCode = 0;
            // A nonzero return means the service could not supply its last message, so localized
            // fallback text replaces whatever msg holds.
            if (licenseService.GetLicenseGUILastException(ref msg, ref errorCode) != 0)
            {
                msg = TzLocalization.CreateText(61, "Unknown error", new object[0]);
            }
            MessageBox.Show((IWin32Window)owner, msg, "Error getting license", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Runs the emergency-license flow. It reads the current installation code from the server,
        /// shows the service's emergency dialog, and on success sends the entered emergency code
        /// back in a SetLicenseEmergency query.
        /// </summary>
        public static void LicenseEmergency(Form owner, IQueryManager manager)
        {
            // The owner's window handle is passed to the license service as a plain int, with 0
            // when there is no owner form.
            int num = ((owner == null) ? 0 : owner.Handle.ToInt32());
            DataRow dataRow;
            using (TzQuery tzQuery = new TzQuery(owner, owner, TzCommand.GetLicenseInfo))
            {
                using (TzQuery tzQuery2 = manager.ProcessQuery(tzQuery, true, null))
                {
                    // Any nonzero result from the info query ends the flow silently, and no dialog
                    // is shown.
                    if (tzQuery2.Result != 0)
                    {
                        return;
                    }
                    // Assumes the reply holds a "LicenseInfo" table with at least one row. Without
                    // it the indexer throws.
                    dataRow = tzQuery2.DS.Tables["LicenseInfo"].Rows[0];
                    string text = Convert.ToString(dataRow["currentinstallationcode"]);
                    string emergencyCode = string.Empty;
                    // Starts at 1 so that if the dialog call throws, the switch below treats the
                    // outcome as a quiet cancel and does not send a code or show a second message.
                    int num2 = 1;
                    using (LicenseService licenseService = new LicenseService())
                    {
                        try
                        {
                            // The installation code and the emergency code go by reference; on
                            // return emergencyCode holds what the user entered.
                            num2 = licenseService.ShowLocEmergencyDialog(num, TzLocalization.GetLicenseLocalizationXML(), ref text, ref emergencyCode);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error while set emergency", ex.Message);
                            num2 = 1;
                        }
                        switch (num2)
                        {
                            // Result 0: the request is built as a one-row "LicenseInfo" table with
                            // a single string column holding the emergency code.
                            case 0:
                                {
                                    using TzQuery tzQuery3 = new TzQuery(owner, owner, TzCommand.SetLicenseEmergency);
                                    DataTable dataTable = tzQuery3.DS.Tables.Add("LicenseInfo");
                                    dataTable.Columns.Add("emergencyCode", typeof(string));
                                    dataRow = dataTable.NewRow();
                                    dataRow["emergencyCode"] = emergencyCode;
                                    dataTable.Rows.Add(dataRow);
                                    using TzQuery tzQuery4 = manager.ProcessQuery(tzQuery3, true, null);
                                    _ = tzQuery4.Result;
                                    break;
                                }
                            // Any result other than 0, 1 or 2 reports the service's last error
                            // through ShowLicenseErrorMessage.
                            default:
                                ShowLicenseErrorMessage(licenseService, owner);
                                break;
                            // Results 1 and 2 end the flow without any message.
                            case 1:
                            case 2:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches license data for companyName, either from the web or through a dialog according
        /// to licenseType, then stores the returned license XML on the server with a SetLicenseData
        /// query and reports any error from that step.
        /// </summary>
        public static void LicenseUpdate(Form owner, IQueryManager manager, TzGetLicenseType licenseType, string companyName)
        {
            int num = ((owner == null) ? 0 : owner.Handle.ToInt32());
            using TzQuery tzQuery = new TzQuery(owner, owner, TzCommand.GetLicenseInfo);
            // The request carries the company name in a one-row "LicenseInfo" table, so the server
            // can return data for that company.
            DataTable dataTable = tzQuery.DS.Tables.Add("LicenseInfo");
            dataTable.Columns.Add("companyName", typeof(string));
            DataRow dataRow = dataTable.NewRow();
            dataRow["companyName"] = companyName;
            dataTable.Rows.Add(dataRow);
            using TzQuery tzQuery2 = manager.ProcessQuery(tzQuery, true, null);
            if (tzQuery2.Result != 0)
            {
                return;
            }
            using LicenseService licenseService = new LicenseService();
            // The reply row must supply "connectionString" and "licenseXML". Both go to the
            // service by reference and may be changed by it.
            dataRow = tzQuery2.DS.Tables["LicenseInfo"].Rows[0];
            string text = Convert.ToString(dataRow["connectionString"]);
            string text2 = Convert.ToString(dataRow["licenseXML"]);
            string licenseData = string.Empty;
            // Stays 0 when licenseType is neither Web nor Dialog, so the switch below still sends
            // SetLicenseData, with licenseData left as an empty string.
            int num2 = 0;
            switch (licenseType)
            {
                case TzGetLicenseType.Web:
                    num2 = licenseService.GetLicenseDataFromWeb(num, ref text, ref text2, ref licenseData);
                    break;
                case TzGetLicenseType.Dialog:
                    num2 = licenseService.GetLocLicenseDataByDialog(num, TzLocalization.GetLicenseLocalizationXML(), ref text, ref text2, ref licenseData);
                    break;
            }
            switch (num2)
            {
                case 0:
                    {
                        using TzQuery tzQuery3 = new TzQuery(owner, owner, TzCommand.SetLicenseData);
                        DataTable dataTable2 = tzQuery3.DS.Tables.Add("LicenseInfo");
                        dataTable2.Columns.Add("licenseXML", typeof(string));
                        dataTable2.Columns.Add("companyName", typeof(string));
                        dataRow = dataTable2.NewRow();
                        dataRow["licenseXML"] = licenseData;
                        dataRow["companyName"] = companyName;
                        dataTable2.Rows.Add(dataRow);
                        using TzQuery tzQuery4 = manager.ProcessQuery(tzQuery3, false, null);
                        if (tzQuery4.Result != 0)
                        {
                            // Only ServiceIsNotLicensed gets the detailed license-error handling;
                            // every other failure is shown by TzQueryWindowsHelper.ShowMessage.
                            if (tzQuery4.Result == TzCommandError.ServiceIsNotLicensed)
                            {
                                if (tzQuery4.DS.Tables.Contains("LicenseError"))
                                {
                                    string msg = string.Empty;
                                    // The stored code is cut to its last four decimal digits
                                    // before the lookup. For example 1234567 % 10000 gives 4567. A
                                    // negative code stays negative, since % keeps the sign.
                                    int num3 = (int)tzQuery4.DS.Tables["LicenseError"].Rows[0]["errorCode"];
                                    num3 %= 10000;
                                    // A nonzero return means no localized text was found, so the
                                    // server's own "errorMessage" from the same row is shown
                                    // instead.
                                    if (licenseService.GetLozalizedError(num, TzLocalization.GetLicenseLocalizationXML(), num3, ref msg) != 0)
                                    {
                                        msg = tzQuery4.DS.Tables["LicenseError"].Rows[0]["errorMessage"].ToString();
                                    }
                                    MessageBox.Show(owner, msg, TzLocalization.CreateText(501277, "License Error", new object[0]), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                                else
                                {
                                    TzQueryWindowsHelper.ShowMessage(tzQuery4, owner);
                                }
                            }
                            else
                            {
                                TzQueryWindowsHelper.ShowMessage(tzQuery4, owner);
                            }
                        }
                        break;
                    }
                // As in LicenseEmergency, any result other than 0, 1 or 2 shows the service's last
                // error, and 1 or 2 return without a message.
                default:
                    ShowLicenseErrorMessage(licenseService, owner);
                    break;
                case 1:
                case 2:
                    break;
            }
        }
    }
    /// <summary>
    /// Pairs a message text with an optional action to run and an optional initialization action.
    /// Both actions default to null, so callers must check them before invoking.
    /// </summary>
    public class ActionMessage
    {
        public readonly Action Handler;
        public readonly string Message;
        public readonly Action InitHandler;
        public ActionMessage(string message, Action handler = null, Action initHandler = null)
        {
            this.Handler = handler;
            this.Message = message;
            this.InitHandler = initHandler;
        }
    }

    /// <summary>
    /// Reads every worksheet of an Excel workbook into its own DataTable through Office COM
    /// interop, so Excel must be installed where this runs.
    /// </summary>
    public class TzExcelBudgetTable : ITzBudgetTableReader
    {
        /// <summary>
        /// The cancellation token only stops the task from starting; once LoadTables is running it
        /// is not checked and runs to the end.
        /// </summary>
        public Task<List<DataTable>> LoadTablesAsync(string path, CancellationToken cancellationToken)
        {
            return Task.Factory.StartNew(() => LoadTables(path), cancellationToken);
        }

        public List<DataTable> LoadTables(string path)
        {
            Microsoft.Office.Interop.Excel.Application application = new Microsoft.Office.Interop.Excel.ApplicationClass();
            List<DataTable> list = new List<DataTable>();
            Microsoft.Office.Interop.Excel.Workbook workbook = null;
            try
            {
                // Open throws if the file is missing or cannot be read. The finally block still
                // closes Excel.
                workbook = application.Workbooks.Open(path);
                foreach (Microsoft.Office.Interop.Excel.Worksheet worksheet in workbook.Worksheets)
                {
                    string name = worksheet.Name;
                    // A name wrapped in single quotes loses them. For example "'Budget 2'" becomes
                    // the table name "Budget 2".
                    DataTable dataTable = new DataTable(
                        name.StartsWith("'") && name.EndsWith("'") 
                            ? name.Substring(1, name.Length - 2) 
                            : name);
                    list.Add(dataTable);
                    Microsoft.Office.Interop.Excel.Range usedRange = worksheet.UsedRange;
                    // Excel ranges are 1-based. Row 1 supplies the column names, and each later
                    // row becomes one DataRow.
                    for (int row = 1; row <= usedRange.Rows.Count; row++)
                    {
                        DataRow dataRow = null;
                        if (row > 1)
                        {
                            // The row is added to the table before its cells are filled. Values
                            // written afterwards through the indexer still land in the table.
                            dataRow = dataTable.NewRow();
                            dataTable.Rows.Add(dataRow);
                        }
                        for (int col = 1; col <= usedRange.Columns.Count; col++)
                        {
                            object obj = (worksheet.Cells[row, col] as Microsoft.Office.Interop.Excel.Range).get_Value(Type.Missing);
                            if (row == 1)
                            {
                                // An empty header cell gets its column number as its name. For
                                // example an empty third header becomes "3". Two equal header
                                // texts make Columns.Add throw a DuplicateNameException.
                                dataTable.Columns.Add((obj == null) ? col.ToString() : obj.ToString());
                            }
                            else
                            {
                                // DataRow columns are 0-based, so Excel column col maps to index
                                // col - 1. Columns are created untyped, as string, so each value
                                // is stored as its string form.
                                dataRow[col - 1] = obj;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (workbook != null)
                {
                    // Releases the COM references, then closes all workbooks and quits the Excel
                    // instance started above, so no Excel process is left running after an
                    // exception.
                    Marshal.ReleaseComObject(workbook.Worksheets);
                    Marshal.ReleaseComObject(workbook);
                }
                if (application != null)
                {
                    application.Workbooks.Close();
                    application.Quit();
                    Marshal.ReleaseComObject(application);
                }
            }
            return list;
        }

        /// <summary>
        /// Ignores sourceTable and always returns a single entry mapping
        /// TzBudgetPeriodFrnFilter.End to null.
        /// </summary>
        public Dictionary<Enum, string> GetBudgetTableSchema(DataTable sourceTable)
        {
            return new Dictionary<Enum, string>()
        {
            {
                TzBudgetPeriodFrnFilter.End,
                null
            }
        };
        }
    }

    /// <summary>
    /// Holds a command key together with its display text. Both are fixed once constructed.
    /// </summary>
    public class CommandAction
    {
        public readonly string command;
        public readonly string commandText;
        public CommandAction(string command, string commandText)
        {
            this.command = command;
            this.commandText = commandText;
        }
    }

    /// <summary>
    /// Bundles a request id, its message and the list of possible command actions. command starts
    /// empty and is the only field that can change after construction.
    /// </summary>
    public class CommunicationData
    {
        public string command = string.Empty;
        public readonly Guid cmdGuid;
        public readonly string requestMessage;
        public readonly List<CommandAction> actions;
        public CommunicationData(Guid cmdGuid, string requestMessage,List<CommandAction> actions)
        {
            this.cmdGuid = cmdGuid;
            this.requestMessage = requestMessage;
            this.actions = actions;
        }
    }

    public static class ControlHelper
    {
        /// <summary>
        /// Win32 constants: GWL_STYLE selects the window style for GetWindowLong, and WS_VSCROLL
        /// (0x200000) and WS_HSCROLL (0x100000) are the style bits for the vertical and horizontal
        /// scrollbars.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_VSCROLL = 2097152;
        private const int WS_HSCROLL = 1048576;
        /// <summary>
        /// DesignMode alone is unreliable for nested controls, so three checks are made in order.
        /// The first is LicenseManager's design-time mode. The second walks up the parent chain
        /// looking for any site in design mode. The last checks whether the host process is
        /// "devenv".
        /// </summary>
        public static bool IsRealDesignerMode(this Control c)
        {
            #pragma warning disable CA1416
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return true;
            }
            Control control = c;
            // The walk stops at the top-level control, where Parent is null. So one designer-sited
            // ancestor anywhere in the chain is enough to return true.
            while (control != null)
            {
                if (control.Site != null && control.Site.DesignMode)
                {
                    return true;
                }
                control = control.Parent;
            }
            return Process.GetCurrentProcess().ProcessName == "devenv";
            #pragma warning restore CA1416
        }

        /// <summary>
        /// Reads the scrollbar style bits straight from the native window. Reading ctrl.Handle
        /// creates the handle if it does not exist yet.
        /// </summary>
        public static ScrollBars GetVisibleScrollbars(this Control ctrl)
        {
            int style = NativeWindowMethods.GetWindowLong(ctrl.Handle, GWL_STYLE);
            // The bits reflect the native style at call time. For example a style containing only
            // 0x100000 yields ScrollBars.Horizontal, and both bits yield ScrollBars.Both.
            bool hasHorizontal =(style & WS_HSCROLL) != 0;
            bool hasVertical = (style & WS_VSCROLL) != 0;
            if (hasHorizontal)
            {
                if (!hasVertical)
                {
                    return ScrollBars.Horizontal;
                }
                return ScrollBars.Both;
            }
            if (!hasVertical)
            {
                return ScrollBars.None;
            }
            return ScrollBars.Vertical;
        }

        /// <summary>
        /// Tests the same vertical bit as GetVisibleScrollbars but returns only whether it is set.
        /// </summary>
        public static bool VScrollVisible(this Control ctrl)
        {
            int style = NativeWindowMethods.GetWindowLong(ctrl.Handle, GWL_STYLE);
            return (style & WS_VSCROLL) != 0;
        }
    }

    /// <summary>
    /// Pairs a date with a position. Sorting follows index, not the date, while display shows the
    /// short date.
    /// </summary>
    public class DateBoxValue : IComparable
    {
        public readonly DateTime date;
        public readonly int index;
        public DateBoxValue(DateTime date, int index)
        {
            this.date = date;
            this.index = index;
        }

        public override string ToString()
        {
            return this.date.ToShortDateString();
        }

        /// <summary>
        /// Lets a DateBoxValue be used where a DateTime is expected. A null value throws a
        /// NullReferenceException here.
        /// </summary>
        public static implicit operator DateTime(DateBoxValue dvValue)
        {
            return dvValue.date;
        }
        /// <summary>
        /// The cast throws InvalidCastException for any other type, and a null argument throws a
        /// NullReferenceException when its index is read.
        /// </summary>
        public int CompareTo(object obj)
        {
            DateBoxValue dateBoxValue = (DateBoxValue)obj;
            return this.index.CompareTo(dateBoxValue.index);
        }
    }

    /// <summary>
    /// A Dictionary that XmlSerializer can handle. Each entry is written as
    /// &lt;item&gt;&lt;key&gt;…&lt;/key&gt;&lt;value&gt;…&lt;/value&gt;&lt;/item&gt;, with key and
    /// value serialized by their own XmlSerializer, under the "dictionary" root element.
    /// </summary>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue>: Dictionary<TKey, TValue>, IXmlSerializable
    {
        /// <summary>
        /// IXmlSerializable expects null here; the layout is defined by ReadXml and WriteXml alone.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            // The flag must be read before Read() moves past the wrapper element. An empty
            // <dictionary/> then returns at once, leaving the dictionary unchanged.
            bool isEmptyElement = reader.IsEmptyElement;
            reader.Read();
            if (isEmptyElement)
            {
                return;
            }
            // Loops until the wrapper's end tag. Entries are added to whatever the dictionary
            // already holds, so a key already present, or repeated in the XML, makes Add throw an
            // ArgumentException.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                this.Add(key, value);
                reader.ReadEndElement();
                // MoveToContent skips whitespace between items, so the loop condition sees the
                // next <item> or the closing tag.
                reader.MoveToContent();
            }
            // Consumes the wrapper's end tag, leaving the reader on the node after the dictionary
            // as XmlSerializer expects.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes only the items; the enclosing element is written by the caller, such as
        /// XmlSerializer with the "dictionary" root.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Collects parse results for one table: row count, errors and warnings. It rejects rows whose
    /// ID or Guid has been seen before and narrows a filter of columns down to those that no
    /// accepted row assigned.
    /// </summary>
    public class TableParseInfo
    {
        public readonly TzTable TableEnum;
        public readonly string TableName;
        public readonly TzFilter Filter;

        private TzFilter    removeColumnFilter;
        private int         countRows;
        private int         countErrors;
        private ArrayList   errors;
        private int         countWarnings;
        private ArrayList   warnings;
        /// <summary>
        /// Seen IDs and Guids stay for the object's lifetime. Neither AddTable nor anything else
        /// clears them, so later rows are checked against all rows added before.
        /// </summary>
        private HashSet<int> dictIDs = new HashSet<int>();
        private HashSet<Guid> dictGuids = new HashSet<Guid>();

        /// <summary>
        /// countRows starts at the value passed in and is overwritten when AddTable is used.
        /// </summary>
        public TableParseInfo(TzTable tableEnum, TzFilter filter, TzFilter validationFilter,string tableName, int countRows)
        {
            this.errors = new ArrayList();
            this.warnings = new ArrayList();
            this.TableEnum = tableEnum;
            this.Filter  = filter;
            this.removeColumnFilter = validationFilter;
            this.TableName = tableName;
            this.countRows = countRows;
            this.countErrors = 0;
            this.countWarnings = 0;
        }

        public TzFilter RemoveColumnFilter
        {
            get { return this.removeColumnFilter;}
        }
        public int      CountRows
        {
            get { return this.countRows; }
        }
        /// <summary>
        /// The sum of both counters. It stays in step with the lists because AddError and
        /// AddWarning update a counter and a list together.
        /// </summary>
        public int      CountErrorsAndWarnings
        {
            get { return this.countWarnings + this.countErrors;}
        }
        
        public int      CountErrors
        {
            get { return this.countErrors;}
        }
        public ArrayList    Errors
        {
            get { return this.errors; }
        }

        public int      CountWarnings
        {
            get { return this.countWarnings; }
        }
        public ArrayList    Warnings
        {
            get { return this.warnings; }
        }

        public void AddError(string msg)
        {
            this.countErrors++;
            this.Errors.Add(msg);
        }

        public void AddWarning(string msg)
        {
            this.countWarnings++;
            this.warnings.Add(msg);
        }

        /// <summary>
        /// Resets the row count, then counts only the rows AddRow accepts. For example a table of 5
        /// rows with one duplicate ID leaves CountRows at 4.
        /// </summary>
        public void AddTable(DataTable dt)
        {
            this.countRows = 0;
            foreach (DataRow dr in dt.Rows)
            {
                TzDataRow row = new TzDataRow(dr);
                AddRow(row);
            }
        }

        /// <summary>
        /// Returns false for a duplicate and leaves the counters and the filter untouched. Integer
        /// rows are checked only when ID &gt; 0, and Guid rows only when the Guid is not empty, so
        /// rows with ID 0 or an empty Guid are never rejected.
        /// </summary>
        public bool AddRow(TzDataRow row)
        {
            if (row.IsInt)
            {
                if (row.ID > 0)
                {
                    if (dictIDs.Contains(row.ID))
                        return false;
                    dictIDs.Add(row.ID);
                }
            }
            else
            {
                if (row.Guid != Guid.Empty)
                {
                    if (dictGuids.Contains(row.Guid))
                    {
                        // A duplicate Guid on a FinancialReportItem row gets a new Guid and is
                        // kept. Duplicates in any other table are rejected.
                        if (row.TableEnum.Equals(TzTable.FinancialReportItem))
                            row.Guid = Guid.NewGuid();
                        else
                            return false;
                    }
                    dictGuids.Add(row.Guid);
                }
            }

            this.countRows++;

            // Every column that this row assigns is dropped from the filter, so after all rows it
            // holds only columns that no accepted row assigned.
            if (this.removeColumnFilter.Count > 0)
            {
                // i advances only when nothing is removed, because removal shifts the next entry
                // into slot i. For example with [A, B, C], if the row assigns B, then B is removed
                // and C is checked at index 1.
                for (int i = 0; i < this.removeColumnFilter.Count;)
                {
                    Enum idx = this.removeColumnFilter[i];
                    if (row[idx].Assigned == true)
                        this.removeColumnFilter.RemoveValueAt(i);
                    else
                        i++;
                }
            }
            
            return true;
        }
    }

    /// <summary>
    /// An ArrayList that raises OnRefresh after each change. Add skips values already present, and
    /// refreshes are suppressed while the locker is locked.
    /// </summary>
    public class TzArrayList : ArrayList
    {
        private TzEventLocker locker = new TzEventLocker(true);
        #region Events
        public event EventHandler OnRefresh;
        #endregion

        public void LockRefresh()
        {
            this.locker.Lock();
        }

        /// <summary>
        /// Unlocks first so that the Refresh requested by isRefresh is not swallowed by the lock.
        /// </summary>
        public void UnlockRefresh(bool isRefresh)
        {
            this.locker.Unlock();
            if (isRefresh)
                this.Refresh();
        }

        public void Refresh()
        {
            // While locked, changes raise no event at all. Callers who need the view updated must
            // pass isRefresh = true when unlocking.
            if (this.locker.Locked)
                return;
            if (this.OnRefresh != null)
                this.OnRefresh(this, EventArgs.Empty);
        }

        /// <summary>
        /// Replaces the target's contents with this list's items and raises a single refresh at the
        /// end instead of one per item. The target's Add still skips duplicates, so repeated items
        /// collapse.
        /// </summary>
        public void Copy(TzArrayList list)
        {
            list.LockRefresh();
            list.Clear();
            foreach (object value in this)
                list.Add(value);
            list.UnlockRefresh(true);
        }

        /// <summary>
        /// Each element is cast to T, so one element of another type throws an
        /// InvalidCastException.
        /// </summary>
        public T[] AsArray<T>()
        {
            List<T> list = new List<T>();
            foreach (object t in this)
            {
                list.Add((T)t);
            }
            return list.ToArray();
        }

        public override void Clear()
        {
            base.Clear();
            this.Refresh();
        }

        /// <summary>
        /// Contains uses Equals, so an equal value is not added again and -1 is returned without a
        /// refresh. AddRange and Insert do not make this check.
        /// </summary>
        public override int Add(object value)
        {
            int res = -1;
            if (!this.Contains(value))
            {
                res = base.Add(value);
                this.Refresh();
            }
            return res;
        }

        public override void AddRange(ICollection c)
        {
            base.AddRange(c);
            this.Refresh();
        }

        public override void Insert(int index, object value)
        {
            base.Insert(index, value);
            this.Refresh();
        }

        public override void InsertRange(int index, ICollection c)
        {
            base.InsertRange(index, c);
            this.Refresh();
        }

        public override void Remove(object obj)
        {
            base.Remove(obj);
            this.Refresh();
        }

        public override void RemoveAt(int index)
        {
            base.RemoveAt(index);
            this.Refresh();
        }

        public override void RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
            this.Refresh();
        }

        public override object this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                // == on object compares references, so only setting the very same instance skips
                // the refresh. Two separately boxed equal numbers still count as a change.
                if (base[index] == value)
                    return;
                base[index] = value;
                this.Refresh();
            }
        }
    }

    /// <summary>
    /// Describes one backup file: its name, creation time, length in bytes and version text.
    /// </summary>
    [TzConfigClass]
    public class TzBackupInfo
    {
        public string FileName;
        public DateTime CreationTime;
        public long FileLength;
        public string Version;
    }

    public static class TzCheckInstance
    {
        // Exported function to SetForegroundWindow
        // ( This function is in User32.dll )
        [DllImport("User32.dll")]
        private static extern int SetForegroundWindow(IntPtr hWnd);
        // Exported function to IsIconic
        // ( This function is in User32.dll )
        [DllImport("User32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);
        // Exported function to ShowWindow
        // ( This function is in User32.dll )
        [DllImport("User32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        // nCmdShow Specifies how the window is to be shown. SW_RESTORE =9
        // Activates and displays the window.
        // If the window is minimized or maximized, the system restores
        // it to its original size and position.
        // An application should specify this flag when restoring a minimized window.
        private const int SW_RESTORE = 0x09;
        // This function returns true if another instance of the same executable is running and activates it.

        public static bool InstanceActivate(string name)
        {
            // Get the current process.
            Process current = Process.GetCurrentProcess();

            // Get all the processes on local machine matching the current process name.
            foreach (Process other in Process.GetProcessesByName(name))
            {
                // Processes with the same name are accepted only if they run the same executable
                // path, and the current process is excluded. The first match is activated and true
                // is returned.
                if (other.Id != current.Id)
                    if (other.MainModule.FileName == current.MainModule.FileName)
                {
                    // If the other instance is minimised, restore it.
                    if (IsIconic(other.MainWindowHandle))
                    {
                        // A minimized window is only restored here and not also brought to the
                        // foreground.
                        ShowWindow(other.MainWindowHandle, SW_RESTORE);
                    }
                    else
                    {
                        // Set this as the active window.
                        SetForegroundWindow(other.MainWindowHandle);
                    }
                    return true;
                }
            }


            return false;
        }
    }

    /// <summary>
    /// Prefixes control names recursively so names stay distinct when the same controls are placed
    /// under different parents.
    /// </summary>
    public class TzControlRenamer
    {
        public TzControlRenamer()
        {
        }

        public static void Rename(Control control, string name)
        {
            // A control with no name uses its full type name. For example Rename(panel "p1",
            // "Main") gives "Main_p1", and its child "btn" gives "Main_p1_btn", because each child
            // gets its parent's new name as prefix.
            string oldName = control.Name == "" ? control.GetType().ToString() : control.Name;
            string newName = name + "_" + oldName;
            control.Name = newName;
            foreach (Control child in control.Controls)
                TzControlRenamer.Rename(child, newName);
        }
    }

    /// <summary>
    /// A minimal enumerator over an IList by index. It takes no snapshot and does not detect
    /// changes, so it reads the list as it is at each step.
    /// </summary>
    public class TzEnumerator : IEnumerator
    {
        private IList list;
        int index = -1;

        public TzEnumerator(IList list)
        {
            this.list = list;
        }

        public void Reset()
        {
            this.index = -1;
        }

        public object Current
        {
            get
            {
                // Reading Current before the first MoveNext, or after MoveNext has returned false,
                // makes the list indexer throw.
                return this.list[index];
            }
        }

        public bool MoveNext()
        {
            return ++this.index < list.Count;
        }
    }

    /// <summary>
    /// A Hashtable that also records keys in insertion order. The list gives each key a stable
    /// index and sets the enumeration order.
    /// </summary>
    [Serializable]
    public class TzHashTable : IEnumerable
    {
        private Hashtable hash;
        private ArrayList list;

        public TzHashTable()
        {
            this.hash = new Hashtable();
            this.list = new ArrayList();
        }
        public TzHashTable(int count)
        {
            this.hash = new Hashtable(count);
            this.list = new ArrayList(count);
        }

        /// <summary>
        /// The setter writes only to the hash. A key first stored through it is missing from the
        /// order list, so enumeration, GetIndex and GetValueByIndex do not see it.
        /// </summary>
        public object this[object key]
        {
            get
            {
                return this.hash[key];
            }
            set
            {
                this.hash[key] = value;
            }
        }

        public ICollection Keys
        {
            get { return this.hash.Keys; }
        }

        public ICollection Values
        {
            get { return this.hash.Values; }
        }

        public int Count
        {
            get
            {
                return this.hash.Count;
            }
        }

        /// <summary>
        /// Returns the insertion position of the key, or -1 if it was never added through Add.
        /// </summary>
        public int GetIndex(object key)
        {
            return this.list.IndexOf(key);
        }

        public object GetValueByIndex(int index)
        {
            return this.hash[this.list[index]];
        }

        public void Clear()
        {
            this.hash.Clear();
            this.list.Clear();
        }

        /// <summary>
        /// Hashtable.Add throws an ArgumentException for a duplicate key before the list is
        /// touched, so both stores stay consistent. Otherwise it always returns true.
        /// </summary>
        public bool Add(object key, object value)
        {
            this.hash.Add(key, value);
            this.list.Add(key);
            return true;
        }

        /// <summary>
        /// Always returns true, even when the key was absent; both removals simply do nothing in
        /// that case.
        /// </summary>
        public bool Remove(object key)
        {
            this.hash.Remove(key);
            this.list.Remove(key);
            return true;
        }

        public bool ContainsKey(object key)
        {
            return this.hash.ContainsKey(key);
        }

        public bool ContainsValue(object value)
        {
            return this.hash.ContainsValue(value);
        }

        /// <summary>
        /// Enumerates the keys in insertion order, not the values or key/value pairs.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new TzEnumerator(this.list);
        }
    }

    /// <summary>
    /// Links a license protect result to its command-error attribute and carries a Hided flag for
    /// the display.
    /// </summary>
    public class TzLicenseProtectResultInfo
    {
        private TzLicenseProtectResult m_protectResult;
        private TzCommandErrorAttribute m_error;
        private bool m_hided;
        public TzLicenseProtectResultInfo(TzLicenseProtectResult protectResult)
        {
            this.m_protectResult = protectResult;
            this.m_error = TzAttributProvider.GetCommandErrorAttribute(protectResult);
        }
        /// <summary>
        /// Finds the protect result whose attribute holds the given error. It tries the integers 1
        /// to the member count minus 1 cast to the enum, so value 0 is never matched, and it throws
        /// when nothing matches.
        /// </summary>
        public TzLicenseProtectResultInfo(TzCommandError error)
        {
            // This covers all members only if they are numbered consecutively from 0. For example
            // with 5 members, i runs from 1 to 4.
            for (int i = 1; i < Enum.GetValues(typeof(TzLicenseProtectResult)).Length; i++)
            {
                TzCommandErrorAttribute attr = TzAttributProvider.GetCommandErrorAttribute((TzLicenseProtectResult)i);
                if (attr.Error == error)
                {
                    this.m_protectResult = (TzLicenseProtectResult)i;
                    this.m_error = attr;
                    return;
                }
            }
            throw new Exception("There is no protect result with this error ");
        }

        public TzCommandError Error 
        {
            get 
            { 
                return this.m_error.Error; 
            }
        }

        public TzCommandErrorAttribute ErrorAttribute
        {
            get {return this.m_error;}
        }

        public TzLicenseProtectResult ProtectResult 
        {
            get 
            { 
                return this.m_protectResult; 
            }
        }

        public override string ToString()
        {
            return TzErrorProvider.ErrorMessage(this.m_error.Error);
        }

        public bool Hided
        {
            get { return this.m_hided; }
            set { this.m_hided = value; }
        }

        /// <summary>
        /// Builds one entry per protect result, over the same 1 to count-1 range, and marks an
        /// entry as hidden when its integer value is in hidedItems.
        /// </summary>
        public static List<TzLicenseProtectResultInfo> GetIfoList(TzConfigArray hidedItems)
        {
            List<TzLicenseProtectResultInfo> list = new List<TzLicenseProtectResultInfo>();
            for (int i = 1; i < Enum.GetValues(typeof(TzLicenseProtectResult)).Length; i++)
            {
                TzLicenseProtectResultInfo info = new TzLicenseProtectResultInfo((TzLicenseProtectResult)i);
                info.Hided = hidedItems.Contains(i);
                list.Add(info);
            }
            return list;
        }
    }

    /// <summary>
    /// One log or message entry. It holds a timestamp taken at construction, a caption, a message
    /// and a message-box icon.
    /// </summary>
    public class TzLogItem
    {
        private DateTime m_date;
        private string m_logMessage;
        private string m_logCaption;
        private TzCommandError? m_err;
        private MessageBoxIcon m_icon;
        private bool m_withDate = true;

        public TzLogItem(string errorMessage, string logCaption)
        {
            Init(null, errorMessage, logCaption);
        }

        public TzLogItem(string logMessage, string logCaption, bool withDate)
        {
            Init(null, logMessage, logCaption);
            m_withDate = withDate;
        }

         /// <summary>
         /// With no caption, Init fills in the localized text for TzErrorLevel.ExclusiveError.
         /// </summary>
         public TzLogItem(string logMessage)
        {
            Init(null, logMessage, null);
        }
        public TzLogItem(TzCommandError err)
        {
            Init (err, string.Empty, string.Empty);
        }

        /// <summary>
        /// An error code overrides any given texts: the message and the caption both become the
        /// same error text, and the icon comes from the error. Plain text entries always use the
        /// Information icon.
        /// </summary>
        private void Init (
        TzCommandError?  err ,
        string logMessage,
        string logCaption)
        {
            this.m_date = DateTime.Now;
            this.m_err    = err;
            if (err != null)
            {
                this.m_logMessage = TzErrorProvider.ErrorMessage((TzCommandError)this.m_err);
                this.m_logCaption = TzErrorProvider.ErrorMessage((TzCommandError)this.m_err);   
                this.m_icon       = TzWindiwsErrorProviderHelper.Icon((TzCommandError)this.m_err);
            }
            else
            {
                this.m_logMessage = logMessage;
                this.m_logCaption = logCaption;
                this.m_icon       = MessageBoxIcon.Information;
            }

            // Only a null caption is replaced. An empty string is kept as it is.
            if (this.m_logCaption == null)
                m_logCaption = TzLocalization.GetEnumText(TzErrorLevel.ExclusiveError, false);
        }

        /// <summary>
        /// Produces "&lt;timestamp&gt;: &lt;caption&gt;", a line break, then the message. Only the
        /// three-argument constructor can switch the timestamp off.
        /// </summary>
        public override string ToString()
        {
            return (this.m_withDate ? this.m_date.ToString() + ": " : string.Empty)  
                                        + this.m_logCaption + Environment.NewLine 
                                                                            + this.m_logMessage;
        }

        public void ShowMessage(Form ownerForm)
        {
            MessageBox.Show(ownerForm, this.m_logMessage, this.m_logCaption, MessageBoxButtons.OK, this.m_icon);
        }
    }

    /// <summary>
    /// Appends log entries to a text file and, unless silent, shows them in a message box first.
    /// </summary>
    public class TzLogManager
    {
        private string m_logFileName = string.Empty;
        private bool   m_silentMode;

        public TzLogManager(string fileName, Form ownerForm, bool silent)
        {
            this.m_logFileName = fileName;
            this.m_silentMode = silent;
        }

        public void WriteLog(TzLogItem item)
        {
            try
            {
                // Each entry is appended with the system's default ANSI encoding, followed by an
                // extra line break.
                File.AppendAllText(this.m_logFileName, item.ToString() + Environment.NewLine, Encoding.Default);
            }
            catch (Exception)
            {
                // If the file cannot be written, the entry goes to the Windows event log under the
                // source "Obbenix". Creating that source needs administrator rights.
                EventLog.WriteEntry("Obbenix", item.ToString(), EventLogEntryType.Error);
            }
        }

        public void WriteLog(TzCommandError err)
        {
            TzLogItem item = new TzLogItem (err);
            WriteLog(item);
        }

        /// <summary>
        /// The message box is modal and has no owner, so the entry is written to the log only after
        /// the user closes it. In silent mode it is written at once.
        /// </summary>
        public void ShowError (TzLogItem item)
        {
            if (!this.m_silentMode)
                item.ShowMessage(null);

            WriteLog(item);
        }

        public void ShowError (TzCommandError err)
        {
            TzLogItem item = new TzLogItem (err);
            ShowError(item);
        }

        public void ShowError(string errorMessage)
        {
            TzLogItem item = new TzLogItem (errorMessage);
            ShowError(item);

        }

        public void ShowError(string errorMessage, string errorCaption)
        {
            TzLogItem item = new TzLogItem(errorMessage,errorCaption);
            ShowError(item);
        }
    }

    /// <summary>
    /// Manages a single wait window shared by all callers through a static field, created on first
    /// use and recreated after it has been disposed.
    /// </summary>
    public static class TzWaitMessageUtils
    {
        private static PelvaTor.TzFormWaitMessage formWaitMessage;
        public static void ShowWaitMessage(Form owner, string caption, string message, PelvaTor.TzWaitOptionsEnum options, bool isModal, PelvaTor.TzWaitEnum id)
        {
            if (formWaitMessage == null)
            {
                formWaitMessage = new PelvaTor.TzFormWaitMessage();
                formWaitMessage.Name = "FormWaitMessage";
                formWaitMessage.Caption = "Please wait...";
                formWaitMessage.Message = "Load Template Settings";
                // Clearing the field on Dispose means the next call builds a new form instead of
                // reusing a disposed one.
                formWaitMessage.Disposed += (sender, args) => {formWaitMessage = null; };
            }
            else
            {
                formWaitMessage.Owner = null;
            }

            // With no owner given, the last open form other than the wait window becomes the owner,
            // or none if there is no such form.
            formWaitMessage.Owner = owner != null ? owner : Application.OpenForms.Count == 0 ? null : Application.OpenForms.Cast<Form>().LastOrDefault(f => f != formWaitMessage);
            formWaitMessage.Caption = caption;
            formWaitMessage.Message = message;
            formWaitMessage.WaitOptions = options;
            formWaitMessage.ID = id;

            if (isModal)
            {
                // ShowDialog throws on a form that is already visible, so a modeless wait window
                // is hidden first. This call blocks until the dialog closes.
                if (formWaitMessage.Visible) formWaitMessage.Hide();
                formWaitMessage.ShowDialog();
            }
            else
            {
                // If the window is already showing, only its caption, message, options and id are
                // updated and it is not brought to the front again.
                if (!formWaitMessage.Visible)
                {
                    formWaitMessage.Show();
                    formWaitMessage.BringToFront();
                }
            }
        }
        public static void HideWaitMessage(PelvaTor.TzWaitEnum id)
        {
            // Does nothing when no wait window exists. Otherwise the id is handed to the form's
            // own Hide overload.
            if (formWaitMessage != null) formWaitMessage.Hide(id);
        }
    }
}
