/*
 * Defines the dataview managers. Each one ties a TzDataViewEnum value to a manager built on
 * TzDBDataViewManager, either directly or through the shared bases TzPartyDVManager,
 * TzInvoiceDVManager, TzPaymentDVManager and TzTransactionDVManager. Schema loading goes through
 * FillSchema overrides: each calls its base first, then selects lookup tables such as accounts,
 * currencies, VAT codes, cost centers, user logins or report lists, and appends them to the
 * client's output with TZ_CI.AddOutTable. Invoice managers add a person-role criterion to every
 * query they build. The party and posting managers merge view info into TZ_CI.ds_out after
 * filling, and the posting manager masks postings on private accounts both when filling and when
 * preparing an export. The remaining members read or clear criteria fields held in m_dataView.
 */
using System;
using System.Collections.Generic;
using IxtaVik;

namespace JalraRex
{
	/// <summary>
	/// Dataview is used for debtor datalookup
	/// </summary>
	internal class TzDebtorDVManager : TzPartyDVManager
	{
		/// <summary>
		/// Only the view type changes, so the debtor view reuses the party manager's FillDBTable
		/// merge and its export filtering of Person rows.
		/// </summary>
		protected override IxtaVik.TzDataViewEnum DataViewType => IxtaVik.TzDataViewEnum.Debtor;
		internal TzDebtorDVManager (JalraRex.TzNetClient TZ_CI) : base (TZ_CI) { }
	}


	/// <summary>
	/// This dataview is used for depreciations-datalookup
	/// </summary>
	internal class TzDepreciationDVManager : TzDBDataViewManager
	{
		protected override IxtaVik.TzDataViewEnum DataViewType => IxtaVik.TzDataViewEnum.Depreciation;
		internal TzDepreciationDVManager (JalraRex.TzNetClient TZ_CI) : base (TZ_CI) { }
	}


    /// <summary>
    /// manager for the fiscal year dataview
    /// </summary>
    internal class TzFiscalYearDVManager : TzDBDataViewManager
	{
		internal TzFiscalYearDVManager (JalraRex.TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override IxtaVik.TzDataViewEnum DataViewType => IxtaVik.TzDataViewEnum.FiscalYear;
		/// <summary>
		/// Returns true, so the base class handles this view as one whose schema is always
		/// included.
		/// </summary>
		protected override bool AlwaysWithSchema => true;

		#region public methods

		/// <summary>
		/// Runs the base schema first and returns its error unchanged. On success it adds one extra
		/// table of accounts, so the client receives the base schema plus this account list.
		/// </summary>
		internal override IxtaVik.TzCommandError FillSchema ()
		{
			TzCommandError l_stdError = base.FillSchema ();
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}

			TzDBManager l_dbm = new TzDBManager (TZ_CI, false, null);

			System.Data.DataTable l_dtTable = null;
			// Uses the overload that takes TzAccountTypeEnum.BalanceSheet, while the invoice,
			// payment and posting managers call the overload without an account type.
			l_stdError = OnAT.GetAccountTable (TZ_CI, TzAccountTypeEnum.BalanceSheet, ref l_dtTable); // saldovträge
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}

			// Reached only when both the base schema and the account lookup returned NoError, so a
			// failure never leaves a partial account table in the output.
			TZ_CI.AddOutTable (l_dtTable);

			return l_stdError;
		}

		#endregion public methods
	}


	/// <summary>
	/// datalookup for the generated treeview by the finance report
	/// </summary>
	internal class TzFRTreeViewDVManager : TzDBDataViewManager
	{
		internal TzFRTreeViewDVManager (JalraRex.TzNetClient TZ_CI) : base (TZ_CI) { }

        protected override TzDataViewEnum DataViewType => TzDataViewEnum.FRTreeView;

        #region public methods

        /// <summary>
        /// Adds no lookup tables of its own, so the tree view schema is exactly what the base
        /// produces.
        /// </summary>
        internal override TzCommandError FillSchema ()
		{
			return base.FillSchema ();
		}
		#endregion public methods

		#region public properties

		protected override bool AlwaysWithSchema => true;

        /// <summary>
        /// Reads the TreeFID criterion's single value as an int, or returns -1 when none is set.
        /// The setter stores a boxed int, so setting 42 makes the getter return 42, while a fresh
        /// view returns -1. Any other type stored in that field would make the cast throw.
        /// </summary>
        public int FRTreeFID
        {
            get
            {
                if (m_dataView [TzFRTreeViewDataView.TreeFID].CriteriaField.SingleValue != null)
                {
                    return (int)m_dataView [TzFRTreeViewDataView.TreeFID].CriteriaField.SingleValue;
                }
                else
                {
                    return -1;
                }
            }
            set => m_dataView [TzFRTreeViewDataView.TreeFID].CriteriaField.SingleValue = value;
        }
        #endregion public properties
    }
    /// <summary>
    /// Interest Rates
    /// </summary>
    internal class TzInterestDVManager : TzDBDataViewManager
	{
		internal TzInterestDVManager (JalraRex.TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override IxtaVik.TzDataViewEnum DataViewType => IxtaVik.TzDataViewEnum.Interest;
	}


	/// <summary>
	/// base manager class to deal with the typical invoice dataview properties
	/// </summary>
	internal abstract class TzInvoiceDVManager : TzDBDataViewManager
	{
		internal TzInvoiceDVManager (JalraRex.TzNetClient TZ_CI) : base (TZ_CI) { }

		#region public methods

		/// <summary>
		/// After the base schema, loads the account table and then this client's currencies sorted
		/// by name. The two tables are added in that order, and only if both lookups succeed. An
		/// account lookup error returns before the currency query runs.
		/// </summary>
		internal override IxtaVik.TzCommandError FillSchema ()
		{
			var l_dbm = new TzDBManager (TZ_CI, false, null);
			TzCommandError l_stdError = base.FillSchema ();

			System.Data.DataTable l_dtAC = null;
			l_stdError = OnAT.GetAccountTable (TZ_CI, ref l_dtAC);
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}

			l_dbm.Table = TzTable.Currency;
			// The select filter starts empty and gains only the currency name, and FrnFlt is reset
			// to its empty value, so the query asks for a minimal column set.
			l_dbm.SelFlt = l_dbm.SelFlt.Empty | TzCurrencyFilter.Name;
			l_dbm.FrnFlt = l_dbm.FrnFlt.Empty;
			// Restricts currencies to the calling client and orders them alphabetically by name.
			l_dbm.Criteria.Add (TzCurrencyFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
			l_dbm.Order.Add (TzCurrencyFilter.Name);
			System.Data.DataTable l_dt = null;
			l_stdError = l_dbm.dbSelect (out l_dt);
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}

			TZ_CI.AddOutTable (l_dtAC);
			TZ_CI.AddOutTable (l_dt);

			return l_stdError;
		}
		/// <summary>
		/// Saves the current OpenInvoice single value and then clears it. Call it before
		/// RestoreOpenInvoiceFilter, in pairs. If it is called twice in a row, the second call
		/// stores the null left by the first, and the original value is lost.
		/// </summary>
		internal void HideOpenInvoiceFilter ()
		{
			m_storedOpenInvoiceValue = m_dataView [OpenInvoiceField].CriteriaField.SingleValue;
			m_dataView [OpenInvoiceField].CriteriaField.SingleValue = null;
		}

		/// <summary>
		/// Writes back whatever the last Hide call saved. Without a preceding Hide, the field is
		/// set to null, the default of m_storedOpenInvoiceValue.
		/// </summary>
		internal void RestoreOpenInvoiceFilter ()
		{
			m_dataView [OpenInvoiceField].CriteriaField.SingleValue = m_storedOpenInvoiceValue;
		}
		#endregion public methods

		#region public read/write properties

		/// <summary>
		/// Returns false for every invoice view, so the base class handles these views without its
		/// static part.
		/// </summary>
		protected override bool HasStatic => false;

		/// <summary>
		/// Subclasses name the criterion field that marks open invoices. Payables and receivables
		/// each point to their own view's OpenInvoice member.
		/// </summary>
		protected abstract System.Enum OpenInvoiceField { get; }

		protected abstract System.Enum PersonRoleInvoiceField { get; }

		/// <summary>
		/// Role that FillDBManager filters on: Supplier for payables and Customer for receivables.
		/// </summary>
		protected abstract TzPersonRole PersonRole { get; }
		#endregion public read/write properties
		#region public methods

		/// <summary>
		/// Adds the role criterion before the base fills the rest, so every query built for an
		/// invoice view is limited to one role. For example, a payables query always carries
		/// PersonRole = (int)TzPersonRole.Supplier next to the user's criteria.
		/// </summary>
		internal override TzCommandError FillDBManager (TzDBManager dbm, bool onlyVisible)
		{
			dbm.Criteria.Add (PersonRoleInvoiceField, TzSQLOperator.Equal, (int)PersonRole, true);
			return base.FillDBManager (dbm, onlyVisible);
		}
		#endregion public methods

		#region private fields

		/// <summary>
		/// Holds the OpenInvoice value between HideOpenInvoiceFilter and RestoreOpenInvoiceFilter,
		/// one value per manager instance.
		/// </summary>
		private object m_storedOpenInvoiceValue;
		#endregion private fields
	}


	/// <summary>
	/// manager for language dataview
	/// </summary>
	internal class TzLanguageDVManager : TzDBDataViewManager
	{
		internal TzLanguageDVManager (TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override IxtaVik.TzDataViewEnum DataViewType => IxtaVik.TzDataViewEnum.Language;
	}


	/// <summary>
	/// manager for NumRange dataview
	/// </summary>
	internal class TzNumRangeDVManager : TzDBDataViewManager
	{
		internal TzNumRangeDVManager (JalraRex.TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override IxtaVik.TzDataViewEnum DataViewType => IxtaVik.TzDataViewEnum.NumRange;
	}


	/// <summary>
	/// manager for for the partner
	/// </summary>
	internal class TzPartnerDVManager : TzDBDataViewManager
	{
		internal TzPartnerDVManager (JalraRex.TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override IxtaVik.TzDataViewEnum DataViewType => IxtaVik.TzDataViewEnum.Partner;
	}


	/// <summary>
	/// Manager of PartyDataView IxtaVik.TzDataViewEnum.Party
	/// </summary>
	internal class TzPartyDVManager : TzDBDataViewManager
	{
		internal TzPartyDVManager (JalraRex.TzNetClient TZ_CI) : base (TZ_CI) { }

		internal override IxtaVik.TzCommandError FillSchema ()
		{
			var l_dbm = new TzDBManager (TZ_CI, false, null);

			return base.FillSchema ();
		}
		protected override TzDataViewEnum DataViewType => TzDataViewEnum.Party;

		/// <summary>
		/// Kompositor
		/// </summary>
		internal override bool IsVirtualView => true;
		#region public methods

		/// <summary>
		/// Returns a base fill error before merging. On success it merges the dataview info into
		/// TZ_CI.ds_out after the table is filled.
		/// </summary>
		internal override TzCommandError FillDBTable (TzDBManager dbm, ref System.Data.DataTable dtTable)
		{
			var l_stdError = base.FillDBTable (dbm, ref dtTable);
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}

			m_dataView.MergeInfo (TZ_CI.ds_out);

			return l_stdError;
		}

		/// <summary>
		/// Uses the "ignoreFilter" setting to drop Person rows before export. An ignored Creditor
		/// table removes rows with the Supplier role, and an ignored Debtor table removes rows with
		/// the Customer role. The base preparation then runs on the reduced table.
		/// </summary>
		protected override void OnPrepareExportedDS (TzNetClient TZ_CI , System.Data.DataRow drImportSettings , System.Data.DataSet ds , bool isForImport)
		{
			var ignoreFilter = TzFilter.EmptyFilter;
			// The settings row must have an "ignoreFilter" column, or the DataRow indexer throws
			// before any filtering happens.
			ignoreFilter.String = drImportSettings ["ignoreFilter"].ToString ();
			if (ignoreFilter.Contains (TzTable.Debtor) || ignoreFilter.Contains (TzTable.Creditor))
			{
				// With neither table ignored, or without a "Person" table, the data set goes to
				// the base preparation untouched.
				if (ds.Tables.Contains ("Person"))
				{
					System.Data.DataTable dt = ds.Tables ["Person"];
					for (int i = 0; i < dt.Rows.Count; i++)
					{
						var dr = dt.Rows [i];
						// The cast needs personRoleFID to hold an int, so a DBNull in that column
						// throws InvalidCastException.
						if (ignoreFilter.Contains (TzTable.Creditor) && (int)dr ["personRoleFID"] == (int)TzPersonRole.Supplier)
						{
							dt.Rows.RemoveAt (i);
							// RemoveAt shifts later rows down by one, so stepping i back makes the
							// loop re-examine the same index. With rows [A, B, C], removing A at i
							// = 0 sets i to -1, and the loop increment brings it back to 0, which
							// is now B.
							i--;
							continue;
						}
						if (ignoreFilter.Contains (TzTable.Debtor) && (int)dr ["personRoleFID"] == (int)TzPersonRole.Customer)
						{
							dt.Rows.RemoveAt (i);
							i--;
							continue;
						}
					}
				}
			}
			base.OnPrepareExportedDS (TZ_CI, drImportSettings, ds, isForImport);
		}
		#endregion public methods
	}


	/// <summary>
	/// manager for the datalookup of the dataview IxtaVik.TzDataViewEnum.PayablesInvoice
	/// </summary>
	internal class TzPayablesInvoiceDVManager : TzInvoiceDVManager
	{
		internal TzPayablesInvoiceDVManager (TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override TzDataViewEnum DataViewType => TzDataViewEnum.PayablesInvoice;

		protected override Enum OpenInvoiceField => TzPayablesInvoiceDataView.OpenInvoice;

		protected override TzPersonRole PersonRole => TzPersonRole.Supplier;

		protected override Enum PersonRoleInvoiceField => TzInvoiceFilter.PersonRole;

		/// <summary>
		/// Returns false, so this view's exports skip the fiscal-year filter flag in the base
		/// class.
		/// </summary>
		protected override bool UseFiscalYearFilerOnExport => false;
	}


	/// <summary>
	/// manager for the datalookup of the dataview IxtaVik.TzDataViewEnum.PayablesManualPayment
	/// </summary>
	internal class TzPayablesManualPaymentsDVManager : TzPaymentDVManager
	{
		internal TzPayablesManualPaymentsDVManager (TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override TzDataViewEnum DataViewType => TzDataViewEnum.PayablesManualPayment;

		/// <summary>
		/// Clears the single value and both range bounds, so BankPayType keeps neither an exact
		/// match nor a partial range. ResetDates does the same for TransactionDate.
		/// </summary>
		internal void ResetPaymentType ()
		{
			m_dataView [TzPayablesManualPaymentDataView.BankPayType].CriteriaField.SingleValue = null;
			m_dataView [TzPayablesManualPaymentDataView.BankPayType].CriteriaField.FirstValue = null;
			m_dataView [TzPayablesManualPaymentDataView.BankPayType].CriteriaField.LastValue = null;
		}

		internal void ResetDates ()
		{
			m_dataView [TzPayablesManualPaymentDataView.TransactionDate].CriteriaField.SingleValue = null;
			m_dataView [TzPayablesManualPaymentDataView.TransactionDate].CriteriaField.FirstValue = null;
			m_dataView [TzPayablesManualPaymentDataView.TransactionDate].CriteriaField.LastValue = null;
		}

		/// <summary>
		/// Returns the criteria field object itself, so callers can read its values or set them
		/// directly.
		/// </summary>
		public TzCriteriaFieldAttribute Confirmed => m_dataView [TzPayablesManualPaymentDataView.ConfirmedUnconfirmed].CriteriaField;
	}


	/// <summary>
	/// manager for the datalookup of the dataview IxtaVik.TzDataViewEnum.PayablesPaymentOrder
	/// </summary>
	internal class TzPayablesPaymentOrderDVManager : TzPaymentDVManager
	{
		internal TzPayablesPaymentOrderDVManager (TzNetClient TZ_CI) : base (TZ_CI) { }

		/// <summary>
		/// Payment orders turn on the base class's static handling, while the payment run managers
		/// turn it off.
		/// </summary>
		protected override bool HasStatic => true;

		protected override TzDataViewEnum DataViewType => TzDataViewEnum.PayablesPaymentOrder;
	}


	/// <summary>
	/// manager for the datalookup of the dataview IxtaVik.TzDataViewEnum.PayablesPaymentRun
	/// </summary>
	internal class TzPayablesPaymentRunsDVManager : TzPaymentDVManager
	{
		internal TzPayablesPaymentRunsDVManager (TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override bool HasStatic => false;

		protected override TzDataViewEnum DataViewType => TzDataViewEnum.PayablesPaymentRun;

		public TzCriteriaFieldAttribute Confirmed => m_dataView [TzPayablesPaymentRunDataView.ConfirmedUnconfirmed].CriteriaField;

		/// <summary>
		/// Reads the ConfirmedUnconfirmed criterion as a bool and returns false when it is unset. A
		/// non-bool value in that field would make the cast throw.
		/// </summary>
		public override bool IsConfirmed
		{
			get
			{
				if (m_dataView [TzPayablesPaymentRunDataView.ConfirmedUnconfirmed].CriteriaField.SingleValue != null)
				{
					return (bool)m_dataView [TzPayablesPaymentRunDataView.ConfirmedUnconfirmed].CriteriaField.SingleValue;
				}

				return false;
			}
		}

		/// <summary>
		/// The base adds the account table first. This override then adds the PaymentRun and
		/// PaymentInfo report lists under the name "PaymentRunReports", the same name the
		/// receivables run manager uses, so one table name serves both sides.
		/// </summary>
		internal override TzCommandError FillSchema ()
		{
			TzCommandError l_stdError = base.FillSchema ();

			System.Data.DataTable l_dtReportsPr = null;
			l_stdError = TzReportsManager.SelectReportList (TZ_CI,
				new TzReportType [ ] { TzReportType.PaymentRun, TzReportType.PaymentInfo }, ref l_dtReportsPr);
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}
			// The name is set before AddOutTable, so the table reaches the output under that name.
			l_dtReportsPr.TableName = "PaymentRunReports";

			TZ_CI.AddOutTable (l_dtReportsPr);

			return l_stdError;
		}
	}


	/// <summary>
	/// base manager for dataviews dealing with different payments
	/// </summary>
	internal abstract class TzPaymentDVManager : TzTransactionDVManager
	{
		internal TzPaymentDVManager (TzNetClient TZ_CI) : base (TZ_CI) { }

		#region public methods

		/// <summary>
		/// Adds the client's account table after the base schema, so every payment view receives it
		/// before any subclass tables.
		/// </summary>
		internal override TzCommandError FillSchema ()
		{
			var l_dbm = new TzDBManager (TZ_CI, false, null);
			TzCommandError l_stdError = base.FillSchema ();

			System.Data.DataTable l_dtAC = null;
			l_stdError = OnAT.GetAccountTable (TZ_CI, ref l_dtAC);
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}

			TZ_CI.AddOutTable (l_dtAC);

			return l_stdError;
		}

		#endregion public methods

		#region public properties

		/// <summary>
		/// Default for payment views that have no confirmation criterion. The ESR and payment run
		/// managers override it to read their criterion.
		/// </summary>
		public virtual bool IsConfirmed => false;
		#endregion public properties
	}


	/// <summary>
	/// base manager for dataviews dealing with different paymentterms
	/// </summary>
	internal class TzPayTermDVManager : TzDBDataViewManager
	{
		internal TzPayTermDVManager (TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override TzDataViewEnum DataViewType => TzDataViewEnum.PayTerms;
	}


	/// <summary>
	/// base manager for dataviews dealing with different paymenttypen
	/// </summary>
	internal class TzPayTypeDVManager : TzDBDataViewManager
	{
		internal TzPayTypeDVManager (TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override TzDataViewEnum DataViewType => TzDataViewEnum.PayType;
	}


	/// <summary>
	/// base manager for dataviews dealing with postings
	/// </summary>
	internal class TzPostingDVManager : TzTransactionDVManager
	{
		internal TzPostingDVManager (JalraRex.TzNetClient TZ_CI) : base (TZ_CI) { }

		/// <summary>
		/// Builds the posting schema from six lookups: accounts, VAT codes, currencies, cost
		/// centers, user logins and the QR code report list. Any failing lookup returns its error
		/// before anything is added. On success the tables are added in a fixed order: QR reports,
		/// accounts, VAT, currencies, cost centers, users.
		/// </summary>
		internal override TzCommandError FillSchema ()
		{
			var l_dbm = new TzDBManager (TZ_CI, false, null);
			TzCommandError l_stdError = base.FillSchema ();

			#region add Account Table

			System.Data.DataTable l_dtAC = null;
			l_stdError = OnAT.GetAccountTable (TZ_CI, ref l_dtAC); // Kontenplan
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}

			#endregion add Account Table

			#region fill VATCode Table

			// VAT codes are limited to the current client and sorted by name, mirroring the
			// currency query below.
			l_dbm.Table = TzTable.VATCode;
			l_dbm.SelFlt = l_dbm.SelFlt.Empty | TzVATFilter.Name;
			l_dbm.FrnFlt = l_dbm.FrnFlt.Empty;
			l_dbm.Criteria.Add (TzVATFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
			l_dbm.Order.Add (TzVATFilter.Name);

			System.Data.DataTable l_dtVATCode = null;
			l_stdError = l_dbm.dbSelect (out l_dtVATCode); // MWST Codes
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}
			#endregion fill VATCode Table

			#region fill Currency Table

			// The same TzDBManager instance is reused: the table and both filters are reassigned
			// for the currency query.
			l_dbm.Table = TzTable.Currency;
			l_dbm.SelFlt = l_dbm.SelFlt.Empty | TzCurrencyFilter.Name;
			l_dbm.FrnFlt = l_dbm.FrnFlt.Empty;
			l_dbm.Criteria.Add (TzCurrencyFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
			l_dbm.Order.Add (TzCurrencyFilter.Name);
			System.Data.DataTable l_dtCur = null;
			l_stdError = l_dbm.dbSelect (out l_dtCur); // Währungen
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}

			#endregion fill Currency Table
			#region cost Centers

			System.Data.DataTable dtCostCenters = null;
			l_stdError = TZ_CI.GetCostCenterTable (true, null, true, ref dtCostCenters);
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}

			#endregion cost Centers

			#region user account info

			// Built in memory rather than queried. Each login returned for the client's GUID
			// becomes one row, with only the Login column filled.
			var l_userAccounts = new TzDataTable (TzTable.UserAccount2);
			foreach (string user in TZ_CI.sqlHelper.UserClientCache.FindUserLogins (TZ_CI.ClientGUID))
			{
				var l_newRow = l_userAccounts.AddNewRow ();
				l_newRow [TzUserAccountFilter.Login].Value = user;
			}

			#endregion user account info

			#region qr code footer text

			System.Data.DataTable l_dtReportsQr = null;
			l_stdError = TzReportsManager.SelectReportList (TZ_CI,
				new TzReportType [ ] { TzReportType.QRCode }, ref l_dtReportsQr);
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}
			l_dtReportsQr.TableName = "QRCodeReport";

			#endregion
			TZ_CI.AddOutTable (l_dtReportsQr);
			TZ_CI.AddOutTable (l_dtAC);
			TZ_CI.AddOutTable (l_dtVATCode);
			TZ_CI.AddOutTable (l_dtCur);
			TZ_CI.AddOutTable (dtCostCenters);
			TZ_CI.AddOutTable (l_userAccounts);

			return l_stdError;
		}
		protected override TzDataViewEnum DataViewType => TzDataViewEnum.Posting;
		internal override bool IsVirtualView => true;

		/// <summary>
		/// True as soon as any one of the single value, first bound or last bound of the cost
		/// center criterion is set. For example, a range with only LastValue set still counts as
		/// filtering.
		/// </summary>
		internal bool UseCCFilter => m_dataView [TzPostingDataView.postingCostCenterFID].CriteriaField.SingleValue != null
														|| m_dataView [TzPostingDataView.postingCostCenterFID].CriteriaField.FirstValue != null
														|| m_dataView [TzPostingDataView.postingCostCenterFID].CriteriaField.LastValue != null;

		#region private methods

		/// <summary>
		/// Fills the postings, merges the view info into TZ_CI.ds_out, and then masks
		/// private-account postings. The result of the masking step is what gets returned.
		/// </summary>
		internal override TzCommandError FillDBTable (TzDBManager dbm, ref System.Data.DataTable dtPostings)
		{
			var stdError = base.FillDBTable (dbm, ref dtPostings);

			if (stdError != TzCommandError.NoError)
			{
				return stdError;
			}

			m_dataView.MergeInfo (TZ_CI.ds_out);

			stdError = HidePrivateAccountsPostings (TZ_CI, dtPostings);

			return stdError;
		}

		/// <summary>
		/// Does nothing for users who have ChangeAll access on TRANSACTION. For everyone else it
		/// finds this client's private accounts, collects every transaction that touches one
		/// through accountFID, vatAccountFID or vatAcquisitionAccountFID, and masks the rows of
		/// those transactions. Only the account query can return an error here.
		/// </summary>
		private TzCommandError HidePrivateAccountsPostings (TzNetClient TZ_CI, System.Data.DataTable dtPostings)
		{
			TzCommandError stdError = 0;
			if (!TZ_CI.Access (TzAccessArea.TRANSACTION, TzAccessMethod.ChangeAll)) // hide private postings on individual accounts
			{
				var dbm = new TzDBManager (TZ_CI, false, null);
				dbm.Table = TzTable.Account;
				dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.ID; //PKey
				dbm.Criteria.Add (TzAccountFrnFilter.IsPrivate, TzSQLOperator.Equal, true);
				dbm.Criteria.Add (TzAccountFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
				TzDataTable dtAccounts;
				stdError = dbm.dbSelect (out dtAccounts);
				if (stdError != TzCommandError.NoError)
				{
					return stdError;
				}

				// With no private accounts the select is skipped, so the in-list below is never
				// empty.
				if (dtAccounts.Rows.Count > 0)
				{
					var transactionFIDs = new HashSet <Guid> ();
					string accountFIDFilter = string.Empty;
					foreach (TzDataRow accountRow in dtAccounts.Rows)
					{
						// Joins the account keys with " , ". For example, keys 7 and 12 yield "7 ,
						// 12", which becomes "accountFID in (7 , 12) OR ..." in the filter
						// expression.
						accountFIDFilter += string.IsNullOrEmpty (accountFIDFilter) ? string.Empty : " , ";
						accountFIDFilter += accountRow.PKey.StringTrimValue;
					}

					// dtPostings must contain all three account columns and transactionFID, or the
					// DataTable.Select expression and the later casts fail.
					var filteredRows = dtPostings.Select ($"accountFID in ({accountFIDFilter}) OR vatAccountFID in ({accountFIDFilter}) OR vatAcquisitionAccountFID in ({accountFIDFilter})");
					if (filteredRows.Length > 0) // at least one posting to a private account found
					{
						string hiddenStringValue = TZ_CI.LocalizeString (SQLTransaction.hiddenStringID, null);
						foreach (var privateAccountPosting in filteredRows)
						{
							var transactionFID = (Guid)privateAccountPosting ["transactionFID"];
							// The set records each flagged transaction once, even when several of
							// its lines hit private accounts. All lines of that transaction are
							// masked below, not only the private ones.
							if (!transactionFIDs.Contains (transactionFID))
							{
								transactionFIDs.Add (transactionFID);
							}
						}

						// One blank posting row is reused for every masked row. Its values are
						// exported over the row first, and then text is overwritten with the
						// localized hidden string, so the hidden string is what remains.
						TzDataRow postingRow = new TzPostingDataRow (); // accesssworkroutine for hiding postings
						foreach (System.Data.DataRow transactionPosting in dtPostings.Rows)
						{
							// A row is hidden only if it belongs to a flagged transaction and
							// the table has no userFID column, the row has no user, or it was
							// entered by another user. A user's own postings stay visible.
							if (transactionFIDs.Contains ((Guid)transactionPosting ["transactionFID"])
									&& (!dtPostings.Columns.Contains ("userFID")
									|| transactionPosting.IsNull ("userFID")
									|| (int)transactionPosting ["userFID"] != TZ_CI.UserID)
								)
							{
								postingRow.ExportToDataRow (transactionPosting);
								transactionPosting ["text"] = hiddenStringValue;
							}
						}
					}
				}
			}

			return stdError;
		}
		/// <summary>
		/// Applies the same masking to the export's "Posting" table before the base preparation.
		/// When the data set has no such table, the indexer returns null and only the base step
		/// runs.
		/// </summary>
		protected override void OnPrepareExportedDS (TzNetClient TZ_CI, System.Data.DataRow drImportSettings, System.Data.DataSet ds, bool isForImport)
		{
			var postingTable = ds.Tables ["Posting"];
			if (postingTable != null)
			{
				var stdError = HidePrivateAccountsPostings (TZ_CI, postingTable);
			}

			base.OnPrepareExportedDS (TZ_CI, drImportSettings, ds, isForImport);
		}
		#endregion private methods
	}


	/// <summary>
	/// manager for the datalookup of the dataview IxtaVik.TzDataViewEnum.ReceivablesESRPayment
	/// </summary>
	internal class TzReceivablesESRPaymentsDVManager : TzPaymentDVManager
	{
		internal TzReceivablesESRPaymentsDVManager (TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override TzDataViewEnum DataViewType => TzDataViewEnum.ReceivablesESRPayment;

		/// <summary>
		/// Reads the ESR view's Confirmed criterion and returns false when it is unset. A non-bool
		/// value would make the cast throw.
		/// </summary>
		public override bool IsConfirmed
		{
			get
			{
				if (m_dataView [TzReceivablesESRPaymentDataView.Confirmed].CriteriaField.SingleValue != null)
				{
					return (bool)m_dataView [TzReceivablesESRPaymentDataView.Confirmed].CriteriaField.SingleValue;
				}

				return false;
			}
		}
	}


	/// <summary>
	/// manager for the datalookup of the dataview IxtaVik.TzDataViewEnum.ReceivablesInvoice
	/// </summary>
	internal class TzReceivablesInvoiceDVManager : TzInvoiceDVManager
	{
		internal TzReceivablesInvoiceDVManager (TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override TzDataViewEnum DataViewType => TzDataViewEnum.ReceivablesInvoice;

		protected override Enum OpenInvoiceField => TzReceivablesInvoiceDataView.OpenInvoice;

		protected override TzPersonRole PersonRole => TzPersonRole.Customer;

		protected override Enum PersonRoleInvoiceField => TzInvoiceFilter.PersonRole;

		/// <summary>
		/// After the invoice base adds accounts and currencies, this override adds the
		/// ReceivablesInvoice report list under the name "SingleInvoiceReport".
		/// </summary>
		internal override TzCommandError FillSchema ()
		{
			TzCommandError l_stdError = base.FillSchema ();

			System.Data.DataTable l_dtReportsQr = null;
			l_stdError = TzReportsManager.SelectReportList (TZ_CI,
				new TzReportType [ ] { TzReportType.ReceivablesInvoice }, ref l_dtReportsQr);
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}
			l_dtReportsQr.TableName = "SingleInvoiceReport";

			TZ_CI.AddOutTable (l_dtReportsQr);

			return l_stdError;
		}

		protected override bool UseFiscalYearFilerOnExport => false;
	}


	/// <summary>
	/// manager for the datalookup of the dataview IxtaVik.TzDataViewEnum.ReceivablesManualPayment
	/// </summary>
	internal class TzReceivablesManualPaymentsDVManager : TzPaymentDVManager
	{
		internal TzReceivablesManualPaymentsDVManager (TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override TzDataViewEnum DataViewType => TzDataViewEnum.ReceivablesManualPayment;

		/// <summary>
		/// Clears every part of the BankPayType criterion, matching the payables manual payment
		/// manager. ResetDates does the same for TransactionDate.
		/// </summary>
		internal void ResetPaymentType ()
		{
			m_dataView [TzReceivablesManualPaymentDataView.BankPayType].CriteriaField.SingleValue = null;
			m_dataView [TzReceivablesManualPaymentDataView.BankPayType].CriteriaField.FirstValue = null;
			m_dataView [TzReceivablesManualPaymentDataView.BankPayType].CriteriaField.LastValue = null;
		}

		internal void ResetDates ()
		{
			m_dataView [TzReceivablesManualPaymentDataView.TransactionDate].CriteriaField.SingleValue = null;
			m_dataView [TzReceivablesManualPaymentDataView.TransactionDate].CriteriaField.FirstValue = null;
			m_dataView [TzReceivablesManualPaymentDataView.TransactionDate].CriteriaField.LastValue = null;
		}

		public TzCriteriaFieldAttribute Confirmed => m_dataView [TzReceivablesManualPaymentDataView.ConfirmedUnconfirmed].CriteriaField;
	}


	/// <summary>
	/// manager for the datalookup of the dataview IxtaVik.TzDataViewEnum.ReceivablesPaymentOrder
	/// </summary>
	internal class TzReceivablesPaymentOrderDVManager : TzPaymentDVManager
	{
		internal TzReceivablesPaymentOrderDVManager (TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override bool HasStatic => true;

		protected override TzDataViewEnum DataViewType => TzDataViewEnum.ReceivablesPaymentOrder;
	}


	/// <summary>
	/// manager for the datalookup of the dataview IxtaVik.TzDataViewEnum.ReceivablesPaymentRun
	/// </summary>
	internal class TzReceivablesPaymentRunsDVManager : TzPaymentDVManager
	{
		internal TzReceivablesPaymentRunsDVManager (TzNetClient TZ_CI) : base (TZ_CI) { }

		protected override bool HasStatic => false;

		protected override TzDataViewEnum DataViewType => TzDataViewEnum.ReceivablesPaymentRun;

		/// <summary>
		/// Same rule as the payables run manager: the ConfirmedUnconfirmed criterion cast to bool,
		/// or false when unset.
		/// </summary>
		public override bool IsConfirmed
		{
			get
			{
				if (m_dataView [TzReceivablesPaymentRunDataView.ConfirmedUnconfirmed].CriteriaField.SingleValue != null)
				{
					return (bool)m_dataView [TzReceivablesPaymentRunDataView.ConfirmedUnconfirmed].CriteriaField.SingleValue;
				}

				return false;
			}
		}

		public TzCriteriaFieldAttribute Confirmed => m_dataView [TzReceivablesPaymentRunDataView.ConfirmedUnconfirmed].CriteriaField;

		/// <summary>
		/// Adds the IncomingPaymentRun reports under "PaymentRunReports", the name the payables run
		/// manager also uses, after the base has added the account table.
		/// </summary>
		internal override TzCommandError FillSchema ()
		{
			TzCommandError l_stdError = base.FillSchema ();

			System.Data.DataTable l_dtReportsPr = null;
			l_stdError = TzReportsManager.SelectReportList (TZ_CI,
				new TzReportType [ ] { TzReportType.IncomingPaymentRun }, ref l_dtReportsPr);
			if (l_stdError != TzCommandError.NoError)
			{
				return l_stdError;
			}
			l_dtReportsPr.TableName = "PaymentRunReports";

			TZ_CI.AddOutTable (l_dtReportsPr);

			return l_stdError;
		}
	}
}
