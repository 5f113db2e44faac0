/*
 * Imports templates and keeps their names unique among the imported rows. A blank name is replaced
 * with a localized "Empty" text and a warning is recorded. A repeated name gets a "#n" suffix,
 * counted separately for each name in dictElements. Init does not clear dictElements.
 */
using System.Collections.Generic;
using TelbeNix;
using IxtaVik;

namespace JalraRex
{
    internal class TzTemplateManager : TzTableManager
    {
        internal override TzTable TableEnum
        {
            get { return TzTable.Template; }
        }

        /// <summary>
        /// Holds how often each trimmed name has been repeated: 0 after its first occurrence, plus
        /// one for each later one.
        /// </summary>
        private Dictionary<string, int> dictElements = new Dictionary<string, int>();

        internal override void Init()
        {
            base.Init();
            isRemoveDuplicatedRows = true;
            bulkInsert = false;
        }

        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            if (string.IsNullOrEmpty(row[TzTemplateFilter.Name].StringTrimValue))
            {
                row[TzTemplateFilter.Name].Value = TzLocalization.CreateText(520107, "Empty");
                // The row continues with its new name unless AddError returns something other than
                // Ok.
                TzCommandError error = AddError(new TzWarningItem(TzCommandError.TemplateNameEmpty, row));
                if (error != TzCommandError.Ok)
                {
                    return error;
                }
            }

            string elemen = row[TzTemplateFilter.Name].StringTrimValue;
            if (dictElements.ContainsKey(elemen))
            {
                // For the names "A", "A", "A", the rows end up named "A", "A#1" and "A#2".
                int previousElemen = dictElements[elemen] = dictElements[elemen] + 1;
                row[TzTemplateFilter.Name].Value = elemen + "#" + previousElemen.ToString();
            }
            else
            {
                dictElements.Add(elemen, 0);
            }
            return base.OnCheckRow(row);
        }
    }
}
