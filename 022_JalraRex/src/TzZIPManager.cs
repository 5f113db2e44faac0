/*
 * Removes duplicate ZIP codes from the database and from the incoming table before a bulk import.
 * Import loads all stored ZIP rows and deletes any row whose trimmed country, city and ZIP key
 * repeats an earlier row, or whose country is blank. It then filters incoming rows against the
 * same key set, so an incoming row matching a kept stored row or an earlier incoming row is
 * dropped. Each pass raises at most one duplicate warning and one blank-country warning.
 * OnCheckRow still rejects a blank country per row.
 */
using System;
using System.Collections;
using IxtaVik;

namespace JalraRex
{
    internal class TzZIPManager : TzTableManager
    {
        internal override TzTable TableEnum
        {
            get
            {
                return TzTable.ZipCode;
            }
        }

        internal override void Init()
        {
            base.Init();

            isRemoveDuplicatedRows = true;

            bulkInsert = true;
        }

        internal override TzCommandError Import()
        {
            // Remove ZIP dupicated records in database
            dbm.Table = TableEnum;
            TzDataTable table = null;
            dbm.SelFlt = dbm.SelFlt.All;
            TzCommandError err = dbm.dbSelect(out table);
            if (err != TzCommandError.OK)
            {
                return err;
            }

            // One case-insensitive key set is shared by both passes, so stored rows also filter
            // incoming ones. For example, "DE|Berlin|10115" and "de|berlin|10115" count as the
            // same key.
            System.Collections.Generic.HashSet<string> hash = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
            ArrayList al = new ArrayList();

            bool db_duplicateWarning = false;
            bool db_CountryEmptyWanring = false;
            foreach (TzDataRow dr in table.Rows)
            {
                string str = GetCombineString(dr);

                // The first occurrence is kept. The duplicate check runs before the country check,
                // so a repeated row with a blank country counts as a duplicate.
                if (hash.Contains(str))
                {
                    db_duplicateWarning = true;

                    al.Add(dr.ID);
                }

                else if (string.IsNullOrEmpty(dr[TzZipCodeFilter.Country].StringTrimValue))
                {
                    db_CountryEmptyWanring = true;

                    al.Add(dr.ID);
                }

                else
                {
                    hash.Add(str);
                }
            }

            if (al.Count > 0)
            {
                // Delete all dupllicated data rows in the database
                dbm.Table = TableEnum;
                dbm.Criteria.Add(TzZipCodeFilter.ID, TzSQLOperator.In, al);
                // Stored rows are deleted by their collected IDs, using the same list that was
                // given as the criteria.
                err = dbm.dbDeleteSplit(al);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                if (db_duplicateWarning)
                {
                    // The warnings carry an empty ZipCode row because they summarize many rows
                    // rather than one.
                    err = AddError(new TzWarningItem(TzCommandError.Warning_ZipCode_Duplicated, new TzDataRow(TzTable.ZipCode), null));
                    if (err != TzCommandError.OK)
                    {
                        return err;
                    }
                }

                if (db_CountryEmptyWanring)
                {
                    err = AddError(new TzWarningItem(TzCommandError.Invalid_ZipCode_CountryEmpty, new TzDataRow(TzTable.ZipCode), null));
                    if (err != TzCommandError.OK)
                    {
                        return err;
                    }
                }
            }


            // Remove dupicated records in dt
            bool inner_duplicateWarning = false;
            bool inner_CountryEmptyWanring = false;
            if (dt != null)
            {
                // Remove dupicated records in the incoming data table
                TzDataTable incomingTable = new TzDataTable(TableEnum, dt);
                int i = 0;
                // The index advances only when a row is kept, because RemoveAt shifts the next row
                // into position i.
                while (i < incomingTable.Rows.Count)
                {
                    TzDataRow dr = incomingTable.Rows[i];
                    string str = GetCombineString(dr);

                    if (hash.Contains(str))
                    {
                        inner_duplicateWarning = true;

                        incomingTable.Rows.RemoveAt(i);
                    }

                    else if (string.IsNullOrEmpty(dr[TzZipCodeFilter.Country].StringTrimValue))
                    {
                        inner_CountryEmptyWanring = true;

                        incomingTable.Rows.RemoveAt(i);
                    }

                    else
                    {
                        hash.Add(str);
                        i++;
                    }
                }

                if (inner_duplicateWarning)
                {
                    err = AddError(new TzWarningItem(TzCommandError.Warning_ZipCode_Duplicated, new TzDataRow(TzTable.ZipCode), null));
                    if (err != TzCommandError.OK)
                    {
                        return err;
                    }
                }

                if (inner_CountryEmptyWanring)
                {
                    err = AddError(new TzWarningItem(TzCommandError.Invalid_ZipCode_CountryEmpty, new TzDataRow(TzTable.ZipCode), null));
                    if (err != TzCommandError.OK)
                    {
                        return err;
                    }
                }
                // The cleaned rows replace dt, which base.Import then imports.
                dt = incomingTable.Export(TzFilter.EmptyFilter | incomingTable.TableInfo.FilterPrimary);
            }

            return base.Import();
        }

        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            if (string.IsNullOrEmpty(row[TzZipCodeFilter.Country].StringTrimValue))
            {
                return TzCommandError.In_ZipCodeCountryEmpty;
            }

            return base.OnCheckRow(row);
        }

        private string GetCombineString(TzDataRow dr)
        {
            // Joins the trimmed country, city and ZIP code with '|' into the key. Case is ignored
            // only through the hash set's comparer.
            return string.Format("{0}|{1}|{2}", dr[TzZipCodeFilter.Country].StringTrimValue,
                                         dr[TzZipCodeFilter.City].StringTrimValue,
                                         dr[TzZipCodeFilter.ZipCode].StringTrimValue);
        }
    }
}
