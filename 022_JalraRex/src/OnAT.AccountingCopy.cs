/*
 * Copies accounting transactions: bllSaveTransactions takes the client's input DataSet
 * (Transaction and Posting, plus optional Invoice, TransactionLink and RecurrentTransactionLink).
 * It passes every transaction row through TransactionRowProcessing to settle fiscal year, number
 * range and document number, then imports everything in one Copy import. After that it re-saves
 * the payment data of postings tied to the copied invoices and returns a UserSettings table.
 * TransactionRowProcessing can also be called alone, and a caller may pass a shared dictNumbers
 * cache so number ranges stay consistent across rows. FindTransactionLinkTable is a standalone
 * lookup of links touching one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using IxtaVik;

namespace JalraRex;
internal partial class OnAT : SQLTransaction
{

	
	/// <summary>
	/// Selects all TransactionLink columns where the client is on either side of the link and the
	/// transaction is either origin or linked; the return value is the dbSelect error code.
	/// </summary>
	internal static TzCommandError FindTransactionLinkTable(INetClient TZ_CI, Guid transactionID, ref DataTable dt_TransactionLink)
	{
		TzCommandError tzCmdErr;
		TzDBManager manager;
		tzCmdErr = TzCommandError.ec_Success;

		manager = new TzDBManager(TZ_CI) { Table = TzTable.TransactionLink };
		manager.SelFlt = manager.SelFlt.All;

			// The two bracketed groups keep each Or pair together, so the And joins "client
			// matches" with "transaction matches".
			manager.Criteria.BeginGroup();
				manager.Criteria.Add(TzTransactionLinkFrnFilter.clientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID); //filtro
				manager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
				manager.Criteria.Add(TzTransactionLinkFrnFilter.linkedClientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID);
			manager.Criteria.EndGroup();
				manager.Criteria.GroupOperator(TzSQLGroupOperator.And);
			manager.Criteria.BeginGroup();
				manager.Criteria.Add(TzTransactionLinkFilter.originTransactionFID, TzSQLOperator.EqualTo, transactionID); //filtro
				manager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
				manager.Criteria.Add(TzTransactionLinkFilter.linkedTransactionFID, TzSQLOperator.EqualTo, transactionID);
			manager.Criteria.EndGroup();
		dt_TransactionLink = null;
		tzCmdErr = manager.dbSelect(out dt_TransactionLink);

		return tzCmdErr;
	} //End FindTransactionLinkTable

	/// <summary>
	/// Serve solo per la procedura di copia contabilita'
	/// </summary>
	internal static TzCommandError bllSaveTransactions(TzNetClient TZ_CI)
	{
		TzCommandError tzCmdErr = TzCommandError.ec_Success;
		DataSet inData = TZ_CI.ds_in;
		TzDBManager dbm = new TzDBManager(TZ_CI);
		TzDataTable dt_Transaction = new TzDataTable(inData.Tables["Transaction"]);
		TzDataTable dt_Posting = new TzDataTable(inData.Tables["Posting"]);
		TzDataTable dt_Invoice = null;
		TzDataTable dt_TransactionLink = null;
		TzDataTable dt_RecurrentTransactionLink = null;

		// The RecurrentTransactionLink table is used only if it passes the check for every column
		// of its filter except Period, which the XOR removes from the full set.
		if (TzDataManager.CheckOptionalInputValues(TZ_CI, TzTable.RecurrentTransactionLink, -1, new TzFilter(typeof(TzRecurrentTransactionLinkFilter)).All ^ TzRecurrentTransactionLinkFilter.Period) == TzCommandError.ec_Success)
			dt_RecurrentTransactionLink = new TzDataTable(inData.Tables["RecurrentTransactionLink"]);

		TzDataTable dt_ReportTransaction = null;
		// IS SET: se l'input prevede una tabella TransactionLink
		if (CheckOnOptionalInputValues(TZ_CI.ds_in, "TransactionLink", -1, "originTransactionFID", "System.Guid", "linkedTransactionFID", "System.Guid") == TzCommandError.ec_Success)
			dt_TransactionLink = new TzDataTable(inData.Tables["TransactionLink"]);

		if (inData.Tables.Contains("Invoice"))
			dt_Invoice = new TzDataTable(inData.Tables["Invoice"]);

		TzDataRow drTes;
		// Copy case, only for a single input transaction: the GUID in copyOfFiscalYearFID is
		// treated as the old transaction ID. The row gets a fresh ID, all postings and the first
		// invoice row are re-pointed to it, and a ReportTransaction row records the new→old pair.
		if (dt_Transaction.Rows.Count == 1 && dt_Transaction.Rows[0][TzTransactionFrnFilter.copyOfFiscalYearFID].GuidValue != Guid.Empty)
		{
			Guid newTransID = Guid.NewGuid();
			Guid oldTransID = dt_Transaction.Rows[0][TzTransactionFrnFilter.copyOfFiscalYearFID].GuidValue;
			dt_Transaction.Rows[0][TzTransactionFilter.ID].Value = newTransID;

			foreach (TzDataRow dr in dt_Posting.Rows)
			{
				dr[TzPostingFilter.transactionFID].Value = newTransID;
			}
			if (dt_Invoice != null)
			{
				dt_Invoice.Rows[0][TzInvoiceFilter.transactionFID].Value = newTransID;
			}

			dt_ReportTransaction = new TzDataTable(TzTable.ReportTransaction);
			drTes = dt_ReportTransaction.NewRow();

			drTes[TzReportTransactionFilter.originTransactionFID].Value = newTransID;
			drTes[TzReportTransactionFilter.linkedTransactionFID].Value = oldTransID;
			dt_ReportTransaction.Rows.Add(drTes);

		}

		// cache usabile per evitare chiamate a db non necessarie
		Dictionary<int, TzTransactionNumberArray> dictNumbers = new Dictionary<int, TzTransactionNumberArray>();



		// aggiusta numeratrici
		Dictionary<Guid, TzDataRow> cacheTransDecurt = new Dictionary<Guid, TzDataRow>();
		// Each row is cached by its Guid for the docDate lookup in the posting loop. All rows
		// share dictNumbers, so numbers taken from a range by one row stay taken for the next. The
		// first failure aborts before anything is imported.
		foreach (TzDataRow dr in dt_Transaction.Rows)
		{
			cacheTransDecurt[dr.Guid] = dr;
			tzCmdErr = TransactionRowProcessing(TZ_CI, dr, null, dictNumbers);
			if (tzCmdErr != TzCommandError.ec_Success)
				return tzCmdErr;
		} // End foreach (TzDataRow dr in dt_Transaction.Rows)

		// Invoice and TransactionLink go into the DataSet without a bit in inFlt. Only
		// Transaction, plus ReportTransaction and RecurrentTransactionLink when present, are
		// flagged in the filter.
		DataSet ds_Export = new DataSet();
		ds_Export.Tables.Add(dt_Transaction.Export());
		ds_Export.Tables.Add(dt_Posting.Export());

		if (dt_Invoice != null)
			ds_Export.Tables.Add(dt_Invoice.Export());

		if (dt_TransactionLink != null)
			ds_Export.Tables.Add(dt_TransactionLink.Export());

		TzDataManager TDM = new TzDataManager(TZ_CI, true);
		TzFilter inFlt = TzFilter.EmptyFilter | TzTable.Transaction;

		if (dt_ReportTransaction != null)
		{
			ds_Export.Tables.Add(dt_ReportTransaction.Export());
			inFlt |= TzTable.ReportTransaction;

		}

		if (dt_RecurrentTransactionLink != null)
		{
			ds_Export.Tables.Add(dt_RecurrentTransactionLink.Export());
			inFlt |= TzTable.RecurrentTransactionLink;

		}

		tzCmdErr = TDM.Import(TzImportKind.Copy, inFlt, ds_Export, false);
		if (tzCmdErr != TzCommandError.ec_Success)
			return tzCmdErr;
		ds_Export.Dispose();
		ds_Export = null;

		// Warnings stay on unless ValuationSettings has exactly one row with a withWarnings
		// column.
		var withWarnings = true;
		var vsTable = inData.Tables["ValuationSettings"];

		if (vsTable != null && vsTable.Rows.Count == 1 && vsTable.Columns.Contains("withWarnings"))
			withWarnings = (bool)inData.Tables["ValuationSettings"].Rows[0]["withWarnings"];


		Guid primaNota, originalID;
		// Only postings tied to an invoice other than their own transaction, with zero VAT and
		// non-zero debit, need payment rework. Their docDate comes from cacheTransDecurt, so the
		// posting's transactionFID must be one of the input transaction rows.
		foreach (TzDataRow dr in dt_Posting.Rows)
		{
			originalID = dr[TzPostingFilter.invoiceFID].GuidValue;
			primaNota = dr[TzPostingFilter.transactionFID].GuidValue;
			if (primaNota != originalID)
			{
				if (originalID != Guid.Empty && dr[TzPostingFilter.VAT].DecimalValue == 0 && dr[TzPostingFilter.debit].DecimalValue != 0)
				{
					DateTime docDate = cacheTransDecurt[primaNota][TzTransactionFilter.docDate].DateValue;
					// trovo le righe degli effetti che sono legati a quella scadenza
					dbm.Table = TzTable.Posting;
					// Finds distinct transactions of other postings on the same invoice, with
					// docDate on or after this one, stateFID 4 and not cancelled, reading
					// paymentTypeID and toPay as well.
					dbm.SelFlt = dbm.SelFlt.Empty | TzPostingFilter.transactionFID;
					dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.paymentTypeID | TzPostingFrnFilter.toPay;
					dbm.Criteria.Add(TzPostingFrnFilter.docDate, TzSQLOperator.GreaterOrEqualThan, docDate);
					dbm.Criteria.Add(TzPostingFrnFilter.stateFID, TzSQLOperator.EqualTo, 4);
					dbm.Criteria.Add(TzPostingFrnFilter.isCancelled, TzSQLOperator.EqualTo, false);
					dbm.Criteria.Add(TzPostingFilter.invoiceFID, TzSQLOperator.EqualTo, originalID);
					tzCmdErr = dbm.dbSelectDistinct(out TzDataTable dt_Re);
					if (tzCmdErr != TzCommandError.ec_Success)
						return tzCmdErr;

					foreach (TzDataRow re in dt_Re.Rows)
					{
						// With warnings on, the first match stops the method with ec_FLOALERT
						// after the import has already run. The adjustment below is reached only
						// when the caller set withWarnings to false.
						if (withWarnings)
						{
							return TzCommandError.ec_FLOALERT;
						}

						primaNota = re[TzPostingFilter.transactionFID].GuidValue;
						DataTable dt_Scadenzario = null;
						DataTable dt_Sospesi = null;
						DataTable dt_Effetti = null;
						DataTable dt_BachEff = null;
						DataTable dt_Cheque = null;
						// Loads the payment detail tables of the matched transaction; only the
						// Scadenzario and Sospesi tables are sent to SavePayment.
						tzCmdErr = OnPayment.GetPaymentDetail(TZ_CI, primaNota, true, ref dt_Scadenzario, ref dt_Sospesi, ref dt_Effetti, ref dt_BachEff, ref dt_Cheque);
						if (tzCmdErr != TzCommandError.ec_Success)
							return tzCmdErr;


						// sistemo l'importo della singola scadenza toPay passato dall'effetto
						foreach (DataRow dRowScad in dt_Sospesi.Rows)
							if ((Guid)dRowScad["invoiceFID"] == originalID)
							{
								// For suspended rows of this invoice, the posting's exchange rate
								// becomes paymentRate, and toPayKC is recomputed from toPay with
								// that rate.
								dRowScad["paymentRate"] = dr[TzPostingFilter.exchangeRate].Value;
								dRowScad["toPayKC"] = TzFormat.CalcAmount((decimal)dRowScad["toPay"], dr[TzPostingFilter.exchangeRate].DecimalValue, decimal.One, false);
							}


						// SavePayment reads the client's own datasets, so they are emptied and
						// refilled. inData is this same ds_in, so the original input tables are no
						// longer in it from here on.
						TZ_CI.ds_in.Tables.Clear();
						TZ_CI.ds_out.Tables.Clear();
						// simulo i passi di opentype
						dbm.Table = TzTable.Transaction;
						dbm.SelFlt = dbm.SelFlt.All;
						dbm.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.EqualTo, primaNota);
						tzCmdErr = dbm.dbSelect(out TzDataTable dt_Tes);
						if (tzCmdErr != TzCommandError.ec_Success)
							return tzCmdErr;


						// For payment type 3 the PaymentRun rows of the transaction are also sent.
						if (re[TzPostingFrnFilter.paymentTypeID].IntValue == 3)
						{
							dbm.Table = TzTable.PaymentRun;
							dbm.SelFlt = dbm.SelFlt.All;
							dbm.Criteria.Add(TzPaymentRunFilter.transactionFID, TzSQLOperator.EqualTo, primaNota);
							tzCmdErr = dbm.dbSelect(out DataTable dt_BachRiba);
							if (tzCmdErr != TzCommandError.ec_Success)
								return tzCmdErr;
							TZ_CI.ds_in.Tables.Add(dt_BachRiba);
						}

						// The input set for SavePayment is Scadenzario, Sospesi and the
						// transaction row. It is cleared again after each save so the next matched
						// transaction starts empty.
						TZ_CI.ds_in.Tables.Add(dt_Scadenzario);
						TZ_CI.ds_in.Tables.Add(dt_Sospesi);
						dt_Tes.ExportToDataSet(TZ_CI.ds_in);
						tzCmdErr = OnPayment.SavePayment(TZ_CI.ds_in, TZ_CI.ds_out, TZ_CI);
						if (tzCmdErr != TzCommandError.ec_Success)
							return tzCmdErr;
						TZ_CI.ds_in.Tables.Clear();
						TZ_CI.ds_out.Tables.Clear();
					}
				}
			}
		}
		// Returns the last transaction ID and isLastInsert from the import's transaction manager.
		// The row is created before the columns, and columns added later start as DBNull until
		// set.
		TzTransactionManager tManager = TDM.GetManager(TzTable.Transaction) as TzTransactionManager;
		DataTable us = new DataTable("UserSettings");
		us.Rows.Add(us.NewRow());
		us.Columns.Add("previousTransactionFID", typeof(Guid));
		us.Columns.Add("lastTransactionFID", typeof(Guid));
		us.Columns.Add("isLastInsert", typeof(Boolean));
		us.Rows[0]["lastTransactionFID"] = tManager.lastTransactionID;
		us.Rows[0]["previousTransactionFID"] = Guid.Empty;
		us.Rows[0]["isLastInsert"] = tManager.isLastInsert;

		TZ_CI.AddOutTable(us, null, true);

		return tzCmdErr;
	}

	/// <summary>
	/// checks if the fiscal year of the passed date is the correct one
	/// if not it finds the correct FY
	/// </summary>
	internal static TzCommandError TransactionRowProcessing(TzNetClient TZ_CI, TzDataRow dr_Transaction, Enum defEnum, Dictionary<int,TzTransactionNumberArray> dictNumbers = null)
	{
		// Without a shared cache each call builds its own, so numbers reserved here are not seen
		// by other calls.
		if (dictNumbers == null)
		{
			dictNumbers = new Dictionary<int, TzTransactionNumberArray>();
		}
		TzCommandError tzCmdErr = TzCommandError.ec_Success;
		TzDBManager dbm = new TzDBManager(TZ_CI);

		TzDataTable dt_NewFy;
		TzDataTable dt_Tmp;


		// A fiscalYearFID of -1 falls back to the client's default fiscal year.
		int fiscalYearID = dr_Transaction[TzTransactionFilter.fiscalYearFID].IntValue;
		if (fiscalYearID == -1)
			fiscalYearID = TZ_CI.FiscalYearID;   // mi da il valore di default

		int docNum = dr_Transaction[TzTransactionFilter.documentNumber].IntValue;
		DateTime docDate = dr_Transaction[TzTransactionFilter.docDate].DateValue;
		bool shiftIfUsed = dr_Transaction[TzTransactionFrnFilter.applyShift].BooleanValue;
		DateTime currentFYStartDate = DateTime.MinValue;
		DateTime currentFYEndDate = DateTime.MinValue;
		DateTime setFYStartDate = DateTime.MinValue;
		DateTime setFYEndDate = DateTime.MinValue;

		// GetDates fills the start and end dates used below to test whether docDate lies inside
		// the current fiscal year.
		tzCmdErr = GetDates(TZ_CI, ref currentFYStartDate, ref currentFYEndDate, ref setFYStartDate, ref setFYEndDate, fiscalYearID);
		if (tzCmdErr != TzCommandError.ec_Success)
			return tzCmdErr;

		// With no document number given, orderCopyMode is turned off.
		if (docNum == -1)
			dr_Transaction[TzTransactionFrnFilter.orderCopyMode].Value = false;
		int rangeForShift = dr_Transaction[TzTransactionFrnFilter.copyOfNumRangeFID].IntValue;

		// A docDate after the fiscal year is resolved here only for OpenType and SaveData. Other
		// commands reset the range so GetByDocDateAndDocNum decides below.
		if (docDate > currentFYEndDate)
		{
			if (TZ_CI.Cmd == TzCommand.OpenType || TZ_CI.Cmd == TzCommand.SaveData)
			{
				dbm.Table = TzTable.FiscalYear;
				dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.ID | TzFiscalYearFilter.docTypeFID;
				dbm.Criteria.Add(TzFiscalYearFilter.startDate, TzSQLOperator.LessOrEqualThan, docDate);
				dbm.Criteria.Add(TzFiscalYearFilter.endDate, TzSQLOperator.GreaterOrEqualThan, docDate);
				dbm.Criteria.Add(TzFiscalYearFilter.clientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID);
				tzCmdErr = dbm.dbSelect(out TzDataTable dt_NewFys);
				if (tzCmdErr != TzCommandError.ec_Success)
					return tzCmdErr;

				// No fiscal year of this client covers docDate, so the row cannot be numbered.
				if (dt_NewFys.Rows.Count == 0) {
					return TzCommandError.FYNumberNotDefinedXTheDocDate;
				}
				fiscalYearID = dt_NewFys.Rows[0].ID;

				// The requested range must exist in the new year. If not, its title is read from
				// the client's default year and a range with the same title is searched in the new
				// year.
				if (rangeForShift != -1)
				{
					dbm.Table = TzTable.NumRange;
					dbm.SelFlt = dbm.SelFlt.Empty | TzNumRangeFilter.ID;
					dbm.Criteria.Add(TzNumRangeFilter.ID, TzSQLOperator.EqualTo, rangeForShift);
					dbm.Criteria.Add(TzNumRangeFilter.fiscalYearFID, TzSQLOperator.EqualTo, fiscalYearID);
					dbm.Criteria.Add(TzNumRangeFrnFilter.clientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID);
					tzCmdErr = dbm.dbSelect(out dt_NewFy);
					if (tzCmdErr != TzCommandError.ec_Success)
						return tzCmdErr;

					if (dt_NewFy.Rows.Count == 0)
					{
						// non trovato nell'esercizio corrente si prova un trial con lo stesso titolo
						dbm.Table = TzTable.NumRange;
						dbm.SelFlt = dbm.SelFlt.Empty | TzNumRangeFilter.ID | TzNumRangeFilter.title;
						dbm.Criteria.Add(TzNumRangeFilter.ID, TzSQLOperator.EqualTo, rangeForShift);
						dbm.Criteria.Add(TzNumRangeFilter.fiscalYearFID, TzSQLOperator.EqualTo, TZ_CI.FiscalYearID);
						dbm.Criteria.Add(TzNumRangeFrnFilter.clientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID);
						dt_NewFy = null;
						tzCmdErr = dbm.dbSelect(out dt_NewFy);
						if (tzCmdErr != TzCommandError.ec_Success)
							return tzCmdErr;

						rangeForShift = -1; // inizializzo prima; nel caso non ci fosse registro simile ritorno a quello precedente, se ci fosse lo valorizzo con quello

						if (dt_NewFy.Rows.Count > 0)
						{
							string title = dt_NewFy.Rows[0][TzNumRangeFilter.title].StringTrimValue;
							dbm.Table = TzTable.NumRange;
							dbm.SelFlt = dbm.SelFlt.Empty | TzNumRangeFilter.ID;
							dbm.Criteria.Add(TzNumRangeFilter.title, TzSQLOperator.EqualTo, title);
							dbm.Criteria.Add(TzNumRangeFilter.fiscalYearFID, TzSQLOperator.EqualTo, fiscalYearID);
							dbm.Criteria.Add(TzNumRangeFrnFilter.clientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID);
							dt_NewFy = null;
							tzCmdErr = dbm.dbSelect(out dt_NewFy);
							if (tzCmdErr != TzCommandError.ec_Success)
								return tzCmdErr;

							if (dt_NewFy.Rows.Count > 0)
							{
								rangeForShift = dt_NewFy.Rows[0].ID;
							}
						}
					}
				}

				// With no matching range, the new year's docTypeFID becomes the range. The
				// document number is reset to -1 so a fresh one is drawn further down.
				if (rangeForShift == -1) // se non ho trovato un registro simile oppure non ero alla ricerca allora mi tengo il primo esercizio selezionato
				{
					rangeForShift = dt_NewFys.Rows[0][TzFiscalYearFilter.docTypeFID].IntValue;  // effettuo pivot con il tipo doc 1a scelta
					// azzero numero registrazione
					TzDataCell docNumberCell = dr_Transaction[TzTransactionFilter.documentNumber];
					int docNumber;
					docNum = docNumber = -1;
					docNumberCell.Value = docNumber;
				}
			}
			else
				rangeForShift = -1;
		}
		else if (docDate < currentFYStartDate)
			rangeForShift = -1;

		if (rangeForShift == -1)
		{
			TzDataTable dt_NumRangeCorr = null;
			TzDataTable dt_FiscalYearCorr = null;

			// Resolves fiscal year and range from date and number; fiscalYearID is taken from the
			// first fiscal year row returned.
			tzCmdErr = OnMDNumRange.GetByDocDateAndDocNum(TZ_CI, docDate, docNum, ref dt_FiscalYearCorr, ref dt_NumRangeCorr, ref rangeForShift);
			if (tzCmdErr != TzCommandError.ec_Success)
			{
				return tzCmdErr;
			}

			fiscalYearID = dt_FiscalYearCorr.Rows[0].ID;
		}
		// Loads every range of the year ordered by startNum. Each becomes a
		// TzTransactionNumberArray chained to the one before, reused from dictNumbers when already
		// cached by range ID.
		dbm.Table = TzTable.NumRange;
		dbm.SelFlt = dbm.SelFlt.All;
		dbm.Criteria.Add(TzNumRangeFilter.fiscalYearFID, TzSQLOperator.EqualTo, fiscalYearID);
		dbm.Order.Add(TzNumRangeFilter.startNum);
		dt_Tmp = null;
		tzCmdErr = dbm.dbSelect(out dt_Tmp);
		if (tzCmdErr != TzCommandError.ec_Success)
			return tzCmdErr;

		TzTransactionNumberArray rangeArray = null;
		TzTransactionNumberArray nextArray = null;
		foreach (TzDataRow dr in dt_Tmp.Rows)
		{
			TzTransactionNumberArray numberRange = null;
			if (dictNumbers.ContainsKey(dr.ID))
			{
				numberRange = dictNumbers[dr.ID];
			}
			else
			{
				numberRange = new TzTransactionNumberArray(dr.ID, dr[TzNumRangeFilter.startNum].IntValue,
															dr[TzNumRangeFilter.stopNum].IntValue, nextArray);
				dictNumbers.Add(dr.ID, numberRange);
			}
			nextArray = numberRange;
			if (dr.ID == rangeForShift)
			{
				rangeArray = numberRange;
			}
		}

		// The chosen range is not in this fiscal year, so -1 is written back.
		if (rangeArray == null)
		{
			rangeForShift = -1;
		}
		else
		{
			// A missing number is drawn from the range only when the row carries a Guid that no
			// existing transaction of the client uses. With an empty Guid docNum stays as passed.
			if (docNum <= 0)
			{
				if (dr_Transaction.Guid != Guid.Empty)
				{
					//ho passato un guid e devo verificare se non abbia un doc precedente relativo al placeholder
					dbm.Table = TzTable.Transaction;
					dbm.SelFlt = dbm.SelFlt.Empty | TzTransactionFilter.ID;
					dbm.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.EqualTo, dr_Transaction.Guid);
					dbm.Criteria.Add(TzTransactionFrnFilter.clientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID);
					tzCmdErr = dbm.dbSelect(out System.Data.DataTable dt_Placeholder);
					if (tzCmdErr != TzCommandError.ec_Success)
						return tzCmdErr;

                    if (dt_Placeholder.Rows.Count == 0)
                    {
                        docNum = ((TzNumberArray)rangeArray).CurrNum;
                        docNum = ((TzNumberArray)rangeArray).Add(docNum);
                    }
                }
            }
            else if (docNum < rangeArray.StartNum) // oppure inferiore all'inizio
            {
                if (shiftIfUsed)
                {
                    return TzCommandError.ec_DocNumberOutOfRange;
                }
            }

            // A number outside the chosen range looks for another range covering it; when found
            // that range ID is written to the row.
            if (docNum > 0)
            {
                // Searches every cached range, which may include ranges from earlier calls. Below
                // start it takes the highest StartNum ≤ docNum: ranges 1–100 and 101–200, chosen
                // 101–200, docNum 50 → 1–100. Above stop it takes the lowest StartNum whose
                // StopNum ≥ docNum: chosen 1–100, docNum 150 → 101–200.
                TzTransactionNumberArray shiftArray = null;
                if (docNum < rangeArray.StartNum) // oppure inferiore all'inizio
                {
                    shiftArray = dictNumbers.Values
                        .Where(r => r.StartNum <= docNum)
                        .OrderByDescending(r => r.StartNum)
                        .FirstOrDefault();
                }
                else if (docNum > rangeArray.StopNum) // oppure superiore alla fine
                {
                    shiftArray = dictNumbers.Values
                        .Where(r => r.StopNum >= docNum)
                        .OrderBy(r => r.StartNum)
                        .FirstOrDefault();
                }

                if (shiftArray != null)
                    rangeForShift = shiftArray.NumRangeID;
            }

        }

			// The resolved range, fiscal year and number are written back into the caller's row,
			// which bllSaveTransactions then exports.
			dr_Transaction[TzTransactionFrnFilter.copyOfNumRangeFID].Value = rangeForShift;
			dr_Transaction[TzTransactionFilter.fiscalYearFID].Value = fiscalYearID;
			dr_Transaction[TzTransactionFilter.documentNumber].Value = docNum;

		// When a column is given, the user's fiscal-year record is found, or created if missing,
		// and that column is set to the resolved range.
		if (defEnum != null)
		{
			dbm.Table = TzTable.UserFiscalYear;
			dbm.SelFlt = dbm.SelFlt.Empty | TzUserFiscalYearFilter.ID;
			dbm.Criteria.Add(TzUserFiscalYearFilter.fiscalYearFID, TzSQLOperator.EqualTo, fiscalYearID);
			dbm.Criteria.Add(TzUserFiscalYearFilter.userFID, TzSQLOperator.EqualTo, TZ_CI.UserID);
			tzCmdErr = dbm.dbSelect(out TzDataTable dt_UserFY);
			if (tzCmdErr != TzCommandError.ec_Success)
				return tzCmdErr;

			int userFY = -1;
			if (dt_UserFY.Rows.Count == 0)
			{
				tzCmdErr = TZ_CI.CreateUserFiscalYear_by_FiscalYear(fiscalYearID, out userFY);
				if (tzCmdErr != TzCommandError.ec_Success)
					return tzCmdErr;
			}
			else
				userFY = dt_UserFY.Rows[0].ID;

			dbm.Table = TzTable.UserFiscalYear;
			dbm.UpdFlt = dbm.UpdFlt.Empty | defEnum;
			dbm.DataRow[defEnum].Value = rangeForShift;
			dbm.Criteria.Add(TzUserFiscalYearFilter.ID, TzSQLOperator.EqualTo, userFY);
			tzCmdErr = dbm.dbUpdate();
		}
		return tzCmdErr;

	} // End TransactionRowProcessing
}
