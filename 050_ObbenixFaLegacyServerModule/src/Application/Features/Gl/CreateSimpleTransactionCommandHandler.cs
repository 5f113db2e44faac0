/*
 * Creates a two-sided general ledger transaction and returns the ID reported after import. A
 * transaction header, a debit posting and a credit posting are built for the same amount and text,
 * plus an optional report link row, and all are imported together through the legacy data manager.
 * GeneratePosting looks up the account and the client's legacy setting for each side and fills the
 * account, balance and VAT fields of the posting. One TzDBManager and one VAT periods collection
 * are shared by both GeneratePosting calls. A bad account code becomes a ValidationException
 * naming the debit or credit side, and other error codes are thrown through ThrowExceptionIfError.
 */
using MediatR;
using JalraRex;
using JalraRex.Action.Reports.VAT;
using JalraRex.Action.Transaction;
using IxtaVik;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

internal sealed class CreateSimpleTransactionCommandHandler(TzNetClient netClient) : IRequestHandler<CreateSimpleTransactionCommand, Guid> {
	private readonly TzNetClient _netClient = netClient;

	public Task<Guid> Handle(CreateSimpleTransactionCommand request, CancellationToken cancellationToken) {
		// The new GUID is written into the header's global uid, both postings' transaction guid
		// and the report link row, which ties the rows together before import.
		var guid = Guid.NewGuid();

		TzDataRow dataRow = new(TzTable.Transaction);
		dataRow[TzTransactionFilter.TZ_GLOBAL_UID].Value = guid;
		dataRow[TzTransactionFilter.TZ_TR_DOC_DATE].Value = request.SimpleTransaction.DocDate;
		dataRow[TzTransactionFilter.TZ_TR_STATUS].Value = 1;
		// A null ReportId is stored as Guid.Empty here, and the link row further down is added
		// only when ReportId has a value.
		dataRow[TzTransactionFrnFilter.TZ_TR_FID_REPORT].Value = request.SimpleTransaction.ReportId ?? Guid.Empty;

		var dbm = new TzDBManager(_netClient, false);
		var vatPeriodsCollection =
			new JalraRex.Action.Reports.VAT.VatCalulators.Model.VatPeriodsCollection(
				new VatPeriodsFinder(dbm, _netClient.ClientID));
		// The debit side is resolved first, so a bad debit account throws before the credit
		// account is ever looked up.
		var error = GeneratePosting(_netClient, dbm, vatPeriodsCollection,
			request.SimpleTransaction.DebitAccount, request.SimpleTransaction.Amount, true,
			request.SimpleTransaction.Text, out var debitPosting);
		// Only INVALID_ACCOUNT is turned into a field-level ValidationException; any other
		// non-success code, such as INVALID_ISDEFAULT, is thrown by the next line.
		if (error == TzCommandError.INVALID_ACCOUNT) {
			throw new ValidationException(nameof(request.SimpleTransaction.DebitAccount),
				"Invalid account code: " + request.SimpleTransaction.DebitAccount);
		}

		error.ThrowExceptionIfError();

		error = GeneratePosting(_netClient, dbm, vatPeriodsCollection, request.SimpleTransaction.CreditAccount,
			request.SimpleTransaction.Amount, false, request.SimpleTransaction.Text,
			out var creditPosting);
		if (error == TzCommandError.INVALID_ACCOUNT) {
			throw new ValidationException(nameof(request.SimpleTransaction.CreditAccount),
				"Invalid account code: " + request.SimpleTransaction.CreditAccount);
		}

		error.ThrowExceptionIfError();

		// GeneratePosting does not set the transaction guid, so it is set here to link both
		// postings to the header row.
		debitPosting[TzPostingFilter.TZ_PO_TR_GUID].Value = guid;
		creditPosting[TzPostingFilter.TZ_PO_TR_GUID].Value = guid;

		TzDataTable postingDataTable = new(TzTable.TransPosting);
		postingDataTable.Rows.Add(debitPosting);
		postingDataTable.Rows.Add(creditPosting);

		var dataSet = new System.Data.DataSet();
		// The finally block disposes the DataSet whether the export or the import succeeds or
		// throws.
		try {
			postingDataTable.ExportToDataSet(dataSet);
			dataSet.Tables.Add(dataRow.ExportToDataTable());

			// tableId starts as the Transaction flag alone and gains ReportTransaction only when
			// the link table is added, so the flags match the tables in the DataSet.
			var tableId = TzFilter.EmptyFilter
				| TzTable.Transaction;

			if (request.SimpleTransaction.ReportId != null) {
				var reportTransactionTable = new TzDataTable(TzTable.ReportTransaction);
				var reportTransactionRow = reportTransactionTable.NewRow();
				reportTransactionRow[TzReportTransactionFilter.TZ_RET_TR_GUID].Value = guid;
				reportTransactionRow[TzReportTransactionFilter.TZ_RET_RP_GUID].Value =
					request.SimpleTransaction.ReportId.Value;
				reportTransactionTable.Rows.Add(reportTransactionRow);
				dataSet.Tables.Add(reportTransactionTable.Export());
				tableId |= TzTable.ReportTransaction;
			}

			// This import manager is created with validation switched off.
			TzDataManager dbManager = new(_netClient, true) { withValidation = false };
			dbManager.Import(TzImportKind.TZ_TRANSACT, tableId, dataSet, false)
				.ThrowExceptionIfError();

			var manager = dbManager.GetManager(TzTable.Transaction);
			// The result is read from the transaction manager after Import, which requires the
			// manager for the Transaction table to be a TzTransactionManager; the work is
			// synchronous, so it is wrapped with Task.FromResult.
			return Task.FromResult(((TzTransactionManager)manager).lastTransactionID);
		}
		finally {
			dataSet?.Dispose();
		}
	}

	/// <summary>
	/// Returns an error code rather than throwing for a missing account or setting; drPosting is
	/// still assigned in those cases, holding only amount, text and side.
	/// </summary>
	private TzCommandError GeneratePosting(TzNetClient TZ_CI, TzDBManager dbm,
		JalraRex.Action.Reports.VAT.VatCalulators.Model.VatPeriodsCollection vatPeriodsCollection,
		string accountCode, decimal amount, bool isDebit, string text, out TzDataRow drPosting) {
		drPosting = new TzDataRow(TzTable.TransPosting);
		drPosting[TzPostingFilter.TZ_PO_AMOUNT].Value = amount;
		drPosting[TzPostingFilter.TZ_PO_TEXT].Value = text;
		drPosting[TzPostingFilter.TZ_PO_DEBIT].Value = isDebit;

		dbm.Table = TzTable.Account;
		dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.TZAI_NUMBER | TzAccountFilter.TZAI_VAT_ID | TzAccountFilter.TZAB_IS_COMMENT;
		dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.TZAT_CODE;
		// Filtering on both client ID and account code limits matches to the current client.
		dbm.Criteria.Add(TzAccountFrnFilter.TZAI_FID_CLIENT, TzSQLOperator.Equal, TZ_CI.ClientID, true);
		dbm.Criteria.Add(TzAccountFrnFilter.TZAI_CODE, TzSQLOperator.Equal, accountCode, true);
		dbm.dbSelect(out TzDataTable dtAccount).ThrowExceptionIfError();

		// No match gives INVALID_ACCOUNT; with several matches the first row is used.
		if (dtAccount.Rows.Count == 0) {
			return TzCommandError.INVALID_ACCOUNT;
		}

		dbm.Table = TzTable.LegacySetting;
		dbm.SelFlt = dbm.SelFlt.Empty | TzIsDefaultFilter.TZ_IN_BALANCE_ACCOUNT;
		dbm.Criteria.Add(TzIsDefaultFilter.TZ_IN_FID_CLIENT, TzSQLOperator.Equal, TZ_CI.ClientID, true);
		dbm.dbSelect(out TzDataTable dtISDefault).ThrowExceptionIfError();

		if (dtISDefault.Rows.Count == 0) {
			return TzCommandError.INVALID_ISDEFAULT;
		}

		drPosting[TzPostingFilter.TZ_PO_FID_ACCOUNT].Value = dtAccount.Rows[0].ID;

		// The balance amount is filled only when the account's flag value equals the client's
		// setting value; otherwise it is left unset.
		if (dtAccount.Rows[0][TzAccountFilter.TZAB_IS_COMMENT].IntValue
			== dtISDefault.Rows[0][TzIsDefaultFilter.TZ_IN_BALANCE_ACCOUNT].IntValue) {
			drPosting[TzPostingFilter.TZ_PO_AMOUNT_BALANCE].Value = amount;
		}

		// A VAT ID of -1 skips all VAT fields; the posting type, date and VAT period passed on are
		// read from drPosting, which this method has not set.
		if (dtAccount.Rows[0][TzAccountFilter.TZAI_VAT_ID].IntValue != -1) {
			var vatRate = PostingHelper.GetVatRate(vatPeriodsCollection,
				(TzPostingType)drPosting[TzPostingFilter.TZ_PO_TYPE].IntValue,
				drPosting[TzPostingFrnFilter.TZ_PO_DATE].DateValue,
				drPosting[TzPostingFrnFilter.TZ_PO_VAT_PERIOD].DateValue,
				dtAccount.Rows[0][TzAccountFilter.TZAI_VAT_ID].IntValue,
				dtAccount.Rows[0][TzAccountFrnFilter.TZAT_CODE].StringTrimValue);
			drPosting[TzPostingFilter.TZ_PO_FID_VAT].Value = vatRate.Vat.Id;
			drPosting[TzPostingFilter.TZ_PO_FID_VAT_ACCOUNT].Value = vatRate.AccountId;
			drPosting[TzPostingFilter.TZ_PO_FID_VAT_ACQUISITION_ACCOUNT].Value = vatRate.AcquisitionAccountId;
			PostingHelper.SetPostingVatRate(_netClient.isVATSimplified, TZ_CI.isVATSwissRounded, drPosting,
				vatRate);
		}

		return TzCommandError.NO_ERROR;
	}
}
