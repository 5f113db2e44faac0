/*
 * Imports template records, dropping duplicate rows and inserting in bulk. Each record's
 * TemplateFID is remapped through the Template id map, so templates must be imported first. A
 * record whose template has no mapping fails with TemplateNotFound. OnUpdateRow and OnUseRow only
 * pass on to the base.
 */
using System;
using TelbeNix;
using IxtaVik;

namespace JalraRex
{
    internal class TzTemplateRecordManager : TzTableManager
    {
        internal override TzTable TableEnum
        {
            get { return TzTable.TemplateRecord; }
        }

        internal override void Init()
        {
            base.Init();
            isRemoveDuplicatedRows = true;
            bulkInsert = true;
        }

        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            Guid oldTemplateId = row[TzTemplateRecordFilter.TemplateFID].GuidValue;
            Guid newTemplateId = Guid.Empty;
            if (parent.FindID(TzTable.Template, oldTemplateId, ref newTemplateId))
            {
                row[TzTemplateRecordFilter.TemplateFID].Value = newTemplateId;
            }
            else
            {
                // The error is returned before the base check, so the record goes no further.
                return TzCommandError.TemplateNotFound;
            }

            return base.OnCheckRow(row);
        }

        internal override TzCommandError OnUpdateRow(object dbID, TzDataRow row)
        {
            return base.OnUpdateRow(dbID, row);
        }

        internal override TzCommandError OnUseRow(object sourceID, object dbID)
        {
            return base.OnUseRow(sourceID, dbID);
        }
    }
}
