/*
 * Keeps stored payment orders (orders, details, transactions and invoices) in line with ISO 20022
 * status reports and with state changes, queries and deletions requested by the client.
 * SaveAndGeneratePaymentOrder chains saving and generating. SyncPaymentOrder parses pain.002
 * status reports, groups them by original message ID and writes group, payment-information and
 * transaction statuses down the order hierarchy through an update-only import. SetOrderState
 * pushes one state and message onto an order and all its details and transactions. GetSyncOrders
 * lists orders to sync, and DeletePaymentOrder removes an order with its child rows. Each of the
 * last four checks the order type's person role before it reads or changes data.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;

using IxtaVik;
using OBBENIX_ISO20022;

namespace JalraRex
{
	internal partial class OnPayment : SQLTransaction
	{
		/// <summary>
		/// Saves the order first, and only if that returns Ok does it generate the document for the
		/// new ID. The generation result becomes the return value.
		/// </summary>
		internal static TzCommandError SaveAndGeneratePaymentOrder(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI)
		{
			TzCommandError ret = TzCommandError.Ok;
			Guid paymentOrderID;

			// The out ID ties the save to the generate step. An error here returns before
			// generation, so no document is built for an unsaved order.
			ret = SavePaymentOrder(TZ_CI, out paymentOrderID);
			if (ret != TzCommandError.Ok)
				return ret;
			string msg;
			ret = GeneratePaymentOrder(TZ_CI, paymentOrderID, out msg);
			return ret;
		}
		/// <summary>
		/// Expects a DocumentManager table whose manager column holds serialized document managers.
		/// Only pain.002 status reports are acted on.
		/// </summary>
		internal static TzCommandError SyncPaymentOrder(TzNetClient TZ_CI)
		{
			TzCommandError ret = CheckOnInputValues(TZ_CI.ds_in,
				"DocumentManager", -1,
				"manager", typeof(String).ToString(), -1);

			if (ret != TzCommandError.Ok)
				return ret;

			// One UPDATE check on bank accounts covers every order this call may touch.
			if (!TZ_CI.Access(TzAccessArea.BANK_ACCOUNT, TzAccessMethod.UPDATE))
				return TzCommandError.NotEnoughPermission;

			TzDBManager dbm = new TzDBManager(TZ_CI, false, null);

			Dictionary<string, pain_002_001Manager> managers = new Dictionary<string, pain_002_001Manager>();

			List<TransactionStatusCode> StateList = new List<TransactionStatusCode>();
			StateList.Add(TransactionStatusCode.RJCT);
			StateList.Add(TransactionStatusCode.PDNG);
			StateList.Add(TransactionStatusCode.PART);
			StateList.Add(TransactionStatusCode.ACTC);
			StateList.Add(TransactionStatusCode.CANC);
			StateList.Add(TransactionStatusCode.ACCP);
			StateList.Add(TransactionStatusCode.ACCR);
			StateList.Add(TransactionStatusCode.ACSC);
			StateList.Add(TransactionStatusCode.ACWC);

			// First pass: parse each row and gather the status reports. Other document types are
			// skipped silently.
			foreach (DataRow dr in TZ_CI.ds_in.Tables["DocumentManager"].Rows)
			{
				DocumentManager dm = XmlDocumentManager.CreateXmlDocumentManager(dr["manager"].ToString());
				if (dm is pain_002_001Manager)
				{
					pain_002_001Manager manager = dm as pain_002_001Manager;

					// States are normalised before merging, so merged reports combine
					// already-fixed values.
					TzPaymentOrderHelper.FixStates(manager);

					// Reports that share an original message ID are merged into the first one
					// seen. Each stored order is then processed once, however many report rows
					// refer to it.
					if (managers.ContainsKey(manager.GroupInformation.OrgnlMsgId))
					{
						managers[manager.GroupInformation.OrgnlMsgId].Merge(manager);
					}
					else
					{
						managers.Add(manager.GroupInformation.OrgnlMsgId, manager);
					}
				}
			}
			// Second pass: one lookup, cascade and import per original message. Each iteration
			// starts with a fresh DataSet, so imports never mix orders.
			foreach (pain_002_001Manager currentManager in managers.Values)
			{
				DataSet ds = new DataSet();

				int nr;
				DateTime date;

				// The original message ID must decode to an order number and date. If it does not,
				// nothing is added to ds and no import runs for that group.
				if (TzPaymentOrderHelper.ExtractOrderNumAndDate(currentManager.GroupInformation.OrgnlMsgId, out nr, out date) == true)
				{
					dbm.Table = TzTable.bntpaymentorder;
					dbm.SelFlt	= dbm.SelFlt.All;
					dbm.Criteria.Add(TzPaymentOrderFilter.nr, TzSQLOperator.Equal, nr, true);
					dbm.Criteria.Add(TzPaymentOrderFilter.date, TzSQLOperator.Equal, date, true);
					// Only CCT and DES orders of the current client can match, so a report for
					// another client's order finds no row.
					dbm.Criteria.Add(TzPaymentOrderFilter.paymentOrderType, TzSQLOperator.In, new List<Int32>() { (int) TzPaymentOrderType.CCT, (int) TzPaymentOrderType.DES }, true);
					dbm.Criteria.Add(TzPaymentOrderFrnFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);

					TzDataTable dt;
					ret = dbm.dbSelect(out dt);
					if (ret != TzCommandError.Ok)
						return ret;

					// When several rows match, only the first is updated. When none match, the
					// group is dropped without error.
					if (dt.Rows.Count > 0)
					{
						TzDataRow dtRow = dt.Rows[0];
						// The group status and reason go straight onto the order row. They are
						// written to the database only by the import further below.
						dtRow[TzPaymentOrderFilter.state].Value = (Int32) currentManager.GroupInformation.GrpSts;
						dtRow[TzPaymentOrderFilter.stateMessage].Value = currentManager.GroupInformation.StatusResason;

						dbm.Table = TzTable.bntpaymentorderdetail;
						dbm.SelFlt = dbm.SelFlt.All;
						dbm.Criteria.Add(TzPaymentOrderDetailFilter.paymentOrderFID, TzSQLOperator.Equal, dtRow.Guid, true);

						TzDataTable dtOrderDetails;
						ret = dbm.dbSelect(out dtOrderDetails);
						if (ret != TzCommandError.Ok)
							return ret;

						dbm.Table = TzTable.bntpaymentordertransaction;
						dbm.SelFlt = dbm.SelFlt.All;
						dbm.Criteria.Add(TzPaymentOrderTransactionFrnFilter.paymentOrderFID, TzSQLOperator.Equal, dtRow.Guid, true);

						TzDataTable dtOrderTransactions;
						ret = dbm.dbSelect(out dtOrderTransactions);
						if (ret != TzCommandError.Ok)
							return ret;

						dbm.Table = TzTable.bntpaymentorderinvoice;
						dbm.SelFlt = dbm.SelFlt.All;
						dbm.Criteria.Add(TzPaymentOrderInvoiceFrnFilter.paymentOrderFID, TzSQLOperator.Equal, dtRow.Guid, true);

						TzDataTable dtOrderInvoices;
						ret = dbm.dbSelect(out dtOrderInvoices);
						if (ret != TzCommandError.Ok)
							return ret;

						// Cascade used when the report lists no payment information or carries a
						// global group status. Every detail and transaction then receives that
						// status.
						if (currentManager.PaymentsInformation.Count == 0 || currentManager.GroupInformation.GlobalGrpSts.HasValue)
						{
							foreach (TzDataRow row in dtOrderDetails.Rows)
							{
								// GlobalGrpSts wins when present. Otherwise this branch is only
								// reached with no payment information, and the group status just
								// set on the order is copied.
								row[TzPaymentOrderDetailFilter.state].Value = currentManager.GroupInformation.GlobalGrpSts.HasValue ? (int) currentManager.GroupInformation.GlobalGrpSts.Value : dtRow[TzPaymentOrderFilter.state].Value;
							}
							foreach (TzDataRow row in dtOrderTransactions.Rows)
							{
								row[TzPaymentOrderTransactionFilter.state].Value = currentManager.GroupInformation.GlobalGrpSts.HasValue ? (int) currentManager.GroupInformation.GlobalGrpSts.Value : dtRow[TzPaymentOrderFilter.state].Value;
							}
						}

						// The per-payment statuses are applied after the blanket cascade. With a
						// global status and two matched payment infos, all rows first get the
						// global state, then the two matched details and their transactions are
						// overwritten, while unmatched details keep the global state.
						if (currentManager.PaymentsInformation.Count > 0)
						{
							Dictionary<string, TzDataRow> orderDetailMatcher = new Dictionary<string, TzDataRow>();
							Dictionary<string, TzDataRow> orderTransactionMatcher = new Dictionary<string, TzDataRow>();

							foreach (TzDataRow row in dtOrderDetails.Rows)
							{
								// Builds each detail's key from order number, order date and
								// detail number, the same scheme that reports use in
								// OrgnlPmtInfId. Two details giving the same key make
								// Dictionary.Add throw ArgumentException.
								string key = TzPaymentOrderHelper.GetOrderDetailID(dtRow[TzPaymentOrderFilter.nr].IntValue, dtRow[TzPaymentOrderFilter.date].DateTimeValue, row[TzPaymentOrderDetailFilter.number].IntValue);
								orderDetailMatcher.Add(key, row);
								// Transactions are keyed under their parent detail, adding the
								// transaction number to the key. This nested scan costs details
								// times transactions comparisons.
								foreach (TzDataRow childRow in dtOrderTransactions.Rows)
								{
									if (childRow[TzPaymentOrderTransactionFilter.paymentOrderDetailFID].GuidValue == row.Guid)
									{
										string key2 = TzPaymentOrderHelper.GetOrderTransactionID(dtRow[TzPaymentOrderFilter.nr].IntValue, dtRow[TzPaymentOrderFilter.date].DateTimeValue, row[TzPaymentOrderDetailFilter.number].IntValue, childRow[TzPaymentOrderTransactionFilter.number].IntValue);
										orderTransactionMatcher.Add(key2, childRow);
									}
								}
							}

							foreach (IOriginalPaymentInformation paymentDetail in currentManager.PaymentsInformation)
							{
								// Payment info without an original ID cannot be matched and is
								// ignored.
								if (paymentDetail.OrgnlPmtInfId == null)
								{
									continue;
								}

								// IDs that match no detail of this order are skipped without
								// error.
								if (orderDetailMatcher.ContainsKey(paymentDetail.OrgnlPmtInfId))
								{
									TzDataRow foundRow = orderDetailMatcher[paymentDetail.OrgnlPmtInfId];
									foundRow[TzPaymentOrderDetailFilter.state].Value = (int) paymentDetail.PmtInfSts;
									foundRow[TzPaymentOrderDetailFilter.stateMessage].Value = paymentDetail.StatusReason;

									// Without transaction-level entries, the detail's new state is
									// copied to all of its transactions.
									if (paymentDetail.TxInfAndSts.Count == 0)
									{
										foreach (TzDataRow childRow in dtOrderTransactions.Rows)
										{
											if (childRow[TzPaymentOrderTransactionFilter.paymentOrderDetailFID].GuidValue == foundRow.Guid)
											{
												childRow[TzPaymentOrderTransactionFilter.state].Value = foundRow[TzPaymentOrderDetailFilter.state].Value;
											}
										}
									}
									else
									{
										// With transaction-level entries, all transactions of the
										// detail are first reset to Unknown. Any transaction not
										// mentioned in the report therefore ends up Unknown, not
										// with an older state.
										foreach (TzDataRow childRow in dtOrderTransactions.Rows)
										{
											if (childRow[TzPaymentOrderTransactionFilter.paymentOrderDetailFID].GuidValue == foundRow.Guid)
											{
												childRow[TzPaymentOrderTransactionFilter.state].Value = (int) TzPaymentOrderTransactionState.Unknown;
											}
										}

										// Matches by end-to-end ID across the whole order, not
										// only within this detail, because the matcher holds every
										// transaction of the order.
										foreach (IPaymentDetailInformation paymentDetailInformation in paymentDetail.TxInfAndSts)
										{
											if (paymentDetailInformation.OrgnlEndToEndId != null && orderTransactionMatcher.ContainsKey(paymentDetailInformation.OrgnlEndToEndId))
											{
												TzDataRow foundTransactionRow = orderTransactionMatcher[paymentDetailInformation.OrgnlEndToEndId];
												foundTransactionRow[TzPaymentOrderTransactionFilter.state].Value = (int) paymentDetailInformation.TxSts;
												foundTransactionRow[TzPaymentOrderTransactionFilter.stateMessage].Value = paymentDetailInformation.StatusReason;
											}
										}
									}
								}
							}
						}

						// All four tables go into the import set, including invoices, which this
						// method never changes.
						dt.AppendToDataSet(ds);
						dtOrderDetails.AppendToDataSet(ds);
						dtOrderTransactions.AppendToDataSet(ds);
						dtOrderInvoices.AppendToDataSet(ds);

					}

				}

				if (ds.Tables.Count > 0)
				{
					TzDataManager dm = new TzDataManager(TZ_CI, true);
					// UpdateOnly writes back the rows changed above. A failure stops processing,
					// and groups later in the loop are not imported.
					ret = dm.Import(TzImportKind.UpdateOnly, TzFilter.EmptyFilter | TzTable.bntpaymentorder, ds, false);
					if (ret != TzCommandError.Ok)
						return ret;
				}
			}

			return TzCommandError.Ok;

		}	
		/// <summary>
		/// Validates that each input row carries an order ID, an integer state and a bank message
		/// before any database access.
		/// </summary>
		internal static TzCommandError SetOrderState(TzNetClient TZ_CI)
		{
			TzCommandError ret = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in,
				"PaymentOrder", -1,
				"paymentOrderID", typeof(Guid).ToString(),
				"state", typeof(int).ToString(),
				"bankMessage", typeof(String).ToString(), -1);

			if (ret != TzCommandError.Ok)
				return ret;

			// Rows are read through the bntpaymentorder table mapping, so state and stateMessage
			// are read with the order filter columns.
			TzDataTable dtPayment = new TzDataTable(TZ_CI.GetDataTableIn(TzTable.bntpaymentorder));

			TzDBManager dbm = new TzDBManager(TZ_CI, false, null);

			foreach (TzDataRow row in dtPayment.Rows)
			{
				dbm.Table = TzTable.bntpaymentorder;
				dbm.SelFlt = dbm.SelFlt.Empty | TzPaymentOrderFilter.paymentOrderType;
				dbm.Criteria.Add(TzPaymentOrderFrnFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
				dbm.Criteria.Add(TzPaymentOrderFilter.ID, TzSQLOperator.Equal, row.Guid, true);

				TzDataTable paymentOrderType;
				ret = dbm.dbSelect(out paymentOrderType);
				if (ret != TzCommandError.Ok)
					return ret;

				// The order must exist and belong to the current client. Otherwise the call stops
				// with BNT_PaymentOrderDoesNotExist.
				if (paymentOrderType.Rows.Count == 0)
				{
					return TzCommandError.BNT_PaymentOrderDoesNotExist;
				}

				// The order type's attribute gives the person role. Client and Creditor both need
				// UPDATE on bank accounts.
				TzPersonRole role = TzAttributProvider.GetAttribute<TzPersonRoleAttribute>((TzPaymentOrderType) paymentOrderType.Rows[0][TzPaymentOrderFilter.paymentOrderType].IntValue).PersonRole;
				switch (role)
				{
					case TzPersonRole.Client:
					{
						if (!TZ_CI.Access(TzAccessArea.BANK_ACCOUNT, TzAccessMethod.UPDATE))
						{
							return TzCommandError.NotEnoughPermission;
						}
						break;
					}
					case TzPersonRole.Creditor:
					{
						if (!TZ_CI.Access(TzAccessArea.BANK_ACCOUNT, TzAccessMethod.UPDATE))
						{
							return TzCommandError.NotEnoughPermission;
						}
						break;
					}
					// A type whose role is neither Client nor Creditor is reported as
					// DatabaseError and stops the whole call.
					default:
					{
						return TzCommandError.DatabaseError;
					}
				}

				int state = row[TzPaymentOrderFilter.state].IntValue;
				string reason = row[TzPaymentOrderFilter.stateMessage].StringTrimValue;

				// The input row itself becomes the update source. Only the columns named in UpdFlt
				// are written.
				dbm.DataRow = row;
				dbm.UpdFlt = dbm.UpdFlt.Empty | TzPaymentOrderFilter.state | TzPaymentOrderFilter.stateMessage;
				// Only a manually set state gets the current local time stamped as its
				// confirmation date.
				if (state == (int) TzPaymentOrderState.Manually_set)
				{
					dbm.DataRow[TzPaymentOrderFilter.confirmStateDate].Value = DateTime.Now;
					dbm.UpdFlt |= TzPaymentOrderFilter.confirmStateDate;
				}
				dbm.Criteria.Add(TzPaymentOrderFilter.ID, TzSQLOperator.Equal, row.Guid, true);
				ret = dbm.dbUpdate();
				if (ret != TzCommandError.Ok)
					return ret;

				// The same row object is reused for the detail update. State and message are
				// copied into the detail columns and applied to every detail of the order.
				dbm.Table = TzTable.bntpaymentorderdetail;

				dbm.DataRow[TzPaymentOrderDetailFilter.state].Value = state;
				dbm.DataRow[TzPaymentOrderDetailFilter.stateMessage].Value = reason;
				
				dbm.UpdFlt = dbm.UpdFlt.Empty | TzPaymentOrderDetailFilter.state | TzPaymentOrderDetailFilter.stateMessage;
				dbm.Criteria.Add(TzPaymentOrderDetailFilter.paymentOrderFID, TzSQLOperator.Equal, row.Guid, true);
				ret = dbm.dbUpdate();
				if (ret != TzCommandError.Ok)
					return ret;

				// Transaction IDs are selected first, and the update then targets them with an IN
				// list built from that result.
				dbm.Table = TzTable.bntpaymentordertransaction;
				dbm.SelFlt = dbm.SelFlt.Empty | TzPaymentOrderTransactionFilter.ID;
				dbm.Criteria.Add(TzPaymentOrderTransactionFrnFilter.paymentOrderFID, TzSQLOperator.Equal, row.Guid, true);

				DataTable dt;
				dbm.dbSelect(out dt);
				if (ret != TzCommandError.Ok)
					return ret;
				dbm.Table = TzTable.bntpaymentordertransaction;

				dbm.DataRow[TzPaymentOrderTransactionFilter.state].Value = state;
				dbm.DataRow[TzPaymentOrderTransactionFilter.stateMessage].Value = reason;

				dbm.UpdFlt = dbm.UpdFlt.Empty | TzPaymentOrderTransactionFilter.state | TzPaymentOrderTransactionFilter.stateMessage;
				// TableColumnToArray turns the selected ID column into the value list for the IN
				// criterion.
				dbm.Criteria.Add(TzPaymentOrderTransactionFilter.ID, TzSQLOperator.In, TableColumnToArray(dt, TzPaymentOrderTransactionFilter.ID), true);
				ret = dbm.dbUpdate();
				if (ret != TzCommandError.Ok)
					return ret;
			}
			return ret;
		}
		/// <summary>
		/// Returns orders for synchronisation, each with the bank connection settings of one of its
		/// details.
		/// </summary>
		internal static TzCommandError GetSyncOrders(TzNetClient TZ_CI)
		{
			TzCommandError ret = TzCommandError.Ok;
			ArrayList paymentOrderIDs = null;
			// The PaymentOrder table is optional. If it is missing or invalid, paymentOrderIDs
			// stays null and the default filter applies.
			ret = SQLTransaction.CheckOnOptionalInputValues(TZ_CI.ds_in, "PaymentOrder", -1, "paymentOrderID", typeof(Guid).ToString());
			if (ret == TzCommandError.Ok)
			{
				paymentOrderIDs = TableColumnToArray(TZ_CI.ds_in.Tables["PaymentOrder"], TzPaymentOrderFilter.ID);
			}
			TzDBManager dbm = new TzDBManager(TZ_CI, false, null);

			dbm.Table = TzTable.bntpaymentorder;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.Criteria.Add(TzPaymentOrderFilter.fiscalYear, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
			// Explicit IDs select exactly those orders in the current fiscal year. Without them,
			// the ownBIC criterion and every state except Confirmed are used.
			if (paymentOrderIDs != null && paymentOrderIDs.Count > 0)
			{
				dbm.Criteria.Add(TzPaymentOrderFilter.ID, TzSQLOperator.In, paymentOrderIDs, true);
			}
			else
			{
				dbm.Criteria.Add(TzPaymentOrderFrnFilter.ownBIC, TzSQLOperator.Equal, 1, true);
				dbm.Criteria.Add(TzPaymentOrderFilter.state, TzSQLOperator.NotEqual, (int) TzPaymentOrderState.Confirmed, true);
			}

			DataTable dtSrc;
			ret = dbm.dbSelect(out dtSrc);
			if (ret != TzCommandError.Ok)
				return ret;

			List<Guid> paymentOrderGuids = new List<Guid>();
			// Checks READ access per order role. The first order whose role is neither Client nor
			// Creditor ends the call with DatabaseError.
			foreach (DataRow row in dtSrc.Rows)
			{
				TzDataRow dataRow = new TzDataRow(row);
				TzPersonRole role = TzAttributProvider.GetAttribute<TzPersonRoleAttribute>((TzPaymentOrderType) dataRow[TzPaymentOrderFilter.paymentOrderType].IntValue).PersonRole;
				switch (role)
				{
					case TzPersonRole.Client:
					{
						if (!TZ_CI.Access(TzAccessArea.BANK_ACCOUNT, TzAccessMethod.READ))
						{
							return TzCommandError.NotEnoughPermission;
						}
						break;
					}
					case TzPersonRole.Creditor:
					{
						if (!TZ_CI.Access(TzAccessArea.BANK_ACCOUNT, TzAccessMethod.READ))
						{
							return TzCommandError.NotEnoughPermission;
						}
						break;
					}
					default:
					{
						return TzCommandError.DatabaseError;
					}
				}

				paymentOrderGuids.Add(dataRow.Guid);
			}

			DataTable bankConnectionSettingsDataTable = null;

			// One query reads the order reference and the foreign bank connection settings of
			// every detail of the orders found.
			dbm.Table = TzTable.bntpaymentorderdetail;
			dbm.SelFlt = dbm.SelFlt.Empty | TzPaymentOrderDetailFilter.paymentOrderFID;
			dbm.FrnFlt = dbm.FrnFlt.Empty | TzPaymentOrderDetailFrnFilter.bankConnectionSettingsFID;
			dbm.Criteria.Add(TzPaymentOrderDetailFilter.paymentOrderFID, TzSQLOperator.In, paymentOrderGuids, true);
			ret = dbm.dbSelect(out bankConnectionSettingsDataTable);
			if (ret != TzCommandError.Ok)
				return ret;

			// A copy of the source rows forms the output table, so the bank connection column can
			// be filled per order.
			TzDataTable dtDest = new TzDataTable(dtSrc);
			foreach (TzDataRow row in dtDest.Rows)
			{
				// Finds the details of this order by GUID text in a DataTable filter expression.
				DataRow[] foundData = bankConnectionSettingsDataTable.Select(string.Format("paymentOrderFID = '{0}'", row.Guid));

				// Takes the first detail's settings. An order with no details keeps the column
				// unset.
				if (foundData.Length > 0)
				{
					row[TzPaymentOrderFrnFilter.bankConnectionSettingsFID].Value = foundData[0]["bankConnectionSettingsFID"];
				}
			}

			TZ_CI.AddOutTable(dtDest);
			return TzCommandError.Ok;
		}

		/// <summary>
		/// Deletes each listed order after checking that it exists, that the caller holds DELETE
		/// for its role and that no blocking detail exists.
		/// </summary>
		internal static TzCommandError DeletePaymentOrder(TzNetClient TZ_CI)
		{
			TzCommandError ret = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in,
				"PaymentOrder", -1,
				"paymentOrderID", typeof(Guid).ToString());

			if (ret != TzCommandError.Ok)
				return ret;

			TzDataTable dt = new TzDataTable(TZ_CI.ds_in.Tables["PaymentOrder"]);

			foreach (TzDataRow row in dt.Rows)
			{
				Guid guid = row.Guid;

				// A new manager for each row keeps table and criteria state separate between
				// orders.
				TzDBManager dbm = new TzDBManager(TZ_CI, false, null);

				dbm.Table = TzTable.bntpaymentorder;
				dbm.SelFlt = dbm.SelFlt.Empty | TzPaymentOrderFilter.paymentOrderType;
				dbm.Criteria.Add(TzPaymentOrderFrnFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
				dbm.Criteria.Add(TzPaymentOrderFilter.ID, TzSQLOperator.Equal, guid, true);

				TzDataTable paymentOrderType;
				ret = dbm.dbSelect(out paymentOrderType);
				if (ret != TzCommandError.Ok)
					return ret;

				// A missing or foreign order stops the call, and later rows are not processed.
				if (paymentOrderType.Rows.Count == 0)
				{
					return TzCommandError.BNT_PaymentOrderDoesNotExist;
				}

				TzPersonRole role = TzAttributProvider.GetAttribute<TzPersonRoleAttribute>((TzPaymentOrderType) paymentOrderType.Rows[0][TzPaymentOrderFilter.paymentOrderType].IntValue).PersonRole;
				switch (role)
				{
					case TzPersonRole.Client:
					{
						if (!TZ_CI.Access(TzAccessArea.BANK_ACCOUNT, TzAccessMethod.DELETE))
						{
							return TzCommandError.NotEnoughPermission;
						}
						break;
					}
					case TzPersonRole.Creditor:
					{
						if (!TZ_CI.Access(TzAccessArea.BANK_ACCOUNT, TzAccessMethod.DELETE))
						{
							return TzCommandError.NotEnoughPermission;
						}
						break;
					}
					default:
					{
						return TzCommandError.DatabaseError;
					}
				}

				// Counts this order's details that match the follow-up criterion. Any hit refuses
				// deletion with BNT_PaymentOrderMissingDeleteRight.
				dbm.Table = TzTable.bntpaymentorderdetail;
				dbm.Criteria.Add(TzPaymentOrderDetailFilter.paymentOrderFID, TzSQLOperator.Equal, guid, true);
				dbm.Criteria.Add(TzPaymentOrderDetailFrnFilter.followupPaymentOrderDetailFID, TzSQLOperator.Equal, 1, true);

				int rec_count;
				ret = dbm.dbCount(out rec_count);
				if (ret != TzCommandError.Ok)
					return ret;

				if (rec_count > 0)
				{
					return TzCommandError.BNT_PaymentOrderMissingDeleteRight;
				}

				// The order row is deleted first, then invoices, transactions and details. A
				// failure at any step returns and leaves the remaining child tables untouched.
				dbm.Table = TzTable.bntpaymentorder;
				dbm.Criteria.Add(TzPaymentOrderFilter.ID, TzSQLOperator.Equal, guid, true);
				ret = dbm.dbDelete();
				if (ret != TzCommandError.Ok)
					return ret;

				dbm.Table = TzTable.bntpaymentorderinvoice;
				dbm.Criteria.Add(TzPaymentOrderInvoiceFrnFilter.paymentOrderFID, TzSQLOperator.Equal, guid, true);
				ret = dbm.dbDelete();
				if (ret != TzCommandError.Ok)
					return ret;
				
				dbm.Table = TzTable.bntpaymentordertransaction;
				dbm.Criteria.Add(TzPaymentOrderTransactionFrnFilter.paymentOrderFID, TzSQLOperator.Equal, guid, true);
				ret = dbm.dbDelete();
				if (ret != TzCommandError.Ok)
					return ret;

				dbm.Table = TzTable.bntpaymentorderdetail;
				dbm.Criteria.Add(TzPaymentOrderDetailFilter.paymentOrderFID, TzSQLOperator.Equal, guid, true);
				ret = dbm.dbDelete();
				if (ret != TzCommandError.Ok)
					return ret;
			}

			return ret;
		}
	}
}
