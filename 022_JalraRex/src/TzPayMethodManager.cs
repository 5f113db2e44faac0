/*
 * Validates and completes pay-method rows for the import and update pipeline inherited from
 * TzTableManager. OnCheckRow turns each incoming foreign key (party, bank, account, bank account)
 * into the ID returned by parent.FindID and writes it back into the row, filling account and bank
 * account defaults where the row holds -1. OnImportRow and OnUpdateRow check access rights for
 * local runs, then switch on the payment type; each type either fails with an error or records a
 * warning through AddError. Every accepted type ends in the WOP_UNCERTAIN case, which fills
 * DETAILTYPEMERGE through CreateName and hands the row to the base. The shared dbm is reused query
 * after query, so each query sets Table, filters and Criteria before it selects, and CreateName
 * keeps two lazily loaded lookup dictionaries.
 */
using System.Collections.Generic;
using System.Data;

using IxtaVik;
using IxtaVik.IBAN;
using JalraRex.Utils.Helpers;

namespace JalraRex
{
	/// <summary>
	/// Table manager for TzTable.PayMethod that overrides the base row hooks with pay-method rules.
	/// </summary>
	internal class TzPayMethodManager : TzTableManager
	{
		internal override TzTable TableEnum => TzTable.PayMethod;
		/// <summary>
		/// Maps an account ID to that account's trimmed CODE column; null until the first
		/// CreateName call loads it.
		/// </summary>
		private Dictionary<int, string> hash_AccountFID_CurrencyCode = null;
		/// <summary>
		/// Maps a pay type ID to its trimmed NAME; loaded lazily by CreateName in the same way as
		/// the account map.
		/// </summary>
		private Dictionary<int, string> hash_PayTypeFID_PayTypeName = null;

		internal override void Init()
		{
			base.Init();
			// Assigned after base.Init so that these values replace whatever the base
			// initialisation set.
			period = 5000;
			isRemoveDuplicatedRows = true;
		}
		/// <summary>
		/// Accepts only DEBTOR or CREDITOR rows. It then resolves each foreign key and stops at the
		/// first lookup that fails, returning the specific error for it; a row that passes all of
		/// them goes on to the base check.
		/// </summary>
		internal override TzCommandError OnCheckRow(TzDataRow row)
		{
			TzPersonRole personRole = (TzPersonRole)row[TzPayMethodFilter.ROLEID].IntValue;

			if (personRole is not TzPersonRole.DEBTOR and not TzPersonRole.CREDITOR)
				return TzCommandError.PAYMETHOD_INVALID_PERSON_ROLE_ID;
			int partyID = row.ID;
			int partyFID = row[TzPayMethodFilter.PARTYFID].IntValue;

			// Partei muss existieren
			int fid = -1;
			// When the party resolves, PARTYFID in the row is replaced by the resolved ID;
			// otherwise the check ends.
			if (this.parent.FindID(TzTable.Party, partyFID, ref fid))
				row[TzPayMethodFilter.PARTYFID].Value = fid;
			else
				return TzCommandError.PAYMETHOD_UNKNWON_PARTY;
			// Die Partei muss als Debitor/Kreditor anlegt sein
			if (personRole == TzPersonRole.DEBTOR)
			{
				int debtorID = -1;
				// The party must also be known as a debtor, either through the ID map or through a
				// row in the debtor manager's in-memory table with the same partyFID. partyFID
				// still holds the incoming value here because it takes the resolved fid only after
				// this block.
				if (!this.parent.FindID(TzTable.Debtor, partyFID, ref debtorID))
				{
					TzDebtorManager debtorMng = this.parent.GetManager(TzTable.Debtor) as TzDebtorManager;
					// A null dt skips Select and leaves debtorRows null, which leads to the error
					// below.
					DataRow[] debtorRows = debtorMng.dt?.Select($"partyFID={partyFID}");
					if (debtorRows == null || debtorRows.Length == 0)
						return TzCommandError.FOREIGN_KEY_NO_CUSTOMERNO_IN_PARTY;
				}
			}
			else
			{
				int creditorID = -1;
				// Same two-step lookup for creditors: the ID map first, then the creditor
				// manager's in-memory table.
				if (!this.parent.FindID(TzTable.Creditor, partyFID, ref creditorID))
				{
					TzCreditorManager creditorMng = this.parent.GetManager(TzTable.Creditor) as TzCreditorManager;
					DataRow[] creditorRows = creditorMng.dt?.Select($"partyFID={partyFID}");
					if (creditorRows == null || creditorRows.Length == 0)
						return TzCommandError.FOREIGN_KEY_NO_CUSTOMERNO_IN_PARTY;
				}
			}

			partyFID = fid;

			int bankFID = row[TzPayMethodFilter.BANKFID].IntValue;
			int bankID = -1;
			// -1 means no bank and is allowed. A bank that is given must resolve; for example, if
			// FindID maps 12 to 340, BANKFID becomes 340.
			if (bankFID != -1)
			{
				if (!this.parent.FindID(TzTable.Bank, bankFID, ref bankID))
					return TzCommandError.PAYMETHOD_UNKNWON_BANK;
				row[TzPayMethodFilter.BANKFID].Value = bankID;
				bankFID = bankID;
			}

			int accountFID = row[TzPayMethodFilter.ACCOUNTFID].IntValue;
			// With no account, the client default for the role is used. The check fails when that
			// default is -1 or when no Account row has that ID.
			if (accountFID == -1)
			{
				int debtCreditFID = -1;
				if (personRole == TzPersonRole.DEBTOR)
				{
					if (this.parent.defDebtorAccountFID == -1)
						return TzCommandError.DEFAULT_ACCOUNT_NOT_DEFINED_DEBITOR;
					debtCreditFID = this.parent.defDebtorAccountFID;
				}
				else if (personRole == TzPersonRole.CREDITOR)
				{
					if (this.parent.defCreditorAccountFID == -1)
						return TzCommandError.DEFAULT_ACCOUNT_NOT_DEFINED_CREDITOR;
					debtCreditFID = this.parent.defCreditorAccountFID;
				}
				else
					return TzCommandError.PAYMETHOD_INVALID_PERSON_ROLE_ID;

				// The default is checked with FindRow on the Account ID column instead of being
				// mapped through FindID.
				if (this.parent.FindRow(TzTable.Account, TzAccountFilter.ID, debtCreditFID, true) == null)
					return TzCommandError.PAYMETHOD_UNKNWON_ACCOUNT;

				accountFID = debtCreditFID;
				row[TzPayMethodFilter.ACCOUNTFID].Value = debtCreditFID;
			}
			else
			{
				// An account that is given must resolve through FindID, and the resolved ID
				// replaces the incoming one.
				int acctFID = -1;
				// Das Konto muss bestehen
				if (this.parent.FindID(TzTable.Account, accountFID, ref acctFID))
				{
					accountFID = acctFID;
					row[TzPayMethodFilter.ACCOUNTFID].Value = accountFID;
				}
				else
					return TzCommandError.PAYMETHOD_UNKNWON_ACCOUNT;
			}

			int bankAccountFID = row[TzPayMethodFilter.BANKACCOUNTFID].IntValue;
			// A missing bank account is filled with parent.defBankAccountFID. A bank account that
			// is given must resolve.
			if (bankAccountFID != -1)
			{
				// Das Bankkonto muss bestehen
				int acctFID = -1;
				if (this.parent.FindID(TzTable.BankAccount, bankAccountFID, ref acctFID))
					row[TzPayMethodFilter.BANKACCOUNTFID].Value = acctFID;
				else
					return TzCommandError.PAYMETHOD_UNKNWON_BANKACCOUNT;
			}
			else
				row[TzPayMethodFilter.BANKACCOUNTFID].Value = this.parent.defBankAccountFID;

			return base.OnCheckRow(row);
		}
		/// <summary>
		/// Checks a row before insert. A result from AddError that is not OK stops the import with
		/// that code; otherwise the warning is recorded and the checks go on.
		/// </summary>
		internal override TzCommandError OnImportRow(TzDataRow row)
		{

			TzCommandError err = TzCommandError.OK;

			// check global parameters
			if (parent.IsLocal)
			{
				// Only local runs need CREATE rights on PAY_TYPE.
				if (!TZ_CI.Access(TzAccessArea.PAY_TYPE, TzAccessMethod.CREATE))
					return TzCommandError.SERVER_AUTH_ERROR;
			}

			// konkrete Zahlart ermitteln für Pruefung noetiger Felder
			int bankAccountFID = row[TzPayMethodFilter.BANKACCOUNTFID].IntValue;
			int accountFID = row[TzPayMethodFilter.ACCOUNTFID].IntValue;
			int bankFID = row[TzPayMethodFilter.BANKFID].IntValue;
			int paymentTypeFID = row[TzPayMethodFilter.PAYMENTTYPEFID].IntValue;
			TzPaymentType paymentType = (TzPaymentType)paymentTypeFID;
			TzPersonRole personRole = (TzPersonRole)row[TzPayMethodFilter.ROLEID].IntValue;
			string detail = row[TzPayMethodFilter.DETAIL].StringTrimValue;

			// With no payment type set, the client default for the role is used. BOTH is rejected,
			// and any other role leaves paymentTypeFID unchanged. DETAILTYPEMERGE is then rebuilt,
			// e.g. a type named T with account code A gives "T-A".
			if (paymentTypeFID <= 0)
			{  //not set, set to default , if existing
				switch (personRole)
				{
					case TzPersonRole.DEBTOR:
						paymentTypeFID = parent.defDebitPaymentTypeFID;
						break;
					case TzPersonRole.CREDITOR:
						paymentTypeFID = parent.defCreditPaymentTypeFID;
						break;
					case TzPersonRole.BOTH:
						return TzCommandError.PAYMETHOD_INVALID_PERSON_ROLE_ID;
				}
				paymentType = (TzPaymentType)paymentTypeFID;
				row[TzPayMethodFilter.PAYMENTTYPEFID].Value = paymentTypeFID;
				row[TzPayMethodFilter.DETAILTYPEMERGE].Value = this.CreateName(paymentTypeFID, accountFID);
			}

			// Art der Zahlung und Rollen passen nicht zusammen
			if ((personRole == TzPersonRole.DEBTOR && (paymentType is not TzPaymentType.DIRECT_DEBIT and not TzPaymentType.ESR_DD and not TzPaymentType.CH_DIRECT_DEBIT)) ||
				(personRole == TzPersonRole.CREDITOR && (paymentType is TzPaymentType.DIRECT_DEBIT or TzPaymentType.CH_DIRECT_DEBIT)))
			{
				// Debtors may use only DIRECT_DEBIT, ESR_DD or CH_DIRECT_DEBIT. Creditors may use
				// any type except DIRECT_DEBIT and CH_DIRECT_DEBIT, so ESR_DD is open to both
				// roles.
				return TzCommandError.PAYMETHOD_PAYMENT_TYPE_TERMS;
			}

			// Prüfung gemäss Art der Zahlung
			switch (paymentType)
			{
				// A missing bank only warns. A bank without a SWIFT code passes if its country is
				// CH; otherwise it is an error in local runs and a warning in remote ones. In
				// every SWIFT case DETAIL must then pass IBANNumber.CheckIBAN.
				case TzPaymentType.SWIFT:
					{
						if (bankFID == -1)
						{
							err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_NO_BANK_DEFINED, row));
							if (err != TzCommandError.OK)
								return err;
						}
						else
						{
							TzDataRow rowBank = this.parent.FindRow(TzTable.Bank, TzBankFilter.ID, bankFID, true);
							if (rowBank[TzBankFilter.SWIFT].StringTrimValue == string.Empty)
							{
								string countryIsoCode = string.Empty;
								// Country -1 leaves the ISO code empty, which counts as not CH.
								if (rowBank[TzBankFilter.COUNTRYFID].IntValue != -1)
									countryIsoCode = this.parent.FindRow(TzTable.Country, TzCountryFilter.ID, rowBank[TzBankFilter.COUNTRYFID].IntValue, true)[TzCountryFilter.ISOCODE].StringTrimValue;
								if (countryIsoCode != "CH")
								{
									if (parent.IsLocal)
										return TzCommandError.PAYMETHOD_NO_IBAN_NO_SWIFT;
									else
									{
										err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_NO_IBAN_NO_SWIFT, row));
										if (err != TzCommandError.OK)
											return err;
									}
								}
							}
						}
						err = IBANNumber.CheckIBAN(detail);
						if (err == TzCommandError.OK)
							goto case TzPaymentType.WOP_UNCERTAIN;
						else
							return err;
					}
				case TzPaymentType.POST:
				case TzPaymentType.ESR:
					{
						// An empty DETAIL is an error in local runs and a warning in remote ones.
						// A missing bank only adds a warning before the row continues.
						if (detail.Length == 0)
						{
							if (parent.IsLocal)
								return TzCommandError.PAYMETHOD_INVALID_POST_ACCOUNT_NO;
							else
							{
								err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_INVALID_POST_ACCOUNT_NO, row));
								if (err != TzCommandError.OK)
									return err;
							}
						}
						if (bankFID == -1)
						{
							err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_NO_BANK_DEFINED, row));
							if (err == TzCommandError.OK)
								goto case TzPaymentType.WOP_UNCERTAIN;
							else
								return err;
						}
						goto case TzPaymentType.WOP_UNCERTAIN;
					}
				case TzPaymentType.CASH:
					{
						// With no account there is nothing to check. Otherwise the account's
						// OFFSET_ON_OWN_BOOKKEEP flag is read; the row passes if the flag is set
						// or a bank is given, and gets a no-bank warning if not.
						if (accountFID == -1)
							goto case TzPaymentType.WOP_UNCERTAIN;
						TzDataTable dt = null;
						// Sets up the shared dbm to select this one account's offset flag.
						this.dbm.Table = TzTable.Account;
						this.dbm.FrnFlt = this.dbm.FrnFlt.Empty | TzAccountFrnFilter.OFFSET_ON_OWN_BOOKKEEP;
						this.dbm.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.EQUAL, accountFID, true);
						err = this.dbm.dbSelect(out dt);
						if (err != TzCommandError.OK)
							return err;
						if (dt.Rows[0][TzAccountFrnFilter.OFFSET_ON_OWN_BOOKKEEP].BooleanValue || bankFID != -1)
							goto case TzPaymentType.WOP_UNCERTAIN;
						else
						{
							err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_NO_BANK_DEFINED, row));
							if (err == TzCommandError.OK)
								goto case TzPaymentType.WOP_UNCERTAIN;
							else
								return err;
						}
					}
				case TzPaymentType.TRADELOG:
					{
						// A given bank lets the row pass. Without one, a warning is recorded and
						// the row continues unless AddError aborts.
						if (bankFID != -1)
							goto case TzPaymentType.WOP_UNCERTAIN;

						err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_NO_BANK_DEFINED, row));
						if (err == TzCommandError.OK)
							goto case TzPaymentType.WOP_UNCERTAIN;
						return err;
					}
				case TzPaymentType.CH_DIRECT_DEBIT:
				case TzPaymentType.DIRECT_DEBIT:
					{
						// Direct debits need the bank, bank account and account codes checked
						// together by CheckDDPaymentType.
						err = CheckDDPaymentType(row);
						if (err == TzCommandError.OK)
							goto case TzPaymentType.WOP_UNCERTAIN;
						return err;
					}
				case TzPaymentType.WOP_UNCERTAIN:
				case TzPaymentType.ESR_DD:
				case TzPaymentType.CHECK:
				case TzPaymentType.CONSIGN://We not have to check the others types
					{
						// A merged name already in the row is kept; only an empty one is
						// generated.
						if (string.IsNullOrEmpty(row[TzPayMethodFilter.DETAILTYPEMERGE].StringTrimValue))
						{
							row[TzPayMethodFilter.DETAILTYPEMERGE].Value = this.CreateName(paymentTypeFID, accountFID);
						}
						return base.OnImportRow(row);
					}
				default:
					{
						// Payment types not listed above cannot be imported.
						return TzCommandError.PAYMETHOD_WRONG_TYPE_FOR_IMPORT;
					}
			}
		}
		/// <summary>
		/// Applies the same per-type rules as OnImportRow, but needs WRITE rights, fills no default
		/// payment type and skips the role/type terms check. It adds a guard against changing the
		/// account.
		/// </summary>
		internal override TzCommandError OnUpdateRow(object dbID, TzDataRow row)
		{
			TzCommandError err = TzCommandError.OK;

			// check global parameters
			if (parent.IsLocal)
			{
				if (!TZ_CI.Access(TzAccessArea.PAY_TYPE, TzAccessMethod.WRITE))
					return TzCommandError.SERVER_AUTH_ERROR;
			}

			// Loads the stored row by dbID. If the incoming ACCOUNTFID differs and at least one
			// Invoice refers to this pay method, the update is refused.
			TzDataRow dataRow = parent.FindRow(TzTable.PayMethod, TzPayMethodFilter.ID, dbID, true);
			if (dataRow[TzPayMethodFilter.ACCOUNTFID].IntValue != row[TzPayMethodFilter.ACCOUNTFID].IntValue)
			{//gegenkonto wird veraendert, pruefen, dass nicht anhand zahlungszuordnung zugewiesen
				int assingmentRows = 0;
				this.dbm.Table = TzTable.Invoice;
				this.dbm.Criteria.Add(TzInvoiceFilter.PAYMETHODFID, TzSQLOperator.EQUAL, dbID, true);
				err = this.dbm.dbCount(out assingmentRows);
				if (err != TzCommandError.OK)
					return err;
				if (assingmentRows != 0)
					return TzCommandError.PAYMETHOD_PAYMENT_ALREADY_ASSIGNED;
			}

			//konkrete Zahlart ermitteln für Pruefung noetiger Felder
			int bankAccountFID = row[TzPayMethodFilter.BANKACCOUNTFID].IntValue;
			int accountFID = row[TzPayMethodFilter.ACCOUNTFID].IntValue;
			int bankFID = row[TzPayMethodFilter.BANKFID].IntValue;
			int paymentTypeFID = row[TzPayMethodFilter.PAYMENTTYPEFID].IntValue;
			TzPaymentType paymentType = (TzPaymentType)paymentTypeFID;
			string detail = row[TzPayMethodFilter.DETAIL].StringTrimValue;

			// Same case structure as in OnImportRow; every accepted branch ends in WOP_UNCERTAIN
			// and then base.OnUpdateRow.
			switch (paymentType)
			{
				case TzPaymentType.SWIFT:
					{
						if (bankFID == -1)
						{
							err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_NO_BANK_DEFINED, row));
							if (err != TzCommandError.OK)
								return err;
						}
						else
						{
							TzDataRow rowBank = this.parent.FindRow(TzTable.Bank, TzBankFilter.ID, bankFID, true);
							if (rowBank[TzBankFilter.SWIFT].StringTrimValue == string.Empty)
							{
								string countryIsoCode = string.Empty;
								if (rowBank[TzBankFilter.COUNTRYFID].IntValue != -1)
									countryIsoCode = this.parent.FindRow(TzTable.Country, TzCountryFilter.ID, rowBank[TzBankFilter.COUNTRYFID].IntValue, true)[TzCountryFilter.ISOCODE].StringTrimValue;
								if (countryIsoCode != "CH")
								{
									if (parent.IsLocal)
										return TzCommandError.PAYMETHOD_NO_IBAN_NO_SWIFT;
									else
									{
										err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_NO_IBAN_NO_SWIFT, row));
										if (err != TzCommandError.OK)
											return err;
									}
								}
							}
						}
						err = IBANNumber.CheckIBAN(detail);
						if (err == TzCommandError.OK)
							goto case TzPaymentType.WOP_UNCERTAIN;
						else
							return err;
					}
				case TzPaymentType.POST:
				case TzPaymentType.ESR:
					{
						if (detail.Length == 0)
						{
							if (parent.IsLocal)
								return TzCommandError.PAYMETHOD_INVALID_POST_ACCOUNT_NO;
							else
							{
								err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_INVALID_POST_ACCOUNT_NO, row));
								if (err != TzCommandError.OK)
									return err;
							}
						}
						if (bankFID == -1)
						{
							err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_NO_BANK_DEFINED, row));
							if (err == TzCommandError.OK)
								goto case TzPaymentType.WOP_UNCERTAIN;
							else
								return err;
						}
						goto case TzPaymentType.WOP_UNCERTAIN;
					}
				case TzPaymentType.CASH:
					{
						if (accountFID == -1)
							goto case TzPaymentType.WOP_UNCERTAIN;
						TzDataTable dt = null;
						this.dbm.Table = TzTable.Account;
						this.dbm.FrnFlt = this.dbm.FrnFlt.Empty | TzAccountFrnFilter.OFFSET_ON_OWN_BOOKKEEP;
						this.dbm.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.EQUAL, accountFID, true);
						err = this.dbm.dbSelect(out dt);
						if (err != TzCommandError.OK)
							return err;
						if (dt.Rows[0][TzAccountFrnFilter.OFFSET_ON_OWN_BOOKKEEP].BooleanValue == true || bankFID != -1)
							goto case TzPaymentType.WOP_UNCERTAIN;
						// CASH without the offset flag and without a bank adds a warning and
						// continues unless AddError aborts.
						err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_NO_BANK_DEFINED, row));
						if (err != TzCommandError.OK)
							return err;
						goto case TzPaymentType.WOP_UNCERTAIN;
					}
				case TzPaymentType.TRADELOG:
					{
						if (bankFID != -1)
							goto case TzPaymentType.WOP_UNCERTAIN;

						err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_NO_BANK_DEFINED, row));
						if (err == TzCommandError.OK)
							goto case TzPaymentType.WOP_UNCERTAIN;
						return err;
					}
				case TzPaymentType.CH_DIRECT_DEBIT:
				case TzPaymentType.DIRECT_DEBIT:
					{
						err = CheckDDPaymentType(row);
						if (err == TzCommandError.OK)
							goto case TzPaymentType.WOP_UNCERTAIN;
						return err;
					}
				case TzPaymentType.WOP_UNCERTAIN:
				case TzPaymentType.ESR_DD:
				case TzPaymentType.CHECK:
				case TzPaymentType.CONSIGN://We not have to check the others types
					{
						if (string.IsNullOrEmpty(row[TzPayMethodFilter.DETAILTYPEMERGE].StringTrimValue))
						{
							row[TzPayMethodFilter.DETAILTYPEMERGE].Value = this.CreateName(paymentTypeFID, accountFID);
						}
						return base.OnUpdateRow(dbID, row);
					}
				default:
					{
						return TzCommandError.PAYMETHOD_WRONG_TYPE_FOR_IMPORT;
					}
			}
		}

		/// <summary>
		/// Runs three selects through dbm, each by the ID stored in the row: bank CODE, bank
		/// account CODE and account CODE. An empty result is an error in local runs and a warning
		/// in remote ones. The codes are format-checked only when all three rows exist.
		/// </summary>
		private TzCommandError CheckDDPaymentType(TzDataRow row)
		{
			// bankFID
			int bankFID = row[TzPayMethodFilter.BANKFID].IntValue;
			int bankAccountFID = row[TzPayMethodFilter.BANKACCOUNTFID].IntValue;
			int accountFID = row[TzPayMethodFilter.ACCOUNTFID].IntValue;
			TzPaymentType paymentType = (TzPaymentType)row[TzPayMethodFilter.PAYMENTTYPEFID].IntValue;

			// Creditor Bank Identifikation (CH: Clearing Nr, >>EU: BIC)
			TzDataTable tableBankID = null;
			this.dbm.Table = TzTable.Bank;
			this.dbm.SelFlt = this.dbm.SelFlt.Empty | TzBankFilter.CODE;
			this.dbm.Criteria.Add(TzBankFilter.ID, TzSQLOperator.EQUAL, bankFID, true);
			// A failed query ends the method at once with its error; an empty result is handled
			// further down.
			TzCommandError err = this.dbm.dbSelect(out tableBankID);
			if (err != TzCommandError.OK)
				return err;

			// uniqueReference
			TzDataTable tableBankAccountID = null;
			this.dbm.Table = TzTable.BankAccount;
			this.dbm.FrnFlt = this.dbm.FrnFlt.Empty | TzBankAccountFrnFilter.CODE;
			this.dbm.Criteria.Add(TzBankAccountFilter.ID, TzSQLOperator.EQUAL, bankAccountFID, true);
			err = this.dbm.dbSelect(out tableBankAccountID);
			if (err != TzCommandError.OK)
				return err;

			// Gläubiger-ID
			TzDataTable tableAccountID = null;
			this.dbm.Table = TzTable.Account;
			this.dbm.FrnFlt = this.dbm.FrnFlt.Empty | TzAccountFrnFilter.CODE;
			this.dbm.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.EQUAL, accountFID, true);
			err = dbm.dbSelect(out tableAccountID);
			if (err != TzCommandError.OK)
				return err;

			// Field 2 : TrfInfo / CdtrBkInfo / ClrSysId / Cd
			if (tableBankID.Rows.Count == 0)
			{
				// No bank row: an error in local runs, a warning in remote ones that continues
				// unless AddError aborts.
				if (parent.IsLocal)
					return TzCommandError.PAYMETHOD_NO_BANK_DEFINED;
				err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_NO_BANK_DEFINED, row));
				if (err != TzCommandError.OK)
					return err;
			}

			// Field 12 : Pmt<x> / CdtrAcct / Id / Othr / SchmeNm / Prtry
			if (tableBankAccountID.Rows.Count == 0)
			{
				// No bank account row follows the same local-error, remote-warning rule.
				if (parent.IsLocal)
					return TzCommandError.PAYMETHOD_INVALID_POST_ACCOUNT_NO;
				err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_INVALID_POST_ACCOUNT_NO, row));
				if (err != TzCommandError.OK)
					return err;
			}

			// Field 1 : Pmt<x>  / Id
			if (tableAccountID.Rows.Count == 0)
			{
				// No account row follows the same rule, with the creditor-identity error.
				if (parent.IsLocal)
					return TzCommandError.PAYMETHOD_NO_CREDITOR_IDENTITY;
				err = AddError(new TzWarningItem(TzCommandError.PAYMETHOD_NO_CREDITOR_IDENTITY, row));
				if (err != TzCommandError.OK)
					return err;
			}

			// CreditorID richtiges Format, wenn nicht leer
			if (tableAccountID.Rows.Count > 0 && tableBankAccountID.Rows.Count > 0 && tableBankID.Rows.Count > 0)
			{
				// Zahlungsanweiszngstyp (CH, EU, SEPA, etc.)
				DDPaymentOrderType dDPaymentOrderType =
					(paymentType == TzPaymentType.CH_DIRECT_DEBIT) ?
						DDPaymentOrderType.CH_MOD1INVREF :
						tableBankID.Rows[0][TzBankFilter.CODE].StringTrimValue == "9000" ?
							DDPaymentOrderType.CH_MOD2INVREF :
							DDPaymentOrderType.EU_CDTID;
				// CH_DIRECT_DEBIT uses CH_MOD1INVREF. Other direct debits use CH_MOD2INVREF when
				// the trimmed bank CODE equals "9000", and EU_CDTID otherwise. The bank account
				// code is passed first and the account code second.
				err = TzPaymentOrderHelper.CheckDDPayment(
						tableBankAccountID.Rows[0][TzBankAccountFrnFilter.CODE].StringTrimValue,
						tableAccountID.Rows[0][TzAccountFrnFilter.CODE].StringTrimValue,
						dDPaymentOrderType);
				if (err != TzCommandError.OK)
				{
					// A failed format check is returned in local runs and recorded as a warning in
					// remote ones.
					if (parent.IsLocal)
						return err;
					err = AddError(new TzWarningItem(err, row));
					if (err != TzCommandError.OK)
						return err;
				}
			}
			return TzCommandError.OK;
		}
		//interne funktion
		internal override TzCommandError ErrorProcessing(TzDataRow row, TzCommandError error)
		{
			// Before the row goes to the base, this fills display fields that are still at their
			// default: the party's pay-term and reminder-term references and the account name.
			// Both lookups are limited to the current client. A select that fails or does not
			// return exactly one row leaves the fields as they are, and the error code is passed
			// on unchanged.
			TzDataTable dt = null;
			dbm.Table = TzTable.Party;
			dbm.SelFlt = dbm.SelFlt.Empty |
				TzPartyFilter.REF |
				TzPartyFilter.REF_PAYMENDTERMFID |
				TzPartyFilter.REF_REMINDTERMFID |
				TzPartyFilter.REF_PAYMETHODFID;
			dbm.Criteria.Add(TzPartyFilter.ID, TzSQLOperator.EQUAL, row[TzPayMethodFilter.PARTYFID].IntValue, true);
			dbm.Criteria.Add(TzPartyFilter.CLIENTXFID, TzSQLOperator.EQUAL, parent.clientID, true);
			if (dbm.dbSelect(out dt) == TzCommandError.OK)
			{
				if (dt.Rows.Count == 1)
				{
					// Only fields that are still at their default value are overwritten, so values
					// already in the row are kept.
					if (row[TzPayMethodFrnFilter.CPARTYREFPAYTERM].IsDefValue)
						row[TzPayMethodFrnFilter.CPARTYREFPAYTERM].Value = dt.Rows[0][TzPartyFilter.REF_PAYMENDTERMFID].Value;
					if (row[TzPayMethodFrnFilter.CPARTYREFREMINDER].IsDefValue)
						row[TzPayMethodFrnFilter.CPARTYREFREMINDER].Value = dt.Rows[0][TzPartyFilter.REF_REMINDTERMFID].Value;
				}
			}

			dbm.Table = TzTable.Account;
			dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.ACCOUNT_NAME;
			dbm.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.EQUAL, row[TzPayMethodFilter.ACCOUNTFID].IntValue, true);
			dbm.Criteria.Add(TzAccountFrnFilter.CLIENTXFID, TzSQLOperator.EQUAL, parent.clientID, true);
			if (dbm.dbSelect(out dt) == TzCommandError.OK)
			{
				if (dt.Rows.Count == 1 && row[TzPayMethodFrnFilter.ACCOUNTNAME].IsDefValue)
					row[TzPayMethodFrnFilter.ACCOUNTNAME].Value = dt.Rows[0][TzAccountFrnFilter.ACCOUNT_NAME].Value;
			}
			return base.ErrorProcessing(row, error);
		}

		/// <summary>
		/// Builds "&lt;pay type name&gt;-&lt;account code&gt;". Unknown IDs fall back to "PayType"
		/// and "Acc", so CreateName(-1, -1) gives "PayType-Acc". It uses its own TzDBManager, so
		/// the shared dbm's settings are not disturbed.
		/// </summary>
		internal object CreateName(int payTypeFID, int accountFID)
		{
			TzDBManager dbManager = new(this.TZ_CI, false);

			// Erstelle Zuordnungs-Hashtable für Währung eines Kontos TZ_Account
			if (this.hash_AccountFID_CurrencyCode == null)
			{
				this.hash_AccountFID_CurrencyCode = new Dictionary<int, string>();
				dbManager.Table = TzTable.Account;
				dbManager.SelFlt = dbManager.SelFlt.Empty | TzAccountFilter.ID;
				dbManager.FrnFlt = dbManager.FrnFlt.Empty | TzAccountFrnFilter.CODE;
				dbManager.Criteria.Add(TzAccountFrnFilter.CLIENTXFID, TzSQLOperator.EQUAL, this.parent.clientID, true);
				TzDataTable tableAccount = null;
				if (dbManager.dbSelect(out tableAccount) == TzCommandError.OK)
				{
					foreach (TzDataRow row in tableAccount.Rows)
						this.hash_AccountFID_CurrencyCode.Add(row.ID, row[TzAccountFrnFilter.CODE].StringTrimValue);
				}
			}
			// Erstelle Zuordnungs-Hashtable für Name des PayType TZ_PayType
			if (this.hash_PayTypeFID_PayTypeName == null)
			{
				this.hash_PayTypeFID_PayTypeName = new Dictionary<int, string>();
				dbManager.Table = TzTable.PayType;
				dbManager.SelFlt = dbManager.SelFlt.Empty | TzPayTypeFilter.ID | TzPayTypeFilter.NAME;
				TzDataTable tableAccount = null;
				if (dbManager.dbSelect(out tableAccount) == TzCommandError.OK)
				{
					foreach (TzDataRow row in tableAccount.Rows)
						this.hash_PayTypeFID_PayTypeName.Add(row.ID, row[TzPayTypeFilter.NAME].StringTrimValue);
				}
			}
			string paytypeName = this.hash_PayTypeFID_PayTypeName.ContainsKey(payTypeFID) ? this.hash_PayTypeFID_PayTypeName[payTypeFID] : "PayType";
			string accountCode = this.hash_AccountFID_CurrencyCode.ContainsKey(accountFID) ? this.hash_AccountFID_CurrencyCode[accountFID] : "Acc";
			return paytypeName + "-" + accountCode;
		}

		/// <summary>
		/// In local runs, refreshes the client cache after the import. If the refresh fails, its
		/// error is returned and the base PostImport does not run.
		/// </summary>
		internal override TzCommandError PostImport()
		{
			if (parent.IsLocal)
			{
				TzCommandError error = ClientHelper.RefreshClientCache(this.TZ_CI, parent.clientGUID);
				if (error != TzCommandError.OK)
					return error;
			}

			return base.PostImport();
		}
	}
}
