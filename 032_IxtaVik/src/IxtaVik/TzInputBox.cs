using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace IxtaVik
{
    /// <summary>The kind of input an input box item asks for.</summary>
    public enum TzInputBoxType
    {
        tspText,
        tspPassword,
        tspCheckBox,
    }

    /// <summary>The type that an input box item's answer is read back as.</summary>
    public enum ParamType
    {
        ptString,
        ptBoolean,
    }

    /// <summary>The width an input box item is shown with.</summary>
    public enum InputBoxItemSizeType
    {
        tsNormal,
        tsSmall,
    }

    /// <summary>One input of an input box: its value (the preset, then the answer) and how it is shown.</summary>
    public class TzInputBoxItem
    {
        public object ObjectValue { get; set; }
        public ParamType ReturnResultType { get; set; }
        public TzInputBoxType VarType { get; set; }
        public bool Visible { get; set; } = true;
        public int MaxSize { get; set; }
        public InputBoxItemSizeType Size { get; set; }
        /// <summary>Whether the user may not change the value; null leaves it to the client.</summary>
        public bool? ReadOnly { get; set; }
    }

    /// <summary>
    /// Inputs that the server asks the client's user for in the middle of a command: each item
    /// with the text shown above it, and the files sent along. The items travel as the rows of
    /// the table "InputBox"; the answer comes back in the same table.
    /// </summary>
    public class TzInputBox
    {
        public const string TableName = "InputBox";

        private readonly List<KeyValuePair<string, TzInputBoxItem>> items = new List<KeyValuePair<string, TzInputBoxItem>>();

        public TzQueryAttachments Attachments { get; } = new TzQueryAttachments();

        public IEnumerable<KeyValuePair<string, TzInputBoxItem>> Items => items;

        /// <summary>Adds an item with the text shown above it (none for null).</summary>
        public void Add(string text, TzInputBoxItem item)
        {
            items.Add(new KeyValuePair<string, TzInputBoxItem>(text, item));
        }

        /// <summary>The items as rows of the table that is sent to the client.</summary>
        public DataTable ToDataTable()
        {
            var dt = new DataTable(TableName);
            dt.Columns.Add("text", typeof(string));
            dt.Columns.Add("type", typeof(int));
            dt.Columns.Add("resultType", typeof(int));
            dt.Columns.Add("value", typeof(string));
            dt.Columns.Add("visible", typeof(bool));
            dt.Columns.Add("maxSize", typeof(int));
            dt.Columns.Add("size", typeof(int));
            dt.Columns.Add("readOnly", typeof(bool));
            foreach (var pair in items)
            {
                TzInputBoxItem item = pair.Value;
                dt.Rows.Add(pair.Key, (int)item.VarType, (int)item.ReturnResultType, Convert.ToString(item.ObjectValue, System.Globalization.CultureInfo.InvariantCulture),
                    item.Visible, item.MaxSize, (int)item.Size, item.ReadOnly.HasValue ? (object)item.ReadOnly.Value : DBNull.Value);
            }
            return dt;
        }

        /// <summary>Reads the client's answer (the rows in the order sent) into the items' values.</summary>
        public void ReadAnswer(DataTable answer)
        {
            if (answer == null)
                return;
            for (int i = 0; i < items.Count && i < answer.Rows.Count; i++)
            {
                TzInputBoxItem item = items[i].Value;
                object value = answer.Rows[i]["value"];
                string text = value == DBNull.Value ? string.Empty : value.ToString();
                item.ObjectValue = item.ReturnResultType == ParamType.ptBoolean
                    ? (object)(bool.TryParse(text, out bool flag) && flag)
                    : text;
            }
        }
    }

    /// <summary>A file with the dates that a list of files is sorted by.</summary>
    public class TzFileInfo
    {
        private readonly FileInfo info;

        public TzFileInfo(string fileName)
        {
            info = new FileInfo(fileName);
        }

        public string FullName => info.FullName;
        public DateTime CreatedDate => info.CreationTime;
    }
}
