/*
 * Reverses accounting transactions and gathers the data needed to pick which ones to reverse.
 * bllReverseTransaction checks the input dataset and loads the requested transactions, their
 * postings and invoices. It builds one new transaction per source, dated one day later, with
 * negated amounts or a flipped debit flag, and links it to its source. It imports everything in
 * one call, then clones documents for flagged transactions. bllGetReversedTransaction lists
 * un-reversed transactions through a data view, caps the list by a server setting, and outputs
 * their postings, numbering ranges, report definitions and next-period VAT rates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IxtaVik;

namespace JalraRex;

internal partial class OnAT : SQLTransaction
{
	#region Transakcijų reversavimas,
			/// <summary>
			/// Both input tables are checked before any database access, so a malformed request
			/// returns its error without querying. Every failing step returns its error code at
			/// once, and nothing is imported until all transactions and postings have been built.
			/// </summary>
			internal static TzCommandError bllReverseTransaction(TzNetClient TZ_CI)
			{
				TzCommandError tzError;

				// Patikrinam ar yra tuscias nustatymu filtras
			tzError = CheckOnInputValues(TZ_CI.ds_in, "Transaction", -1, 
				new object[]{"transactionID", "System.Guid"});

			if (tzError != TzCommandError.Success)
			{
				return tzError;
			}
			
			tzError = CheckOnInputValues(TZ_CI.ds_in, "ReverseFilter", 1, 
				new object[]
			{
				"swapDebit", "System.Boolean", 
				"useCustomText", "System.Boolean", 
				"customText", "System.String", -1, 
				"docGroup", "System.String", -1});

			if (tzError != TzCommandError.Success)
			{
				return tzError;
			}

				TzDBManager dbManager;
				DataTable transactionTable;
				DataRow reverseFilter;
				bool swapDebit;
				bool useCustomText;
				string customText;
				string docGroup;
				// Despite its name, this holds the Transaction rows loaded from the database, and
				// newTransactionTable is cloned from its schema.
				DataTable postingTable = null;
				DataTable sourcePostingTable;
				DataTable invoiceTable;
				TzTransactionDataRow transactionRow;
				TzPostingDataRow postingRow;
				DataTable newPostingTable;
				DataTable newTransactionTable;
				TzDataTable transactionLinkTable;
				TzDataTable periodTable = null;
				Hashtable hashTransacions;
				// MinValue marks "not yet set" for the check that all transactions share one
				// document date.
				DateTime transactionDocDate = DateTime.MinValue;
				TzErrorProtocol protocol;
				TzDataManager dataManager;
				// Maps each new transaction Guid to the loaded source row, for transactions
				// flagged ToBeCloned. These are only processed after the import succeeds.
				Dictionary<Guid, TzDataRow> cloningList;
				DataTable vatConvertionTable = null;

				dbManager = new TzDBManager(TZ_CI);

				//Parenkam ir tikrinam mums perduodamu dokumentu kintamuosius.
				transactionTable = TZ_CI.ds_in.Tables["Transaction"];
				// Only the first ReverseFilter row is read, and the casts rely on the values
				// having passed the check above.
				reverseFilter = TZ_CI.ds_in.Tables["ReverseFilter"].Rows[0];
				swapDebit = (bool)reverseFilter["swapDebit"];
				useCustomText = (bool)reverseFilter["useCustomText"];
				customText = (string)reverseFilter["customText"];
				docGroup = (string)reverseFilter["docGroup"];

			// VATConvertion is optional. When the check fails, the table stays null and VAT
			// conversion keys are copied unchanged. Example: a row with originalID 5 and
			// convertionID 7 makes a posting with key 5 get key 7.
			tzError = CheckOnOptionalInputValues(TZ_CI.ds_in, "VATConvertion", -1, 
				new object[] {"originalID", "System.Int32", "convertionID", "System.Int32"});
			if (tzError == TzCommandError.Success)
			{
				//Bus reversuojamas su nauju PVM procento surisikavimu
				vatConvertionTable = TZ_CI.ds_in.Tables["VATConvertion"];
			}

				dbManager.Table = TzTable.Transaction;
				dbManager.SelFlt = dbManager.SelFlt.All;
				dbManager.FrnFlt = dbManager.FrnFlt.Empty | TzTransactionFrnFilter.FKeyTrnStatus;
				// Only the requested IDs that belong to the current fiscal year are loaded, so IDs
				// from other years are silently not reversed.
				dbManager.Criteria.Add(TzTransactionFilter.PKey, TzSQLOperator.EqualedToList, TableColumnToArray(transactionTable, "transactionID"), true);
				dbManager.Criteria.Add(TzTransactionFilter.FKeyFiscalYear, TzSQLOperator.Equaled, TZ_CI.FiscalYearID, true);
				tzError = dbManager.dbSelect(out postingTable);

				if (tzError != TzCommandError.Success)
				{
					return tzError;
				}

				// Added so each loaded row can carry the warning flag that is written in the loop
				// and imported with the new transaction.
				postingTable.Columns.Add("warningDocDate", typeof(bool));

				//Apskaitos identifikatorium -> informacijos apie įrašus apskaitoje, susijusius su šiomis transakcijomis
				dbManager.Table = TzTable.Posting;
				dbManager.SelFlt = dbManager.SelFlt.All;
				// Postings are looked up by the IDs actually found in the database, not by the raw
				// input IDs.
				dbManager.Criteria.Add(TzPostingFilter.FKeyTransaction, TzSQLOperator.EqualedToList, TableColumnToArray(postingTable, "transactionID"), true);
				tzError = dbManager.dbSelect(out sourcePostingTable);

				if (tzError != TzCommandError.Success)
				{
					return tzError;
				}

				dbManager.Table = TzTable.Invoice;
				dbManager.SelFlt = dbManager.SelFlt.All;
				// Invoices are matched by their primary key against transaction IDs. The result is
				// passed unchanged into the import dataset.
				dbManager.Criteria.Add(TzInvoiceFilter.PKey, TzSQLOperator.EqualedToList, TableColumnToArray(postingTable, "transactionID"), true);
				tzError = dbManager.dbSelect(out invoiceTable);

				if (tzError != TzCommandError.Success)
				{
					return tzError;
				}

				//Inicializuojam reikiamas lenteles.
				transactionRow = new TzTransactionDataRow();
				postingRow = new TzPostingDataRow();
				// Clone copies only the schema, so both new tables start empty and match their
				// source columns.
				newPostingTable = sourcePostingTable.Clone();
				newTransactionTable = postingTable.Clone();
				transactionLinkTable = new TzDataTable(TzTable.TransactionLink);

				periodTable = null;

				dbManager.Table = TzTable.FiscalYear;
				dbManager.SelFlt = dbManager.SelFlt.Empty | TzFiscalYearFilter.PeriodStart;
				dbManager.Criteria.Add(TzFiscalYearFilter.FKeyCatalog, TzSQLOperator.Equaled, TZ_CI.ClientID, true);
				dbManager.Order.Add(TzFiscalYearFilter.PeriodStart, SortOrder.Ascending);
				tzError = dbManager.dbSelect(out periodTable);

				if (tzError != TzCommandError.Success)
				{
					return tzError;
				}

				hashTransacions = new Hashtable();


				// Keyed by the input rows' Guids. Hashtable.Add throws on a duplicate key, so a
				// transactionID repeated in the input ends in an exception.
				foreach (DataRow row in transactionTable.Rows)
				{
					var data = new TzDataRow(row);
					hashTransacions.Add(data.Guid, data);
				}

				// The first row sets the date. Any row with a different docDate returns
				// CannotReverseMultibleDates before anything is written.
				foreach (DataRow row in postingTable.Rows)
				{
					var data = new TzDataRow(row);
					if (transactionDocDate == DateTime.MinValue)
					{
						transactionDocDate = (DateTime)row["docDate"];
					}
					if (transactionDocDate != (DateTime)row["docDate"])
					{
						return TzCommandError.CannotReverseMultibleDates;
					}
				}

				protocol = new TzErrorProtocol(TzTable.Transaction);
				dataManager = new TzDataManager(TZ_CI, true);
				cloningList = new Dictionary<Guid, TzDataRow>();

				//Kartojam per visus lenteles ir perrasinejam eilutes, kad atitiktu kitokį dokumentų struktūrą.
				foreach (DataRow transaction in postingTable.Rows)
				{
					// One TzTransactionDataRow instance is reused, and Import overwrites its
					// fields for each loaded transaction.
					transactionRow.Import(transaction, false);

					var transactionLink = new TzTransactionLinkDataRow();
					// The link target is taken before the Guid is replaced below, so it points at
					// the source transaction.
					transactionLink[TzTransactionLinkFilter.FKeyTransactionTrg].Value = transactionRow.Guid;

					// Looked up by the original Guid. Doc rule, status and warning flag are copied
					// from this input row, not from the database row.
					var origTransaction = (TzDataRow)hashTransacions[transactionRow.Guid];

					transactionRow.Guid = Guid.NewGuid();
					// Any industry speciality other than IndustrySpecific or NationalSpecific is
					// replaced with IndustrySpecific.
					if (transactionRow[TzTransactionFilter.FIndustrySpeciality].IntValue != (int)TzIndustrySpecialty.IndustrySpecific 
						&& transactionRow[TzTransactionFilter.FIndustrySpeciality].IntValue != (int)TzIndustrySpecialty.NationalSpecific)
					{
						transactionRow[TzTransactionFilter.FIndustrySpeciality].Value = (int)TzIndustrySpecialty.IndustrySpecific;
					}
					// The reversal is dated the day after its source.
					transactionRow[TzTransactionFilter.DocDate].Value = transactionRow[TzTransactionFilter.DocDate].DateValue.AddDays(1);
					transactionRow[TzTransactionFilter.FKeyDocGroup].Value = docGroup;
					transactionRow[TzTransactionFilter.FKeyDocRule].Value = origTransaction[TzTransactionFilter.FKeyDocRule].IntValue;
					transactionRow[TzTransactionFrnFilter.FKeyTrnStatus].Value = 	origTransaction[TzTransactionFrnFilter.FKeyTrnStatus].IntValue;
					// The chained assignment writes the same warning value into the new row and
					// into the loaded DataRow, which is imported below.
					transaction["warningDocDate"] = transactionRow[TzTransactionFrnFilter.WarningDocDate].Value = 
						origTransaction[TzTransactionFrnFilter.WarningDocDate].Value;

				// Stored under the new Guid, which becomes the clone target after the import.
				if (transactionRow[TzTransactionFilter.ToBeCloned].BooleanValue)
				{
					cloningList.Add(transactionRow.Guid, new TzDataRow(transaction));
				}

					// Runs with the new Guid before any posting is built. An error here aborts the
					// whole reversal, and nothing has been imported yet.
					tzError = TransactionRowProcessing(TZ_CI, transactionRow, null, null);

					if (tzError != TzCommandError.Success)
					{
						return tzError;
					}

					//Perrasinejam sarysio eilutes ir suformuojam is naujo (su skolos/kredito pagrotinimu juose).
					foreach (DataRow posting in sourcePostingTable.Select("transactionFID = '" + origTransaction.Guid.ToString() + "'"))
					{
						// A single invisible posting in any source aborts the whole reversal with
						// this error before anything is imported.
						if ((bool)posting["isInvisible"])
						{
							protocol.Add(new TzErrorItem(TzCommandError.AutomaticTransactionReverseInvisibleTransaction, transactionRow));
							return TzCommandError.AutomaticTransactionReverseInvisibleTransaction;
						}
						postingRow.Import(posting, false);
						// Each copied posting is pointed at the new transaction, its second
						// transaction key is cleared to Guid.Empty, and it is marked invisible.
						// The visibility criterion in bllGetReversedTransaction therefore never
						// lists reversal postings.
						postingRow[TzPostingFilter.FKeyTransaction].Value = transactionRow.PKey.Value;
						postingRow[TzPostingFilter.FKeyTransaction_].Value = Guid.Empty;
						postingRow[TzPostingFilter.FIsInvisible].Value = true;

						// Example: a debit of 100 becomes a credit of 100 when swapDebit is set.
						// Otherwise it stays a debit of -100, with all four amount columns
						// negated.
						if (swapDebit)
						{
							//Suapsukiname skolos ir kredito stulpelius.
							postingRow[TzPostingFilter.FIsDebit].Value = !postingRow[TzPostingFilter.FIsDebit].BooleanValue;
						}
						else
						{
							//Pagrotinam skolos/kredito sumas.
							postingRow[TzPostingFilter.Amount].Value = 	-postingRow[TzPostingFilter.Amount].DecimalValue;
							postingRow[TzPostingFilter.AmountFc].Value = -postingRow[TzPostingFilter.AmountFc].DecimalValue;
							postingRow[TzPostingFilter.AmountLc].Value = -postingRow[TzPostingFilter.AmountLc].DecimalValue;
							postingRow[TzPostingFilter.AmountEu].Value = -postingRow[TzPostingFilter.AmountEu].DecimalValue;
						}
					// When requested, the custom text overwrites the SelectKeyCatalogAccount value
					// of every copied posting.
					if (useCustomText)
					{
						postingRow[TzPostingFilter.SelectKeyCatalogAccount].Value = customText;
					}
					dbManager.Table = TzTable.Posting;
					dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzPostingFilter.FIsInvisible;
				dbManager.DataRow[TzPostingFilter.FIsInvisible].Value = true;

					// A key of -1 means the posting has no VAT conversion. Only the first matching
					// row is used, and unmatched keys stay as they were.
					if (vatConvertionTable != null && postingRow[TzPostingFilter.FKeyTaxVatConvertion].IntValue != -1)
					{
						var vatConvertionRows = vatConvertionTable.Select(string.Format("originalID = {0}", postingRow[TzPostingFilter.FKeyTaxVatConvertion].IntValue));
						if (vatConvertionRows.Length > 0)
						{
							postingRow[TzPostingFilter.FKeyTaxVatConvertion].Value = vatConvertionRows[0]["convertionID"];
						}
					}

					postingRow.ExportToDataRow(newPostingTable);
					newPostingTable.ImportRow(posting);
				}

				// The link's source is the new reversal and its target is the original, set above.
				transactionLink[TzTransactionLinkFilter.FKeyTransactionSrc].Value = transactionRow.Guid;
				transactionLinkTable.Rows.Add(transactionLink);

				transactionRow.ExportToDataRow(newTransactionTable);
				newTransactionTable.ImportRow(transaction);
			}


				// Any collected protocol items are returned as an output table instead of
				// importing.
				if (protocol.Count > 0)
				{
					TZ_CI.ds_out.Tables.Add(protocol.ToDataTable());
					return TzCommandError.AutomaticTransactionReverseTransactions;
				}

				// All four tables go to the importer in one dataset and one call.
				DataSet importDataSet = new DataSet();
				importDataSet.Tables.Add(newTransactionTable);
				importDataSet.Tables.Add(newPostingTable);
				importDataSet.Tables.Add(invoiceTable);
				importDataSet.Tables.Add(transactionLinkTable.Export());

				tzError = dataManager.Import(TzImportKind.NewItemsAssignRef, TzFilter.EmptyFilter | TzTable.Transaction, importDataSet, false);

				if (tzError != TzCommandError.Success)
				{
					return tzError;
				}
				// Disposal is only reached on success, because the error path returns first.
				importDataSet.Dispose();

				importDataSet = null;

				// Cloning runs only after the import has succeeded, so each target Guid belongs to
				// an imported transaction.
				foreach (KeyValuePair<Guid, TzDataRow> item in cloningList)
				{
					TzDataRow row = item.Value;
					Guid transactionFID = item.Key;

					try
					{
						// Copies documents from the original transaction (row.Guid) to its
						// reversal (the dictionary key).
						tzError = OnTransactionFileManager.CloneDocument(TZ_CI, row.Guid, transactionFID);
					}
					catch (ObbenixException)
					{
						// ObbenixException passes through unchanged. Any other exception is
						// wrapped in one, so callers see a single exception type.
						throw;
					}
					catch (Exception exception)
					{
						throw new ObbenixException(exception);
					}
					if (tzError != TzCommandError.Success)
					{
						// Only this error gets a protocol table naming the row. Any clone error
						// stops the remaining clones, and earlier imports and clones are not
						// undone here.
						if (tzError == TzCommandError.UnblockedDocumentUpdateErr)
						{
							var errorProtocol = new TzErrorProtocol(TzTable.Transaction);
							errorProtocol.Add(new TzErrorItem(TzCommandError.UnblockedDocumentUpdateErr, row));
							TZ_CI.AddOutTable(errorProtocol.ToDataTable());
							return TzCommandError.UnblockedDocumentUpdateErr;
						}
						return tzError;
					}
				}

				return TzCommandError.Success;
			}


			/// <summary>
			/// Builds the candidate list for automatic reversal and adds it to ds_out together with
			/// its numbering ranges, report definitions and the VAT rates of the next period, if
			/// one exists.
			/// </summary>
			internal static TzCommandError bllGetReversedTransaction(TzNetClient TZ_CI)
			{
				TzCommandError tzError = TzCommandError.Success;
				TzDBDataViewManager dv = null;
				TzDBManager dbManager = null;
				DataTable input = null;

				// The AutomaticTransactionReverse data view supplies the base table filters, which
				// are filled into dbManager below.
				tzError = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.AutomaticTransactionReverse, ref dv);

				if (tzError != TzCommandError.Success)
				{
					return tzError;
				}

				dbManager = new TzDBManager(TZ_CI, TzTable.Posting);

				tzError = dv.FillDBManager(dbManager, false);

				if (tzError != TzCommandError.Success)
				{
					return tzError;
				}

				// Limits the candidates to visible postings of the current fiscal year that are
				// not yet automatically reversed.
				dbManager.Criteria.Add(TzPostingFrnFilter.FIsFiscalYear, TzSQLOperator.Equaled, TZ_CI.FiscalYearID, true);
				dbManager.Criteria.Add(TzPostingFilter.FIsInvisible, TzSQLOperator.Equaled, 0, true);
				dbManager.Criteria.Add(TzPostingFrnFilter.FIsAutomaticReverced, TzSQLOperator.Equaled, false, true);

				// Selects only distinct transaction keys with no ordering, so each transaction is
				// counted once.
				dbManager.SelFlt = dbManager.SelFlt.Empty | TzPostingFilter.FKeyTransaction;
				dbManager.FrnFlt = dbManager.FrnFlt.Empty;
				dbManager.Order.Reset();

				tzError = dbManager.dbSelectDistinct(out input);

				if (tzError != TzCommandError.Success)
				{
					return tzError;
				}

				// pridedam lenteles prie out duomenu
				var referenceInfo = TZ_CI.ds_out.Tables.Add("ReferenceInfo");
				referenceInfo.Columns.Add("selectionResult", typeof(int));
				referenceInfo.Columns.Add("reverseSelectionCount", typeof(int));
				var referenceInfoRow = referenceInfo.NewRow();
				referenceInfo.Rows.Add(referenceInfoRow);
				// Example: with 250 distinct keys and a cap of 100, only the first 100 keys are
				// reloaded, and the output reports 250 and 100 so the client can see the list was
				// cut.
				referenceInfoRow["selectionResult"] = input.Rows.Count;
				referenceInfoRow["reverseSelectionCount"] = TZ_CI.Server.Settings.ReverseSelectionCount;
				var selectionIN = new ArrayList();

				for (int i = 0; i < TZ_CI.Server.Settings.ReverseSelectionCount && i < input.Rows.Count; i++)
				{
					selectionIN.Add(input.Rows[i]["transactionFID"]);
				}

				// An empty selection gets Guid.Empty so the list criterion is never empty.
				if (selectionIN.Count == 0)
					selectionIN.Add(Guid.Empty);

				// The view is filled again, then Criteria.Reset clears every criterion. The second
				// query filters only by the selected transaction keys and loads all postings of
				// those transactions.
				tzError = dv.FillDBManager(dbManager, false);

				if (tzError != TzCommandError.Success)
				{
					return tzError;
				}

				dbManager.Criteria.Reset();
				dbManager.Criteria.Add(TzPostingFilter.FKeyTransaction, TzSQLOperator.EqualedToList, selectionIN, true);

				tzError = dbManager.dbSelect(out input);

				if (tzError != TzCommandError.Success)
				{
					return tzError;
				}

				// The same single-date rule as in bllReverseTransaction: mixed docDate values
				// return CannotReverseMultibleDates.
				DateTime transactionDocDate = DateTime.MinValue;

				foreach (DataRow row in input.Rows)
				{
					if (transactionDocDate == DateTime.MinValue)
					{
						transactionDocDate = (DateTime)row["docDate"];
					}
					if (transactionDocDate != (DateTime)row["docDate"])
					{
						return TzCommandError.CannotReverseMultibleDates;
					}
				}

				DateTime serverDocDateBeg = DateTime.Now;
				DateTime serverDocDateEnd = DateTime.Now;
				// Both dates start as Now and are overwritten by reference with the server's date
				// range.
				tzError = GetDates(TZ_CI, ref serverDocDateBeg, ref serverDocDateEnd);

				if (tzError != TzCommandError.Success)
				{
					return tzError;
				}

				DataTable numberingRanges = null;

				// When the documents fall on the range's last day, the reversal date (one day
				// later) lies past it. The next fiscal year's numbering ranges are then used, and
				// a missing or identical next year returns CannotReverseFutureDateDocuments.
				if (serverDocDateEnd.Date == transactionDocDate.Date)
				{
					if (TZ_CI.NextFiscalYearID != -1 && TZ_CI.NextFiscalYearID != TZ_CI.FiscalYearID)
					{
						dbManager.Table = TzTable.NumerationRange;
						dbManager.SelFlt = dbManager.SelFlt.All;
						dbManager.FrnFlt = dbManager.FrnFlt.Empty | TzNumRangeFrnFilter.TableName;
						dbManager.Criteria.Add(TzNumRangeFilter.FKeyFiscalYear, TzSQLOperator.Equaled, TZ_CI.NextFiscalYearID, true);

						tzError = dbManager.dbSelect(out numberingRanges);

						if (tzError != TzCommandError.Success)
						{
							return tzError;
						}
					}
					else
					{
						return TzCommandError.CannotReverseFutureDateDocuments;
					}
				}
				else
				{
					// Otherwise the reversal stays inside the current fiscal year, so that year's
					// numbering ranges are loaded.
					dbManager.Table = TzTable.NumerationRange;
					dbManager.SelFlt = dbManager.SelFlt.All;
					dbManager.FrnFlt = dbManager.FrnFlt.Empty | TzNumRangeFrnFilter.TableName;
					dbManager.Criteria.Add(TzNumRangeFilter.FKeyFiscalYear, TzSQLOperator.Equaled, TZ_CI.FiscalYearID, true);

					tzError = dbManager.dbSelect(out numberingRanges);

					if (tzError != TzCommandError.Success)
					{
						return tzError;
					}
				}

				DataTable reportDefinitionTable = null;
				// Loads the report definitions of the AutomaticTransaction type for the client.
				tzError = TzReportsManager.SelectReportList(TZ_CI, new TzReportType[] { TzReportType.AutomaticTransaction }, ref reportDefinitionTable);

				if (tzError != TzCommandError.Success)
				{
					return tzError;
				}

				TzDataTable nextPeriodVATTable = null;
				dbManager.Table = TzTable.VATPeriod;
				dbManager.SelFlt = dbManager.SelFlt.Empty | TzVATPeriodFilter.PKey;
				// Looks for the client's VAT period that begins exactly on the reversal date, the
				// day after the document date.
				dbManager.Criteria.Add(TzVATPeriodFilter.PeriodBeg, TzSQLOperator.Equaled, transactionDocDate.AddDays(1).Date, true);
				dbManager.Criteria.Add(TzVATPeriodFilter.FKeyCatalog, TzSQLOperator.Equaled, TZ_CI.ClientID, true);
				tzError = dbManager.dbSelect(out nextPeriodVATTable);
				if (tzError != TzCommandError.Success)
				{
					return tzError;
				}

				// Only the first matching period is used. Its rates are output as VATNextPeriod,
				// and when no period matches, that table is simply absent.
				if (nextPeriodVATTable.Rows.Count > 0)
				{
					dbManager.Table = TzTable.VAT;
					dbManager.SelFlt = dbManager.SelFlt.Empty | TzVATFilter.Percent | TzVATFilter.PercentName | TzVATFilter.PKey;
					dbManager.Criteria.Add(TzVATFrnFilter.FKeyVATPeriod, TzSQLOperator.Equaled, nextPeriodVATTable.Rows[0].ID, true);
					tzError = dbManager.dbSelect(out DataTable vatTable);
					if (tzError != TzCommandError.Success)
					{
						return tzError;
					}
					vatTable.TableName = "VATNextPeriod";
					TZ_CI.AddOutTable(vatTable);
				}

				// pridedam lenteles prie out duomenu
				TZ_CI.AddOutTable(reportDefinitionTable);
				// These are the postings of the selected transactions from the second query.
				TZ_CI.AddOutTable(input);
				TZ_CI.AddOutTable(numberingRanges);

				// At this point tzError is Success, since every failure returned earlier.
				return tzError;
			}

		#endregion
}
