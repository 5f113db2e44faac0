/*
 * Imports template settings, whose data is kept in a serialized BlobData column. OnCheckRow loads
 * each row into a TzImportSettings object, sets its GUID, name and import client, and writes the
 * saved form back into the row. A row with client -1 becomes a setting of the current user with an
 * empty import client; any other row is bound to the current client and carries that client's VAT
 * number. OnImportRow then gives each row a new GUID and saves the blob again.
 */
using TelbeNix;
using IxtaVik;

namespace JalraRex
{
    internal class TzTemplateSettingsManager : TzTableManager
    {
        internal override TzTable TableEnum
        {
            get { return TzTable.TemplateSettings; }
        }

        internal override bool InsertOriginalID
        {
            get { return true; }
        }

        internal override void Init()
        {
            base.Init();
            isRemoveDuplicatedRows = true;
            // For user-level rows the UserFID is set in OnCheckRow, so the base is told not to set
            // it.
            isSetUserFID = false;
        }

        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            TzImportSettings settings = new TzImportSettings();
            settings.FillData(row);
            settings.GUID = row.Guid;
            settings.Name = row[TzTemplateSettingsFilter.Name].StringTrimValue;
            if (row[TzTemplateSettingsFilter.ClientFID].IntValue == -1)
            {
                settings.ImportClient = "";
                row[TzTemplateSettingsFilter.UserFID].Value = parent.userID;
            }
            else
            {
                // The VAT number is read from the current client's record, not from the row.
                dbm.Table = TzTable.Client;
                dbm.SelFlt = dbm.SelFlt.Empty | TzClientFilter.VatNumber;
                dbm.Criteria.Add(TzClientFilter.ClientID, TzSQLOperator.Equal, parent.clientID, true);
                TzDataTable dt = null;
                TzCommandError error = dbm.dbSelect(out dt);
                if (error != TzCommandError.Ok)
                {
                    return error;
                }
                // If the select does not return exactly one row, ImportClient keeps the value that
                // FillData put there.
                if (dt.Rows.Count == 1)
                {
                    settings.ImportClient = dt.Rows[0][TzClientFilter.VatNumber].StringTrimValue;
                }
                row[TzTemplateSettingsFilter.ClientFID].Value = parent.clientID;
            }

            row[TzTemplateSettingsFilter.BlobData].Value = settings.Save();
            return base.OnCheckRow(row);
        }

        internal override TzCommandError OnImportRow(TzDataRow row)
        {
            TzTemplateSettings settings = new TzImportSettings();
            settings.FillData(row);
            // The new GUID is written to both the row and the settings, so the blob stays in step
            // with the row; it replaces the GUID set in OnCheckRow.
            row.Guid = settings.GUID = System.Guid.NewGuid();
            row[TzTemplateSettingsFilter.BlobData].Value = settings.Save();
            return base.OnImportRow(row);
        }

    }
}
