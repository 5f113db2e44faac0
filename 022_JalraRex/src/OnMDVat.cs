/*
 * Manages a client's VAT master data: VAT periods, VAT codes with their per-period rates, period
 * groups and the group details that tie VAT codes to groups. Each handler takes a TzNetClient that
 * carries the input and output DataSets. It checks the input tables, then queries or changes the
 * database through a TzDBManager, which is reused across queries by switching its Table and
 * filters and adding criteria before each call. Results go into the client's output. The save
 * paths build a merge DataSet and pass it to TzDataManager.Import. Most write paths end by queuing
 * a client cache clear, and period changes also push global client data to the client's connected
 * sessions. Every handler returns at the first non-success error code.
 */
using System;
using System.Data;
using System.Collections.Generic;
using IxtaVik;
using TelbeNix;

namespace JalraRex
{
    /// <summary>
    /// Groups the VAT handler classes as nested types. Each handler is an internal static method
    /// that returns a TzCommandError and works only through the TzNetClient passed in.
    /// </summary>
    class OnMDVatCommon : SQLTransaction
    {
        public OnMDVatCommon() : base() { }

        /// <summary>
        /// vat period
        /// </summary>
        internal class OnMDVatPeriod : SQLTransaction
        {

            /// <summary>
            /// Loads everything a VAT period editor needs for one period. That period is the one
            /// requested, or the client's newest period when the input id is -1. The output holds,
            /// in order: the period row, all period groups, the group details, the VAT groups, the
            /// account table, the client's VAT codes (named VATLast) and the VAT codes joined to
            /// the chosen period.
            /// </summary>
            internal static TzCommandError bllWizard(TzNetClient TZ_CI,
															 DataSet ds_in,
															 DataSet ds_out)
            {        
                TzCommandError err = TzCommandError.eSUCCESS;
                TzTable tblVATPeriod = TzTable.VATPeriod;
                string table = TzTableProvider.Instance.GetTableName(tblVATPeriod);

                // The input must hold a VAT period table with the VATPeriod key column; any
                // failure code is returned unchanged.
                err = TzDataManager.CheckInputValues(TZ_CI, tblVATPeriod, 1,
                                                     TzFilter.EmptyFilter |
                                                     TzVATPeriodFilter.VATPeriod);
                if (err != TzCommandError.eSUCCESS)
                    return err;

                TzDataRow vp_dr = new TzDataRow(TZ_CI.GetDataTableIn(tblVATPeriod).Rows[0]);
                // An id of -1 means no specific period was asked for.
                int vatPeriodId = vp_dr.PKey.IntValue;

                TzDBManager man = new TzDBManager(TZ_CI, tblVATPeriod);
                man.SelFlt = man.SelFlt.All;
                man.Criteria.Add(TzVATPeriodFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);

                // With no id, every period of the client is selected. The descending PeriodFrom
                // order puts the newest first, so row 0 below is the latest. Example: periods
                // starting on day 1 and day 90 of a year give the day-90 row.
                if (vatPeriodId != -1)
                    man.Criteria.Add(TzVATPeriodFilter.VATPeriod, TzSQLOperator.Equal, vatPeriodId);
                man.Order.Add(TzVATPeriodFilter.PeriodFrom, SortOrder.DESC);
                DataTable dtVATPeriod = null;
                err = man.dbSelect(out dtVATPeriod);
                if (err != TzCommandError.eSUCCESS)
                    return err;

                // bud predany nebo posledni podle obdobi
                TzDataRow row = new TzDataRow(TzTable.VATPeriod);
                // Fallback for a client with no periods at all: the row sent out has PeriodFrom
                // set to DateTime.MinValue, and its ID is what the period-based queries below use.
                row[TzVATPeriodFilter.PeriodFrom].Value = System.DateTime.MinValue;
                if (dtVATPeriod.Rows.Count != 0)
                    row = new TzDataRow(dtVATPeriod.Rows[0]);
                TZ_CI.AddOutTable(row.ExportToDataTable(), null, true);
                // posledni pohyb
                DataTable dtVATLast = null;
                // Switches the same manager to the VAT table with the code, rate, quote and
                // input-tax foreign fields. No period criterion is added here; the rows are
                // ordered by abbreviation.
                man.Table = TzTable.VAT;
                man.SelFlt = man.SelFlt.All;
                man.FrnFlt = (man.FrnFlt.Empty) | TzVATFrnFilter.VATCodeFrn | TzVATFrnFilter.VATRateFrn | 
                                                  TzVATFrnFilter.VATQuoteFrn | TzVATFrnFilter.VATInputTax;
                man.Criteria.Add(TzVATFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                man.Order.Add(TzVATFilter.VATCAbbreviation);
                err = man.dbSelect(out dtVATLast);
                if (err != TzCommandError.eSUCCESS)
                    return err;
                // Renames the result so this VAT table and the per-period VAT table added later
                // have different names in the output.
                dtVATLast.TableName = "VATLast";
                // jeste pokumi vat sazby z vat period
                TzDataTable dtVAT = null;
                man.Table = TzTable.VAT;
                man.SelFlt = man.SelFlt.All;
                man.FrnFlt = man.FrnFlt.All;
                // Joins VAT codes to the chosen period and passes the same id as the VAT period
                // parameter, so the rate fields come from that period.
                man.Criteria.Add(TzVATFrnFilter.VATPeriodIdFrn, TzSQLOperator.Equal, row.ID);
                man.SetParam(TzFieldParam.VATPeriodParam, row.ID);
                man.Order.Add(TzVATFilter.VATCAbbreviation);
                err = man.dbSelect(out dtVAT);
                if (err != TzCommandError.eSUCCESS)
                    return err;

                // a potom jeste to same pro ucty
                DataTable dt = null;
                err = OnAT.GetAccountTable(TZ_CI, ref dt, -1);
                if (err != TzCommandError.eSUCCESS)
                    return err;

                #region vsechny VAT period group
                TzDataTable all_vat_group = null;
                man.Table = TzTable.VATPeriodGroup;
                man.SelFlt = man.SelFlt.All;
                // Selects only the groups linked to the chosen period, ordered by their period
                // code.
                man.Criteria.Add(TzVATPeriodGroupFilter.VATPeriodID, TzSQLOperator.Equal, row.ID);
                man.Order.Add(TzVATPeriodGroupFrnFilter.VATPeriodCode);
                err = man.dbSelect(out all_vat_group);
                if (err != TzCommandError.eSUCCESS) return err;
                TZ_CI.AddOutTable(all_vat_group);
                #endregion vsechny VAT period group

                #region vsechny priznany DPH
                TzDataTable vatGroupDetail = null;
                man.Table = TzTable.VATGroupDetail;
                man.SelFlt = man.SelFlt.All;
                // Loads the group details of the chosen period together with their period-group
                // foreign field.
                man.FrnFlt = man.FrnFlt.Empty | TzVATGroupDetailFrnFilter.VATPeriodGroup;
                man.Criteria.Add(TzVATGroupDetailFrnFilter.VATPeriodID, TzSQLOperator.Equal, row.ID);
                err = man.dbSelect(out vatGroupDetail);
                if (err != TzCommandError.eSUCCESS) return err;
                TZ_CI.AddOutTable(vatGroupDetail);
                #endregion vsechny priznany DPH

                #region VatType

                TzDataTable vatType = null;
                // Selects all VAT group rows ordered by group code; no client or period criterion
                // is added in this step.
                man.Table = TzTable.VATGroup;
                man.SelFlt = man.SelFlt.All;
                man.Order.Add(TzVATGroupFilter.PeriodGroupCode);

                err = man.dbSelect(out vatType);
                if (err != TzCommandError.eSUCCESS) return err;
                TZ_CI.AddOutTable(vatType);

                #endregion VatType

                // The accounts and both VAT tables are appended after the group tables; dt and
                // dtVATLast go through the same three-argument AddOutTable overload as the period
                // row.
                TZ_CI.AddOutTable(dt, null, true);
				TZ_CI.AddOutTable(dtVATLast, null, true);
				TZ_CI.AddOutTable(dtVAT);

                return err;
            }

            /// <summary>
            /// Saves a VAT period with its VAT codes, rates, period groups and group details. A
            /// header with ID -1 is inserted first, but only if no later period exists. VAT codes
            /// without an id are inserted to get keys. The period's rates are deleted and rebuilt,
            /// groups no longer sent are removed, and everything is merged by Import. The group
            /// details are then recreated by looking up group and VAT codes. Connected sessions of
            /// the client are notified last.
            /// </summary>
            internal static TzCommandError bllSave(
                                                         TzNetClient TZ_CI,
															 DataSet ds_in,  
															 DataSet ds_out)
            {
                #region input values
                // The header needs the VATPeriod, PeriodFrom and VATPeriodLinkId columns; the VAT,
                // period group and group detail tables that follow are checked for their own
                // column sets.
                TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, TzTable.VATPeriod, 1,
                                                                    TzFilter.EmptyFilter |
                                                                    TzVATPeriodFilter.VATPeriod |
                                                                    TzVATPeriodFilter.PeriodFrom |
                                                                    TzVATPeriodFilter.VATPeriodLinkId);
                if (err != TzCommandError.eSUCCESS) 
                    return err;

				// kontrola VAT
				err = TzDataManager.CheckInputValues(TZ_CI, TzTable.VAT, -1,
					                                 TzFilter.EmptyFilter |
					                                 TzVATFilter.VATCAbbreviation |
					                                 TzVATFilter.VATCDescription |
					                                 TzVATFilter.VATIsIn |
					                                 TzVATFilter.VATFID |
					                                 TzVATFrnFilter.VATRate |
					                                 TzVATFrnFilter.VATQuote |
					                                 TzVATFrnFilter.VATAccountFID |
					                                 TzVATFrnFilter.VATInputTax);

				if (err != TzCommandError.eSUCCESS)
					return err;

                // kontrola VAT period group
                err = TzDataManager.CheckInputValues(TZ_CI, TzTable.VATPeriodGroup, -1,
                                                     TzFilter.EmptyFilter |
                                                     TzVATPeriodGroupFilter.ID |
                                                     TzVATPeriodGroupFilter.Description |
                                                     TzVATPeriodGroupFilter.VATActivityCode |
                                                     TzVATPeriodGroupFrnFilter.VATPeriodCode |
                                                     TzVATPeriodGroupFrnFilter.VATType);

                if (err != TzCommandError.eSUCCESS) return err;

                // kontrola VAT group detail
                err = TzDataManager.CheckInputValues(TZ_CI, TzTable.VATGroupDetail, -1,
                                                     TzFilter.EmptyFilter |
                                                     TzVATGroupDetailFrnFilter.VATPeriodGroupCode |
                                                     TzVATGroupDetailFrnFilter.VATCode);

                if (err != TzCommandError.eSUCCESS) return err;
                #endregion input values

                // Wraps the four validated input tables. The rows are changed in place below (new
                // ids, Guids), and those changes feed the merge tables.
                TzDataRow header = new TzDataRow(TZ_CI.GetDataTableIn(TzTable.VATPeriod).Rows[0]);
                TzDataTable VAT = new TzDataTable(TZ_CI.GetDataTableIn(TzTable.VAT));
                TzDataTable VATPeriodGroup = new TzDataTable(TZ_CI.GetDataTableIn(TzTable.VATPeriodGroup));
                TzDataTable VATGroupDetail = new TzDataTable(TZ_CI.GetDataTableIn(TzTable.VATGroupDetail));

                // The single manager used for every count, insert, select and delete in this save.
                TzDBManager mergeMan = new TzDBManager(TZ_CI, false, null);

                // New period path. It counts the client's periods that start after the new
                // PeriodFrom, and any such period makes the save fail with eVatPeriodTooOld. So a
                // new period can only be the latest. Example: an existing period starting later
                // than the submitted date gives count 1 and the error.
                if (header.ID == -1)
                {
                    // check posledni datum
                    int count = 0;
                    mergeMan.Table = TzTable.VATPeriod;
                    mergeMan.SelFlt = mergeMan.SelFlt.All;
                    mergeMan.Criteria.Add(TzVATPeriodFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                    mergeMan.Criteria.Add(TzVATPeriodFilter.PeriodFrom, TzSQLOperator.Greater, header[TzVATPeriodFilter.PeriodFrom].DateValue);
                    err = mergeMan.dbCount(out count);

                    if (err != TzCommandError.eSUCCESS) 
						return err;
                    if (count > 0) 
						return TzCommandError.eVatPeriodTooOld;
                    mergeMan.Table = TzTable.VATPeriod;
                    mergeMan.DataRow = header;
                    mergeMan.SelFlt = mergeMan.SelFlt.All;
                    // The inserted period always belongs to the caller's client, whatever
                    // ClientFID the input carried.
                    mergeMan.DataRow[TzVATPeriodFilter.ClientFID].Value = TZ_CI.ClientID;
                    TzDataTable insertedPeriod = null;
                    err = mergeMan.dbInsert(out insertedPeriod);
                    if (err != TzCommandError.eSUCCESS)
                        return err;
                    // Replaces the header with the inserted row, so header.ID is the real database
                    // key that the rates, groups and details below refer to.
                    header = insertedPeriod.Rows[0];
                }

                // pro insert nebo update mazu VAT a merguju
                TzDataTable mergeTableVAT = new TzDataTable(TzTable.VAT);
                TzDataTable mergeTableVATRate = new TzDataTable(TzTable.VATRates);
				var vatIdList = new List<int>();
                foreach (TzDataRow vat in VAT.Rows)
                {
					if (vat[TzVATFilter.VATCAbbreviation].StringTrimValue == String.Empty)
						return TzCommandError.eVatInvalid;

					// VAT rows with ID -1 are new codes. Their abbreviation must be unused within
					// the client, and they are inserted at once so their key is known before the
					// rate row is built.
					bool insert = vat.ID == -1;
					if (insert)
					{
						int id = 0;
						mergeMan.Table = TzTable.VAT;
						mergeMan.SelFlt = mergeMan.SelFlt.All;
						mergeMan.Criteria.Add(TzVATFilter.VATCAbbreviation, TzSQLOperator.Equal, vat[TzVATFilter.VATCAbbreviation].StringTrimValue);
						mergeMan.Criteria.Add(TzVATFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
						// dbCount writes a row count into id; any count above zero means the
						// abbreviation already exists for this client.
						err = mergeMan.dbCount(out id);
						if (err != TzCommandError.eSUCCESS) 
							return err;
						if (id > 0) 
							return TzCommandError.eVatAbbreviationExists;

						TzDataTable tblLastPk = null;
						mergeMan.DataRow = vat;
						mergeMan.SelFlt = mergeMan.SelFlt.All;
						mergeMan.DataRow[TzVATFilter.ClientFID].Value = TZ_CI.ClientID;
						err = mergeMan.dbInsert(out tblLastPk);
						if (err != TzCommandError.eSUCCESS) return err;
						// Stores the new key on the input row, so the rate row, the clone and
						// vatIdList all use it.
						vat.ID = tblLastPk.Rows[0].ID;
					}
					// Collects the id of every VAT code sent for this period; the conflict check
					// below uses this list.
					vatIdList.Add(vat.ID);

                    mergeTableVAT.Rows.Add(vat.Clone() as TzDataRow);
                    TzDataRow vatRate = mergeTableVATRate.NewRow();
                    mergeTableVATRate.Rows.Add(vatRate);

                    // The rate row copies the account, acquisition account, quote, rate and
                    // input-tax values from the VAT row and links it to the header period.
                    vatRate[TzVATRateFilter.VatFID].Value = vat.ID;
                    vatRate[TzVATRateFilter.VatPeriodFID].Value = header.ID;
                    vatRate[TzVATRateFilter.AccountFID].Value = vat[TzVATFrnFilter.VATAccountFID].Value;
                    vatRate[TzVATRateFilter.AcquisitionAccountFID].Value = vat[TzVATFrnFilter.VATAcqAccountFID].Value;
                    vatRate[TzVATRateFilter.Quote].Value = vat[TzVATFrnFilter.VATQuote].Value;
                    vatRate[TzVATRateFilter.Rate].Value = vat[TzVATFrnFilter.VATRate].Value;
                    vatRate[TzVATRateFilter.IsInputTax].Value = vat[TzVATFrnFilter.VATInputTax].Value;
                }

                // Group details of this period that point to a VAT code missing from the sent list
                // block the save with eVatDeactivateConflict. Example: a detail uses VAT 5 while
                // ids {3, 4} were sent, so the count is 1 and the save fails. If no VAT rows were
                // sent, the NotIn criterion is skipped and any detail of the period counts.
                int totalVatGroupDetail = 0;
                mergeMan.Table = TzTable.VATGroupDetail;
                mergeMan.SelFlt = mergeMan.SelFlt.All;
                mergeMan.Criteria.Add(TzVATGroupDetailFrnFilter.VATPeriodID, TzSQLOperator.Equal, header.ID);
				if (vatIdList.Count > 0)
					mergeMan.Criteria.Add(TzVATGroupDetailFilter.VATFID, TzSQLOperator.NotIn, vatIdList);
                err = mergeMan.dbCount(out totalVatGroupDetail);
                if (err != TzCommandError.eSUCCESS)
                    return err;
                if (totalVatGroupDetail > 0)
                    return TzCommandError.eVatDeactivateConflict;

                // Deletes all rates of this period; they are recreated from mergeTableVATRate
                // during the import.
                mergeMan.Table = TzTable.VATRates;
                mergeMan.Criteria.Add(TzVATRateFilter.VatPeriodFID, TzSQLOperator.Equal, header.ID);
                mergeMan.dbDelete();
                if (err != TzCommandError.eSUCCESS) return err;

				// For each sent period group, the activity code must pass VatActivityIdValidator,
				// or the save fails with eVatActivityIdNotValid. New groups also get a VATGroup
				// row. Every group gets a VATPeriodGroup merge row tied to the header.
				TzDataTable newVATGroups = new TzDataTable(TzTable.VATGroup);
				TzDataTable mergeTableVATGroup = new TzDataTable(TzTable.VATPeriodGroup);
				var vatGroups = new List<Guid>();
                foreach (TzDataRow vatGroup in VATPeriodGroup.Rows)
                {
					if (!VatActivityIdValidator.IsValid(
							vatGroup[TzVATPeriodGroupFilter.VATActivityCode].StringTrimValue))
					{
						return TzCommandError.eVatActivityIdNotValid;
					}

					// An empty Guid marks a group that does not exist yet. Its period code must
					// not already be present in VATGroup, otherwise the save fails with
					// eVatPeriodCodeExist.
					bool insert = vatGroup[TzVATPeriodGroupFilter.ID].GuidValue == Guid.Empty;
					if (insert)
					{
						DataTable tblExistingGroups = null;
						mergeMan.Table = TzTable.VATGroup;
						mergeMan.SelFlt = mergeMan.SelFlt.Empty | TzVATGroupFilter.ID;
						mergeMan.Criteria.Add(TzVATGroupFilter.PeriodGroupCode, TzSQLOperator.Equal, vatGroup[TzVATPeriodGroupFrnFilter.VATPeriodCode].Value);
						err = mergeMan.dbSelect(out tblExistingGroups);
						if (err != TzCommandError.eSUCCESS) 
							return err;
						if (tblExistingGroups.Rows.Count > 0) 
							return TzCommandError.eVatPeriodCodeExist;

						// The new Guid is written back into the input row, so vatGroups, the new
						// VATGroup row and the merge row all share the same id.
						vatGroup[TzVATPeriodGroupFilter.ID].Value = Guid.NewGuid();

						TzDataRow row = newVATGroups.NewRow();
						row[TzVATGroupFilter.PeriodGroupCode].Value = vatGroup[TzVATPeriodGroupFrnFilter.VATPeriodCode].Value;
						row[TzVATGroupFilter.Type].Value = vatGroup[TzVATPeriodGroupFrnFilter.VATType].Value;
						row[TzVATGroupFilter.ID].Value = vatGroup[TzVATPeriodGroupFilter.ID].Value;
						newVATGroups.Rows.Add(row);
					}
					// Collects the ids of all groups sent, new or existing; the deletion step
					// below uses this list.
					vatGroups.Add(vatGroup[TzVATPeriodGroupFilter.ID].GuidValue);

                    TzDataRow mergeGroup = mergeTableVATGroup.NewRow();
                    mergeGroup[TzVATPeriodGroupFilter.ID].Value = vatGroup[TzVATPeriodGroupFilter.ID].Value;
                    mergeGroup[TzVATPeriodGroupFilter.VATPeriodID].Value = header.ID;
                    mergeGroup[TzVATPeriodGroupFilter.Description].Value = vatGroup[TzVATPeriodGroupFilter.Description].Value;
                    mergeGroup[TzVATPeriodGroupFilter.VATActivityCode].Value = vatGroup[TzVATPeriodGroupFilter.VATActivityCode].Value;
                    mergeTableVATGroup.Rows.Add(mergeGroup);

                    // Looks for an existing link between this period and group. When one is found,
                    // the merge row takes its key, so the import works on that row.
                    TzDataTable tblMergeVATGroup = null;
                    mergeMan.Table = TzTable.VATPeriodGroup;
                    mergeMan.SelFlt = mergeMan.SelFlt.Empty | TzVATPeriodGroupFilter.VATPeriodGroupID;
                    mergeMan.Criteria.Add(TzVATPeriodGroupFilter.VATPeriodID, TzSQLOperator.Equal, header.ID);
                    mergeMan.Criteria.Add(TzVATPeriodGroupFilter.ID, TzSQLOperator.Equal, vatGroup[TzVATPeriodGroupFilter.ID].GuidValue);
                    err = mergeMan.dbSelect(out tblMergeVATGroup);
                    if (err != TzCommandError.eSUCCESS) return err;
                    if (tblMergeVATGroup.Rows.Count > 0) mergeGroup.ID = tblMergeVATGroup.Rows[0].ID;
                }

				// najdi vsechny skupiny periody, ktere nejsou v predanych datech
				mergeMan.Table = TzTable.VATPeriodGroup;
				DataTable dtTodel = null;
				mergeMan.SelFlt = mergeMan.SelFlt.Empty | TzVATPeriodGroupFilter.VATPeriodGroupID;
				mergeMan.Criteria.Add(TzVATPeriodGroupFilter.VATPeriodID, TzSQLOperator.Equal, header.ID);
				if (vatGroups.Count != 0)
					mergeMan.Criteria.Add(TzVATPeriodGroupFilter.ID, TzSQLOperator.NotIn, vatGroups);
				err = mergeMan.dbSelect(out dtTodel);
				if (err != TzCommandError.eSUCCESS) 
					return err;
				// a nalezene smaz
				if (dtTodel.Rows.Count > 0)
				{
					var remover = new TzRemover(dtTodel);
					err = remover.Remove(TZ_CI, TZ_CI.ds_out);
					if (err != TzCommandError.eSUCCESS) 
						return err;
				}

                // Combines the VAT clones, rates, new VAT groups, period-group links and the
                // header into one DataSet, and merges all five tables in a single Import call.
                DataSet dsMerge = new DataSet();
                mergeTableVAT.ExportToDataSet(dsMerge);
                mergeTableVATRate.ExportToDataSet(dsMerge);
                newVATGroups.ExportToDataSet(dsMerge);
                mergeTableVATGroup.ExportToDataSet(dsMerge);
                dsMerge.Tables.Add(header.ExportToDataTable());

				TzDataManager man = new TzDataManager(TZ_CI, true);
				err = man.Import(TzImportKind.MergeByIDFIDOld, TzFilter.EmptyFilter | TzTable.VATPeriod | TzTable.VAT | 
																			TzTable.VATRates | TzTable.VATGroup | TzTable.VATPeriodGroup, 
																			dsMerge, false);
				if (err != TzCommandError.eSUCCESS)
					return err;

				// Reloads the saved group links with their period code, and the period's VAT codes
				// with their abbreviations. Group details arrive by code, and these tables turn
				// codes into ids.
				DataTable savedGroups = null;
				mergeMan.Table = TzTable.VATPeriodGroup;
				mergeMan.SelFlt = mergeMan.SelFlt.Empty | TzVATPeriodGroupFilter.VATPeriodGroupID;
				mergeMan.FrnFlt = mergeMan.FrnFlt.Empty | TzVATPeriodGroupFrnFilter.VATPeriodCode;
				mergeMan.Criteria.Add(TzVATPeriodGroupFilter.VATPeriodID, TzSQLOperator.Equal, header.ID);
				err = mergeMan.dbSelect(out savedGroups);
				if (err != TzCommandError.eSUCCESS)
					return err;

				DataTable existingVats = null;
				mergeMan.Table = TzTable.VAT;
				mergeMan.SelFlt = mergeMan.SelFlt.Empty | TzVATFilter.VATFID | TzVATFilter.VATCAbbreviation;
				mergeMan.Criteria.Add(TzVATFrnFilter.VATPeriodIdFrn, TzSQLOperator.Equal, header.ID);
				err = mergeMan.dbSelect(out existingVats);
				if (err != TzCommandError.eSUCCESS)
					return err;

				// All group details of the period are deleted and recreated from the input, so
				// details left out of the input disappear.
				mergeMan.Table = TzTable.VATGroupDetail;
				mergeMan.Criteria.Add(TzVATGroupDetailFrnFilter.VATPeriodID, TzSQLOperator.Equal, header.ID);
				err = mergeMan.dbDelete();
				if (err != TzCommandError.eSUCCESS)
					return err;

				foreach (TzDataRow vatGroupDetailRow in VATGroupDetail.Rows)
				{
					// Finds the group by code with DataTable.Select. Single quotes are doubled to
					// keep the filter a valid string literal; for example, a code O'K becomes
					// 'O''K'. An unknown group code returns eVatGroupNotFound, and an unknown VAT
					// code returns eVatNotFound.
					DataRow[] groupRows = savedGroups.Select("groupCode = '" + 
						vatGroupDetailRow[TzVATGroupDetailFrnFilter.VATPeriodGroupCode].StringTrimValue?.Replace("'", "''") + "'");
					if (groupRows.Length == 0)
						return TzCommandError.eVatGroupNotFound;
					DataRow[] existingVat = existingVats.Select("code = '" + 
						vatGroupDetailRow[TzVATGroupDetailFrnFilter.VATCode].StringTrimValue?.Replace("'", "''") + "'");
					if (existingVat.Length == 0)
						return TzCommandError.eVatNotFound;

					mergeMan.Table = TzTable.VATGroupDetail;
					// The new detail takes the key of the first matching group link and of the
					// first matching VAT code, read from the vatPeriodGroupID and vatID columns.
					mergeMan.DataRow[TzVATGroupDetailFilter.VATPeriodGroupFID].Value = groupRows[0]["vatPeriodGroupID"];
					mergeMan.DataRow[TzVATGroupDetailFilter.VATFID].Value = existingVat[0]["vatID"];
					err = mergeMan.dbInsert();
					if (err != TzCommandError.eSUCCESS)
						return err;
				}

                // Sends global client data to every connected session with the same client GUID,
                // then queues the cache clear.
                foreach (INetClient cl in TZ_CI.Server.FindClientsByClientGUID(TZ_CI.ClientGUID))
                {
                    ((TzNetClient)cl).SendGlobalClients(TZ_CI);
                }

				TZ_CI.QueueClearClientCache(false, true);
                return err;
            }

            /// <summary>
            /// Deletes one VAT period, but only when it is the client's latest period and the
            /// client has at least two. Afterwards the period is dropped from the client cache, the
            /// global VAT period moves to the previous period, and connected sessions of the client
            /// are notified.
            /// </summary>
            internal static TzCommandError bllDelete(TzNetClient TZ_CI)
			{
				TzCommandError err = TzCommandError.eSUCCESS;

				TzTable tblVATPeriod = TzTable.VATPeriod;
				string table = TzTableProvider.Instance.GetTableName(tblVATPeriod);
				
				err = TzDataManager.CheckInputValues(TZ_CI, tblVATPeriod, 1,
																	 TzFilter.EmptyFilter |
																	 TzVATPeriodFilter.VATPeriod);

				if (err != TzCommandError.eSUCCESS)
					return err;

				DataTable vat_in = TZ_CI.GetDataTableIn(tblVATPeriod);
				TzDataRow vp_dr = new TzDataRow((vat_in.Rows[0]));
				int vatPeriodId = vp_dr.ID;

				// 1 zjisti kolik period je aktualne v databazi
				TzDBManager man = new TzDBManager(TZ_CI, TzTable.VATPeriod);
				// Periods are listed oldest first by PeriodFrom, so the last row is the newest.
				man.SelFlt = man.SelFlt.Empty | TzVATPeriodFilter.VATPeriod;
				man.Criteria.Add(TzVATPeriodFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
				man.Order.Add(TzVATPeriodFilter.PeriodFrom);

				TzDataTable vatPeriodTable = null; 
				err = man.dbSelect(out vatPeriodTable);
				if (err != TzCommandError.eSUCCESS)
					return err;
				// The check that follows allows the delete only for the newest of two or more
				// periods. Example: with periods A, B, C in date order, C can be deleted but B
				// cannot, and a lone period can never be deleted.
				int count = vatPeriodTable.Rows.Count;

				// 2 zjisti, jestli je vatperiod posledni v tabulce
				if ((count <= 1) ||
					 ((count > 1) && (vatPeriodTable.Rows[count - 1].ID != vatPeriodId)))
					return TzCommandError.eVatPeriodNotLastDelete;

				TzRemover remove = new TzRemover(vat_in);
				err = remove.Remove(TZ_CI, TZ_CI.ds_out);
				if (err != TzCommandError.eSUCCESS)
					return err;

				ClientDataCache cl = TZ_CI.sqlHelper.ClientCache.GetData(TZ_CI.ClientGUID);

				//remove it from cache
				cl.VATPeriods.Find(vp => vp.ID == vatPeriodId);
				// Removes the deleted period id from the client's cached data.
				cl.DeleteVATPeriods(new List<int> { vatPeriodId });

				// 4 zmena global.vatperiod na predchozi vatperiod
				vatPeriodId = vatPeriodTable.Rows[count-2].ID;
				err = TZ_CI.SetGlobalVatPeriod(vatPeriodId, DateTime.MinValue);
				if (err != TzCommandError.eSUCCESS)
					return err;
				
				foreach (INetClient cl1 in TZ_CI.Server.FindClientsByClientGUID(TZ_CI.ClientGUID))
				{
					cl1.SendGlobalClients(TZ_CI);
				}
				TZ_CI.QueueClearClientCache(false, true);
				return err;
			}
			
			/// <summary>
			/// Deletes, for every client listed in the input, all VAT periods that start strictly
			/// after the given date. Each affected client must keep at least one period, or
			/// eVatPeriodZeroAfterDelete is returned. User-client links to deleted periods are
			/// moved to their client's newest remaining period. The cache is updated and the users'
			/// sessions are notified.
			/// </summary>
			internal static TzCommandError bllDeleteByDate(TzNetClient TZ_CI)
			{
				TzCommandError err = TzCommandError.eSUCCESS;

				TzTable tblVATPeriod = TzTable.VATPeriod;
				string table = TzTableProvider.Instance.GetTableName(tblVATPeriod);
				err = TzDataManager.CheckInputValues(TZ_CI, tblVATPeriod, 1,
					                                    TzFilter.EmptyFilter | TzVATPeriodFilter.PeriodFrom);

				if (err != TzCommandError.eSUCCESS)
					return err;

				err = TzDataManager.CheckInputValues(TZ_CI, TzTable.Client, -1,
					                                      TzFilter.EmptyFilter | TzClientFilter.ClientID);

				if (err != TzCommandError.eSUCCESS)
					return err;

				DataTable vat_in = TZ_CI.GetDataTableIn(tblVATPeriod);
				DataTable clients = TZ_CI.GetDataTableIn(TzTable.Client);
				TzDataRow vp_dr = new TzDataRow(vat_in.Rows[0]);
				DateTime periodFrom = vp_dr[TzVATPeriodFilter.PeriodFrom].DateValue; 

				// 2 zjistit periody po zadanem datu
				TzDBManager man = new TzDBManager(TZ_CI, TzTable.VATPeriod);
				man.SelFlt = man.SelFlt.Empty | TzVATPeriodFilter.VATPeriod | TzVATPeriodFilter.ClientFID;
				// Limits the search to the client ids found in the input Client table.
				man.Criteria.Add(TzVATPeriodFilter.ClientFID, TzSQLOperator.In, SQLTransaction.TableColumnToArray(clients, TzClientFilter.ClientID));
				man.Criteria.Add(TzVATPeriodFilter.PeriodFrom, TzSQLOperator.Greater, periodFrom);
				man.Order.Add(TzVATPeriodFilter.PeriodFrom);

				DataTable vatPeriodTable = null;
				err = man.dbSelect(out vatPeriodTable);
				if (err != TzCommandError.eSUCCESS)
					return err;
				int count = vatPeriodTable.Rows.Count;
				
				// User-client links that point at any of the doomed periods are collected before
				// the periods are removed.
				man.Table = TzTable.UserClient;
				man.SelFlt = man.SelFlt.All;
				man.Criteria.Add(TzUserClientFilter.VATPeriodID, TzSQLOperator.In, SQLTransaction.TableColumnToArray(vatPeriodTable, TzVATPeriodFilter.VATPeriod));
				
				TzDataTable userClient = null;
				err = man.dbSelect(out userClient);
				if (err != TzCommandError.eSUCCESS)
					return err;

				// When no period starts after the date, nothing is deleted and success is
				// returned.
				if (count == 0)
					return TzCommandError.eSUCCESS;

				// 4 smazat period
				TzRemover remove = new TzRemover(vatPeriodTable);
				err = remove.Remove(TZ_CI, TZ_CI.ds_out);
				if (err != TzCommandError.eSUCCESS)
					return err;

				var vatPeriodIds = new List<int>();
				foreach (int x in SQLTransaction.TableColumnToArray(vatPeriodTable,
					                                               TzVATPeriodFilter.VATPeriod))
				{
					vatPeriodIds.Add(x);
				}

				// Loads the clients that owned deleted periods and checks that each still has a
				// remaining period; this check runs after the removal.
				man.Table = TzTable.Client;
				man.SelFlt = man.SelFlt.All;
				man.Criteria.Add(TzClientFilter.ClientID, TzSQLOperator.In, SQLTransaction.TableColumnToArray(vatPeriodTable, TzVATPeriodFilter.ClientFID));
				TzDataTable clientTable = null;
				err = man.dbSelect(out clientTable);
				if (err != TzCommandError.eSUCCESS)
					return err;

				foreach (TzDataRow row in clientTable.Rows)
				{
					man.Table = TzTable.VATPeriod;
					man.SelFlt = man.SelFlt.Empty | TzVATPeriodFilter.VATPeriod;
					man.Criteria.Add(TzVATPeriodFilter.ClientFID, TzSQLOperator.Equal,
													 row[TzClientFilter.ClientID].IntValue);
					man.Order.Add(TzVATPeriodFilter.PeriodFrom, SortOrder.DESC);

					DataTable tbl = null;
					err = man.dbSelect(out tbl);
					if (err != TzCommandError.eSUCCESS)
						return err;

					if (tbl.Rows.Count == 0)
						return TzCommandError.eVatPeriodZeroAfterDelete;
				}

				// 6 zkusi zmenit globalni period u uzivatelu
				foreach (TzDataRow user in userClient.Rows)
				{
					// For each collected user link, takes the newest remaining period of that
					// user's client (descending order, row 0), or -1 when none is left, and writes
					// it into the link's VATPeriodID.
					man.Table = TzTable.VATPeriod;
					man.SelFlt = man.SelFlt.Empty | TzVATPeriodFilter.VATPeriod;
					man.Criteria.Add(TzVATPeriodFilter.ClientFID, TzSQLOperator.Equal,
													 user[TzUserClientFilter.ClientID].IntValue);
					man.Order.Add(TzVATPeriodFilter.PeriodFrom, SortOrder.DESC);

					DataTable tbl = null;
					err = man.dbSelect(out tbl);
					if (err != TzCommandError.eSUCCESS)
						return err;

					int vatPeriod = -1;
					if (tbl.Rows.Count > 0)
						vatPeriod = (int) tbl.Rows[0]["vatPeriodID"];

					man.Table = TzTable.UserClient;
					man.UpdFlt = man.UpdFlt.Empty | TzUserClientFilter.VATPeriodID;
					man.DataRow[TzUserClientFilter.VATPeriodID].Value = vatPeriod;
					man.Criteria.Add(TzUserClientFilter.ID, TzSQLOperator.Equal, user.ID);
					err = man.dbUpdate();
					if(err != TzCommandError.eSUCCESS)
						return err;
				}
				// nove globalni !
				man.Table = TzTable.UserClient;
				// Re-reads the user-client rows of the affected clients with the user login. The
				// login is used to find each user's connected sessions.
				man.SelFlt = man.SelFlt.All;
				man.FrnFlt = man.FrnFlt.Empty | TzUserClientFrnFilter.GlobalUserLogin;
				man.Criteria.Add(TzUserClientFilter.ClientID, TzSQLOperator.In, SQLTransaction.TableColumnToArray(vatPeriodTable, TzVATPeriodFilter.ClientFID));
				err = man.dbSelect(out userClient);
				if (err != TzCommandError.eSUCCESS)
					return err;

				// Drops all deleted period ids from the caller's cached client data in one call.
				var cl = TZ_CI.sqlHelper.ClientCache.GetData(TZ_CI.ClientGUID);
				cl.DeleteVATPeriods(vatPeriodIds);

				// A login that appears in several rows triggers the notification once per row.
				foreach (TzDataRow user in userClient.Rows)
				{
					foreach (INetClient cl1 in TZ_CI.Server.FindAllClientsByUserID(user[TzUserClientFrnFilter.GlobalUserLogin].StringTrimValue))
					{
						cl1.SendGlobalClients(TZ_CI);
					}
				}
				TZ_CI.QueueClearClientCache(false, true);
				return err;
			}
			
			/// <summary>
			/// Writes the input's VATPeriodLinkId onto the caller's current period,
			/// TZ_CI.VatPeriodID. The period id in the input row is not used to pick the target.
			/// </summary>
			internal static TzCommandError bllLinkVATReport(TzNetClient TZ_CI)
			{
				TzCommandError err = TzCommandError.eSUCCESS;

				TzTable tblVATPeriod = TzTable.VATPeriod;
				string table = TzTableProvider.Instance.GetTableName(tblVATPeriod);

				err = TzDataManager.CheckInputValues(TZ_CI, tblVATPeriod, 1,
																	 TzFilter.EmptyFilter |
																	 TzVATPeriodFilter.VATPeriodLinkId);

				if (err != TzCommandError.eSUCCESS)
					return err;

				DataTable vat_in = TZ_CI.GetDataTableIn(tblVATPeriod);
				TzDataRow vp_dr = new TzDataRow((vat_in.Rows[0]));
				Guid vatPeriodLinkId = vp_dr[TzVATPeriodFilter.VATPeriodLinkId].GuidValue;
				
				TzDBManager man = new TzDBManager(TZ_CI, TzTable.VATPeriod);
				man.DataRow[TzVATPeriodFilter.VATPeriodLinkId].Value = vatPeriodLinkId;
				man.UpdFlt = man.UpdFlt.Empty | TzVATPeriodFilter.VATPeriodLinkId;
				man.Criteria.Add(TzVATPeriodFilter.VATPeriod, TzSQLOperator.Equal, TZ_CI.VatPeriodID);
				err = man.dbUpdate();

				return err;
			}

			/// <summary>
			/// Returns all VAT periods of the caller's client. Any output table with the same name
			/// is removed first, so the fresh result replaces it instead of sitting beside it.
			/// </summary>
			internal static TzCommandError bllGet(TzNetClient TZ_CI)
			{
				TzCommandError err = TzCommandError.eSUCCESS;
				
				TzDBManager man = new TzDBManager(TZ_CI, false, null);
				man.Table = TzTable.VATPeriod;
				man.SelFlt = man.SelFlt.All;
				man.Criteria.Add(TzVATPeriodFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
				DataTable periodTable;
				err = man.dbSelect(out periodTable);

				if (err != TzCommandError.eSUCCESS)
					return err;

				if (TZ_CI.ds_out.Tables.Contains(periodTable.TableName))
					TZ_CI.ds_out.Tables.Remove(periodTable.TableName);
				TZ_CI.AddOutTable(periodTable, null, true);

				return err;
			}
		}

        /// <summary>
        /// Handlers for single VAT codes and their rates.
        /// </summary>
        internal class OnMDVat : SQLTransaction
        {
			/// <summary>
			/// Returns the client's VAT codes for one period through the VATWithDynamicActivityCode
			/// view. The period defaults to the session's period. A Settings "date" value picks the
			/// newest period starting on or before that date, and a Settings "vatPeriodId"
			/// overrides both. A period id of -1 adds no period criterion.
			/// </summary>
			internal static TzCommandError bllGet(TzNetClient TZ_CI)
			{
				TzCommandError err;
				int targetPeriodIdToQuery = TZ_CI.VatPeriodID;

				var man = new TzDBManager(TZ_CI, false, null);

				if (TZ_CI.ds_in.Tables.Contains("Settings") && 
					TZ_CI.ds_in.Tables["Settings"].Columns.Contains("date"))
				{
					// Only the first Settings row is read, and its date column must hold a
					// DateTime for the cast.
					DateTime dateVal = (DateTime)TZ_CI.ds_in.Tables["Settings"].Rows[0]["date"];
					
					man.Table = TzTable.VATPeriod;
					man.SelFlt = man.SelFlt.Empty | TzVATPeriodFilter.VATPeriod;
					man.Criteria.Add(TzVATPeriodFilter.PeriodFrom, TzSQLOperator.LessOrEqual, dateVal);
					man.Criteria.Add(TzVATPeriodFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
					man.Order.Add(TzVATPeriodFilter.PeriodFrom, SortOrder.DESC);
					// TopValue 1 with descending order picks the newest period not after the date.
					// Example: periods starting on days 1, 90 and 180 with a date on day 120 give
					// the day-90 period. When none qualifies, the session period stays.
					man.TopValue = 1;

					TzDataTable periodBase;
					err = man.dbSelect(out periodBase);
					if (err != TzCommandError.eSUCCESS)
						return err;

					if (periodBase.Rows.Count > 0)
					{
						targetPeriodIdToQuery = periodBase.Rows[0].ID;
					}
				}

				if (TZ_CI.ds_in.Tables.Contains("Settings") && 
					TZ_CI.ds_in.Tables["Settings"].Columns.Contains("vatPeriodId"))
				{
					// This check runs after the date lookup, so an explicit vatPeriodId always
					// wins.
					targetPeriodIdToQuery = (int)TZ_CI.ds_in.Tables["Settings"].Rows[0]["vatPeriodId"];
				}

				man.Table = TzTable.VAT;
				man.Criteria.Add(TzVATFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);

				if(targetPeriodIdToQuery != -1)
					man.Criteria.Add(TzVATFrnFilter.VATPeriodIdFrn, TzSQLOperator.Equal, targetPeriodIdToQuery);

				// The VAT period parameter uses the session period, even when the target period
				// above was changed.
				man.SetParam(TzFieldParam.VATPeriodParam, TZ_CI.VatPeriodID);

				TzDBDataViewManager view = null;

				var viewType = TzDataViewEnum.VATWithDynamicActivityCode;
				err = TzDBDataViewManager.GetInstance(TZ_CI, viewType, ref view);
				if (err != TzCommandError.eSUCCESS)
					return err;
				
				// The view sets up the manager first. PeriodFrom is then added to the existing
				// foreign filter, so it is included alongside the view's own fields.
				view.FillDBManager(man, true);
				
				man.FrnFlt = man.FrnFlt | TzVATFrnFilter.PeriodFrom;

				DataTable results = null;
				err = view.FillDBTable(man, ref results);
				if (err != TzCommandError.eSUCCESS)
					return err;

				TZ_CI.AddOutTable(results, null, true);
				return err;
			}
			
			/// <summary>
			/// Puts the table built by GetAllRates into the output.
			/// </summary>
			internal static TzCommandError bllGetAllRates(TzNetClient TZ_CI)
			{
				TzDataTable resultTable;
				var err = GetAllRates(TZ_CI, out resultTable);
				if (err != TzCommandError.eSUCCESS)
					return err;

				TZ_CI.AddOutTable(resultTable);
				return err;
			}

			/// <summary>
			/// Builds a VAT-shaped table from every rate row of the client, across all periods, so
			/// a VAT code appears once per period it has a rate in. Each row maps rate columns onto
			/// VAT fields: accountCode goes to VATCode and dateFrom goes to PeriodFrom. dtVat is
			/// created before the query, so the out value is an empty table when the select fails.
			/// </summary>
			internal static TzCommandError GetAllRates(TzNetClient TZ_CI, out TzDataTable dtVat)
			{
				var err = TzCommandError.eSUCCESS;
				dtVat = new TzDataTable(TzTable.VAT);

				TzDBManager table = new TzDBManager(TZ_CI, false, null);
				table.Table = TzTable.VATRates;
				table.SelFlt = table.SelFlt.All;
				table.FrnFlt = table.FrnFlt.Empty | TzVATRateFrnFilter.rowID | TzVATRateFrnFilter.AccountFID | 
                                                    TzVATRateFrnFilter.AcquisitionAccountFID |
					                                TzVATRateFrnFilter.Code | TzVATRateFrnFilter.Description;
				table.Criteria.Add(TzVATRateFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);

				DataTable temp;
				err = table.dbSelect(out temp);
				if (err != TzCommandError.eSUCCESS) 
					return err;

				foreach (DataRow row in temp.Rows)
				{
					TzDataRow vatRow = dtVat.AddNewRow();
					vatRow[TzVATFilter.VATFID].Value = row["vatFID"];
					vatRow[TzVATFrnFilter.VATAccountFID].Value = row["accountFID"];
					vatRow[TzVATFrnFilter.VATAcqAccountFID].Value = row["acquisitionAccountFID"];
					vatRow[TzVATFilter.VATCAbbreviation].Value = row["code"];
					vatRow[TzVATFilter.VATCDescription].Value = row["description"];
					vatRow[TzVATFilter.VATIsIn].Value = row["isInclusive"];
					vatRow[TzVATFrnFilter.VATInputTax].Value = row["isInputTax"];
					vatRow[TzVATFrnFilter.VATQuote].Value = row["quote"];
					vatRow[TzVATFrnFilter.VATRate].Value = row["rate"];
					vatRow[TzVATFrnFilter.VATPeriodIdFrn].Value = row["vatPeriodFID"];
					vatRow[TzVATFrnFilter.VATCode].Value = row["accountCode"];
                    vatRow[TzVATFrnFilter.PeriodFrom].Value = row["dateFrom"];
				}

				return err;
			}	

			/// <summary>
			/// Loads the VAT periods (ordered by start), the group details and the VAT codes of
			/// another client, found by GUID. VAT codes are ordered by abbreviation, then period
			/// start. If no database is found for the GUID, the handler returns success with no
			/// output tables.
			/// </summary>
			internal static TzCommandError bllGetByClientID(TzNetClient TZ_CI)
			{
				TzCommandError err = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, "Client", 1,
					new object[]{ "clientGUID", "System.Guid" });
				if (err != TzCommandError.eSUCCESS) return err;
				// DataRow lookup by name falls back to a case-insensitive match, so "clientGuid"
				// finds the checked clientGUID column.
				Guid clGuid = (Guid)TZ_CI.ds_in.Tables["Client"].Rows[0]["clientGuid"];
				ObbenixDB clientDB = TZ_CI.sqlHelper.FindDB(clGuid);
				//if not found, instead of null, return success code and empty payload
				if (clientDB == null)
					return TzCommandError.eSUCCESS;
				err = TZ_CI.sqlHelper.InitSQL(clientDB, null, true, null, false, false, true, null,
					true, false);
				if (err != TzCommandError.eSUCCESS) return err;
				int clientId = TZ_CI.sqlHelper.ClientCache.FindClient(clGuid).ID;

				TzDBManager man = new TzDBManager(TZ_CI, false, null);
				TzCommandError res;
				man.Table = TzTable.VATPeriod;
				// XOR takes ClientFID out of the all-columns filter; every row would carry the
				// same clientId anyway.
				man.SelFlt = man.SelFlt.All ^ TzVATPeriodFilter.ClientFID;
				man.Criteria.Add(TzVATPeriodFilter.ClientFID,TzSQLOperator.Equal, clientId);
				man.Order.Add(TzVATPeriodFilter.PeriodFrom);
				DataTable vatPeriod;
				res = man.dbSelect(out vatPeriod);
				if (res != TzCommandError.eSUCCESS) return res;

				man.Table = TzTable.VATGroupDetail;
				man.SelFlt = man.SelFlt.All;
				man.FrnFlt = man.FrnFlt.Empty | TzVATGroupDetailFrnFilter.VATPeriodGroupCode | 
					TzVATGroupDetailFrnFilter.VATCode | TzVATGroupDetailFrnFilter.VATPeriodID;
				man.Criteria.Add(TzVATGroupDetailFrnFilter.ClientFK, TzSQLOperator.Equal, clientId);
				DataTable taxGroups;
				res = man.dbSelect(out taxGroups);
				if (res != TzCommandError.eSUCCESS) return res;

				man.Table = TzTable.VAT;
				man.SelFlt = man.SelFlt.All ^ TzVATFilter.ClientFID;
				man.FrnFlt = man.FrnFlt.Empty | TzVATFrnFilter.VATRate | TzVATFrnFilter.VATQuote |
					TzVATFrnFilter.VATInputTax | TzVATFrnFilter.VATCode | TzVATFrnFilter.PeriodFrom |
					TzVATFrnFilter.VATPeriodIdFrn;
				man.Criteria.Add(TzVATFilter.ClientFID, TzSQLOperator.Equal, clientId);
				man.Order.Add(TzVATFilter.VATCAbbreviation);
				man.Order.Add(TzVATFrnFilter.PeriodFrom);
				DataTable tax;
				res = man.dbSelect(out tax);
				if (res != TzCommandError.eSUCCESS) return res;

				TZ_CI.AddOutTable(vatPeriod, null, true);
				TZ_CI.AddOutTable(taxGroups, null, true);
				TZ_CI.AddOutTable(tax, null, true);
				return res;
			}
			
			/// <summary>
			/// Saves one VAT code together with its rate for the session's current period. A new
			/// code (ID -1) gets a fresh rate row. An existing code must have exactly one rate in
			/// that period, or eVatPeriodMissingRates is returned. Both rows are merged by Import,
			/// and the saved code is reloaded with all its foreign fields into the output.
			/// </summary>
			internal static TzCommandError bllSave(TzNetClient TZ_CI)
			{
				TzCommandError err = TzCommandError.eSUCCESS;
				DataSet ds_in = TZ_CI.ds_in;
				DataSet ds_out = TZ_CI.ds_out;

				TzDBManager manager = new TzDBManager(TZ_CI, false, null);

				string table = TzTableProvider.Instance.GetTableName(TzTable.VAT);
				// Checks the types of the VAT input columns; code and description also carry
				// length arguments.
				err = SQLTransaction.CheckOnInputValues(ds_in, table, 1,
					new object[]{"vatID", "System.Int32",
					"vatPeriodFID", "System.Int32",
					"code", "System.String", 22, 1,
					"description", "System.String", 80,
					"accountFID", "System.Int32",
					"acquisitionAccountFID", "System.Int32",
					"isInclusive", "System.Boolean", 
					"isInputTax", "System.Boolean",
					"rate", "System.Decimal", 
					"quote", "System.Decimal"});

				if (err != TzCommandError.eSUCCESS)
					return err;

				TzDataTable vat = new TzDataTable(TzTable.VAT, ds_in);
				TzDataRow drVat = vat.Rows[0];
				TzDataRow drVatRate = null;
				int vatID = drVat.ID;
				int vatPeriodID = TZ_CI.VatPeriodID;

                bool isNew = (vatID == -1);
                
                if (isNew)
				{
					// A new code enters the import with ID 0, and its rate row's VatFID is set
					// from that same value.
					drVat.ID = 0;
					drVatRate = new TzDataRow(TzTable.VATRates);
					drVatRate[TzVATRateFilter.Rate].Value = drVat[TzVATFrnFilter.VATRate].Value;
					drVatRate[TzVATRateFilter.Quote].Value = drVat[TzVATFrnFilter.VATQuote].Value;
					drVatRate[TzVATRateFilter.AccountFID].Value = drVat[TzVATFrnFilter.VATAccountFID].Value;
					drVatRate[TzVATRateFilter.AcquisitionAccountFID].Value = drVat[TzVATFrnFilter.VATAcqAccountFID].Value;
					drVatRate[TzVATRateFilter.IsInputTax].Value = drVat[TzVATFrnFilter.VATInputTax].Value;
					drVatRate[TzVATRateFilter.VatFID].Value = drVat.ID;
					drVatRate[TzVATRateFilter.VatPeriodFID].Value = vatPeriodID;
				}
				else
				{
					manager.Table = TzTable.VATRates;
					manager.SelFlt = manager.SelFlt.All;
					manager.FrnFlt = manager.FrnFlt.Empty;
					manager.Criteria.Add(TzVATRateFilter.VatFID, TzSQLOperator.Equal, vatID);
					manager.Criteria.Add(TzVATRateFilter.VatPeriodFID, TzSQLOperator.Equal, vatPeriodID);
					TzDataTable rates = null;
					err = manager.dbSelect(out rates);

					if (err != TzCommandError.eSUCCESS)
						return err;

					// Zero or more than one rate for this code and period both stop the save.
					if (rates.Rows.Count != 1)
						return TzCommandError.eVatPeriodMissingRates;
					
					drVatRate = rates.Rows[0];
					drVatRate[TzVATRateFilter.Rate].Value = drVat[TzVATFrnFilter.VATRate].Value;
					drVatRate[TzVATRateFilter.Quote].Value = drVat[TzVATFrnFilter.VATQuote].Value;
					drVatRate[TzVATRateFilter.AccountFID].Value = drVat[TzVATFrnFilter.VATAccountFID].Value;
					drVatRate[TzVATRateFilter.AcquisitionAccountFID].Value = drVat[TzVATFrnFilter.VATAcqAccountFID].Value;
					drVatRate[TzVATRateFilter.IsInputTax].Value = drVat[TzVATFrnFilter.VATInputTax].Value;
                }
				var ds = new DataSet();
				ds.Tables.Add(drVat.ExportToDataTable());
				ds.Tables.Add(drVatRate.ExportToDataTable());
				TzDataManager man = new TzDataManager(TZ_CI, true);
				err = man.Import(TzImportKind.MergeByIDFIDOld, TzFilter.EmptyFilter | TzTable.VAT | TzTable.VATRates, ds, false);
				if (err != TzCommandError.eSUCCESS)
					return err;

				// The id to reload comes from the import's VAT manager LastID, not from the input
				// row.
				vatID = ((TzVATManager)man.GetManager(TzTable.VAT)).LastID;
				DataTable vatOut = null;
				manager.Table = TzTable.VAT;
				manager.SelFlt = manager.SelFlt.All;
				manager.FrnFlt = manager.FrnFlt.All;
				manager.Criteria.Add(TzVATFilter.VATFID, TzSQLOperator.Equal, vatID);
				manager.Criteria.Add(TzVATFrnFilter.VATPeriodIdFrn, TzSQLOperator.Equal, vatPeriodID);
				manager.SetParam(TzFieldParam.VATPeriodParam, vatPeriodID);
				err = manager.dbSelect(out vatOut);
				if (err != TzCommandError.eSUCCESS)
					return err;

				// The reloaded table is added straight to ds_out, not through AddOutTable.
				ds_out.Tables.Add(vatOut);
                TZ_CI.QueueClearClientCache(false, true);

                return err;
			}

			/// <summary>
			/// Removes the VAT rows given in the input through TzRemover and, on success, echoes
			/// them back in the output.
			/// </summary>
			internal static TzCommandError bllDelete(TzNetClient TZ_CI)
			{
				TzCommandError err = TzCommandError.eSUCCESS;
				DataSet ds_in = TZ_CI.ds_in;
				DataSet ds_out = TZ_CI.ds_out;
				string table = TzTableProvider.Instance.GetTableName(TzTable.VAT);
				DataTable invat = ds_in.Tables[table];
				TzRemover rem = new TzRemover(invat);
				err = rem.Remove(TZ_CI, TZ_CI.ds_out);

				if (err != TzCommandError.eSUCCESS)
					return err;

				// A copy is added because a DataTable can belong to only one DataSet, and invat
				// already belongs to ds_in.
				ds_out.Tables.Add(invat.Copy());
				TZ_CI.QueueClearClientCache(false, true);
				return TzCommandError.eSUCCESS;
			}

			/// <summary>
			/// Exports the client's VAT periods, VAT codes, banks, accounts, analytical entries,
			/// symbols, currencies and transfer accounts in EditForm form, including all system
			/// data. It then imports the same data back with the MergeByIDFIDOld merge. Validation
			/// is off, and the error handling is set to Cancel.
			/// </summary>
			internal static TzCommandError bllVATVerify(TzNetClient TZ_CI)
			{
				var err = TzCommandError.eSUCCESS;
				var exportSettings = new TzExportSettings();
				exportSettings.ExportKind = TzExportKind.EditForm;
				exportSettings.TableFilter = TzFilter.EmptyFilter | TzTable.VATPeriod | TzTable.VAT | TzTable.Bank |
					TzTable.Account | TzTable.Analytical | TzTable.Symbol | TzTable.Currency | TzTable.TransAccount;
				exportSettings.SystemDataState = IxtaVik.Shared.CheckState.All;

				var man = new TzDataManager(TZ_CI, false);
				man.withValidation = false;
				man.clientID = TZ_CI.ClientID;
				man.systemDataState = IxtaVik.Shared.CheckState.All;
				man.errHandling = TzDataManager.ErrorHandling.Cancel;

				// The exported DataSet lives only for this round trip and is disposed when the
				// block ends.
				using (DataSet ds = new DataSet())
				{
					err = man.Export(exportSettings, ds);
					if (err != TzCommandError.eSUCCESS)
						return err;

					err = man.Import(TzImportKind.MergeByIDFIDOld, exportSettings.TableFilter, ds, false);
					if (err != TzCommandError.eSUCCESS)
						return err;
				}

				return err;
			}
        }

        /// <summary>
        /// Declares no members; it only derives from SQLTransaction.
        /// </summary>
        internal class OnMDVatGroupDetail : SQLTransaction
        {
        }
    }
}
