/*
 * Imports payment orders from the input DataSet into the database, with each order's details,
 * their transactions and those transactions' invoices, and exports the same four tables for one
 * client. Import handles one input order at a time inside a savepoint: foreign keys are remapped,
 * an existing order is matched, and the whole child tree is then inserted or rebuilt. Remote
 * imports depend on invoice, payment run and transaction mappings owned by the transaction
 * manager, which PreImport takes over, so the transaction manager must have imported first. Each
 * level counts its imported rows in its own error protocol, which ProgressManager reports whenever
 * errors or counts change.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// Manager for the four payment order tables; the mapping tables and the per-table error
    /// protocols hold state across the import run.
    /// </summary>
    internal class TzPaymentOrderManager : TzBaseManager
    {
        /// <summary>
        /// One error protocol per table; the three child protocols only have their row counter
        /// raised by AddElement, while the order protocol also receives row errors from Import.
        /// </summary>
        private TzErrorProtocol paymentOrderErrors;
        private TzErrorProtocol paymentOrderDetailErrors;
        private TzErrorProtocol paymentOrderTransactionErrors;
        private TzErrorProtocol paymentOrderInvoiceErrors;

        /// <summary>
        /// Saved ID of the most recently committed payment order; Init resets it to Guid.Empty, and
        /// a rolled-back order leaves it unchanged.
        /// </summary>
        internal Guid lastpaymentOrderID;

        /// <summary>
        /// Maps each input payment order ID to the ID it was saved under; Import also uses it to
        /// skip an input order that has already been handled.
        /// </summary>
        private Hashtable hashPaymentOrders;
        /// <summary>
        /// Both tables belong to the transaction manager and are taken over in PreImport; invoices
        /// map input invoice IDs to saved ones, payment runs map input run IDs to saved ones.
        /// </summary>
        private Hashtable hashInvoices;
        private Hashtable hashPaymentRuns;

        #region Variables zum Speicher von akt. Stellungen im ErrorProtocol zur Anzeige der Progressbar

        /// <summary>
        /// The Count and counter values from the previous ProgressManager call, kept so that a
        /// protocol is only reported again when one of them has changed.
        /// </summary>
        private Int32 paymentOrderErrorsCount;
        private Int32 paymentOrderRowsCount;

        private Int32 paymentOrderDetailErrorsCount;
        private Int32 paymentOrderDetailRowsCount;

        private Int32 paymentOrderTransactionErrorsCount;
        private Int32 paymentOrderTransactionRowsCount;

        private Int32 paymentOrderInvoiceErrorsCount;
        private Int32 paymentOrderInvoiceRowsCount;

        #endregion Variables zum Speicher von akt. Stellungen im ErrorProtocol zur Anzeige der Progressbar

        #region Basic Variables

        internal override TzTable TableEnum
        {
            get
            {
                return TzTable.PaymentOrder;
            }
        }

        /// <summary>
        /// Each of the four table properties looks the table up in DS_IN by the provider's name,
        /// and returns null when there is no input DataSet, so callers must allow for null.
        /// </summary>
        internal DataTable dt_PaymentOrder
        {
            get
            {
                if (DS_IN != null)
                    return DS_IN.Tables[TzTableProvider.Instance.GetTableName(TzTable.PaymentOrder)];
                return null;
            }
        }

        internal DataTable dt_PaymentOrderDetail
        {
            get
            {
                if (DS_IN != null)
                    return DS_IN.Tables[TzTableProvider.Instance.GetTableName(TzTable.PaymentOrderDetail)];
                return null;
            }
        }

        internal DataTable dt_PaymentOrderTransaction
        {
            get
            {
                if (DS_IN != null)
                    return DS_IN.Tables[TzTableProvider.Instance.GetTableName(TzTable.PaymentOrderTransaction)];
                return null;
            }
        }

        internal DataTable dt_PaymentOrderInvoice
        {
            get
            {
                if (DS_IN != null)
                    return DS_IN.Tables[TzTableProvider.Instance.GetTableName(TzTable.PaymentOrderInvoice)];
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Appends the four payment order tables to whatever the base list already holds.
        /// </summary>
        internal override List<TzTable> GetTables()
        {
            List<TzTable> tableList = base.GetTables();
            tableList.Add(TzTable.PaymentOrder);
            tableList.Add(TzTable.PaymentOrderDetail);
            tableList.Add(TzTable.PaymentOrderTransaction);
            tableList.Add(TzTable.PaymentOrderInvoice);

            return tableList;
        }

        #region Manager Functions

        /// <summary>
        /// Opens a protocol for each table against its input DataTable before the base manager
        /// starts.
        /// </summary>
        internal override void StartManager()
        {
            StartManagerProtocol(TzTable.PaymentOrder, dt_PaymentOrder);
            StartManagerProtocol(TzTable.PaymentOrderDetail, dt_PaymentOrderDetail);
            StartManagerProtocol(TzTable.PaymentOrderTransaction, dt_PaymentOrderTransaction);
            StartManagerProtocol(TzTable.PaymentOrderInvoice, dt_PaymentOrderInvoice);

            base.StartManager();
        }

        /// <summary>
        /// For each table, validation errors are first moved into its protocol, and the protocol is
        /// then reported only if its error count or row counter differs from the stored snapshot.
        /// For example, with 2 errors and counter 10 stored, a call that still sees 2 and 10
        /// reports nothing, while counter 11 reports and stores 11.
        /// </summary>
        internal override void ProgressManager()
        {
            if (parent.validator != null)
                parent.validator.MoveValidationErrors(paymentOrderErrors);
            if (paymentOrderErrors.Count != paymentOrderErrorsCount || paymentOrderErrors.counter != paymentOrderRowsCount)
            {
                paymentOrderErrorsCount = paymentOrderErrors.Count;
                paymentOrderRowsCount = paymentOrderErrors.counter;
                ProgressManagerProtocol(paymentOrderErrors);
            }

            if (parent.validator != null)
                parent.validator.MoveValidationErrors(paymentOrderDetailErrors);
            if (paymentOrderDetailErrors.Count != paymentOrderDetailErrorsCount || paymentOrderDetailErrors.counter != paymentOrderDetailRowsCount)
            {
                paymentOrderDetailErrorsCount = paymentOrderDetailErrors.Count;
                paymentOrderDetailRowsCount = paymentOrderDetailErrors.counter;
                ProgressManagerProtocol(paymentOrderDetailErrors);
            }

            if (parent.validator != null)
                parent.validator.MoveValidationErrors(paymentOrderTransactionErrors);
            if (paymentOrderTransactionErrors.Count != paymentOrderTransactionErrorsCount || paymentOrderTransactionErrors.counter != paymentOrderTransactionRowsCount)
            {
                paymentOrderTransactionErrorsCount = paymentOrderTransactionErrors.Count;
                paymentOrderTransactionRowsCount = paymentOrderTransactionErrors.counter;
                ProgressManagerProtocol(paymentOrderTransactionErrors);
            }

            if (parent.validator != null)
                parent.validator.MoveValidationErrors(paymentOrderInvoiceErrors);
            if (paymentOrderInvoiceErrors.Count != paymentOrderInvoiceErrorsCount || paymentOrderInvoiceErrors.counter != paymentOrderInvoiceRowsCount)
            {
                paymentOrderInvoiceErrorsCount = paymentOrderInvoiceErrors.Count;
                paymentOrderInvoiceRowsCount = paymentOrderInvoiceErrors.counter;
                ProgressManagerProtocol(paymentOrderInvoiceErrors);
            }

            base.ProgressManager();
        }

        /// <summary>
        /// The base manager is stopped first, and then the four table protocols are closed with the
        /// same error.
        /// </summary>
        internal override void StopManager(TzCommandError err)
        {
            base.StopManager(err);

            StopManagerProtocol(TzTable.PaymentOrder, err);
            StopManagerProtocol(TzTable.PaymentOrderDetail, err);
            StopManagerProtocol(TzTable.PaymentOrderTransaction, err);
            StopManagerProtocol(TzTable.PaymentOrderInvoice, err);
        }

        /// <summary>
        /// The base is initialised first and the state is then reset; hashInvoices and
        /// hashPaymentRuns are not created here because PreImport takes them from the transaction
        /// manager.
        /// </summary>
        internal override void Init()
        {
            base.Init();
            lastpaymentOrderID = Guid.Empty;
            period = 10000;
            paymentOrderErrors = new TzErrorProtocol(TzTable.PaymentOrder);
            paymentOrderDetailErrors = new TzErrorProtocol(TzTable.PaymentOrderDetail);
            paymentOrderTransactionErrors = new TzErrorProtocol(TzTable.PaymentOrderTransaction);
            paymentOrderInvoiceErrors = new TzErrorProtocol(TzTable.PaymentOrderInvoice);

            // Recreated on each Init, so an order mapping from an earlier run is never used to
            // skip an order.
            hashPaymentOrders = new Hashtable();
        }

        /// <summary>
        /// Borrows the invoice and payment run mappings from the transaction manager. Without that
        /// manager, or if its invoice mapping is null, import cannot start and a PreImport fault is
        /// returned.
        /// </summary>
        internal override TzCommandError PreImport()
        {
            TzBaseManager managerTransactions = parent.GetManager(TzTable.Transaction);
            if (managerTransactions != null)
            {
                TzTransactionManager tmpManagerTransactions = (TzTransactionManager)managerTransactions;
                hashInvoices = tmpManagerTransactions.hashInvoices;
                hashPaymentRuns = tmpManagerTransactions.hashPaymentRuns;
            }

            if (hashInvoices == null)
                return TzCommandError.PaymentOrderManager_PreImportFault;

            return base.PreImport();
        }

        /// <summary>
        /// Imports each input order that hashPaymentOrders does not yet hold. A failing order is
        /// written to the order protocol and the loop goes on; only when AddError itself returns an
        /// error does the whole import stop with that error.
        /// </summary>
        internal override TzCommandError Import()
        {
            TzCommandError obbenixError = TzCommandError.NoError;

            #region Data

            if (dt_PaymentOrder != null)
                foreach (DataRow row_PaymentOrder in dt_PaymentOrder.Rows)
                {
                    TzDataRow tdr_PaymentOrder = new TzDataRow(row_PaymentOrder);

                    if (hashPaymentOrders.ContainsKey(tdr_PaymentOrder.Guid) == false)
                    {
                        obbenixError = ImportPaymentOrder(tdr_PaymentOrder);

                        if (obbenixError != TzCommandError.NoError)
                        {
                            // The result of AddError replaces the import error, so with NoError
                            // here the loop continues to the next order.
                            obbenixError = AddError(paymentOrderErrors, new TzErrorItem(obbenixError, tdr_PaymentOrder));
                            if (obbenixError != TzCommandError.NoError)
                                return obbenixError;
                        }
                    }
                }

            #endregion Data

            // Returns the result of the last order handled, which is NoError unless a stop
            // occurred.
            return obbenixError;
        }

        internal override TzCommandError PostImport()
        {
            return base.PostImport();
        }

        /// <summary>
        /// Runs only for a known client (clientID not -1) and when PaymentOrder is in the table
        /// filter. The four tables are then queried in parent-to-child order and each result is
        /// anonymized and added to DS_OUT. The first query error is returned at once, leaving the
        /// tables already added in DS_OUT.
        /// </summary>
        internal override TzCommandError Export()
        {
            TzCommandError obbenixError = TzCommandError.NoError;

            TzCriteria tzCrit = null;
            DataTable dt = null;

            Int32 clientID = parent.clientID;

            if (clientID != -1 && parent.TableFilter.Contains(TzTable.PaymentOrder))
            {
                tzCrit = new TzCriteria();

                // Voucher exports limit to the current fiscal year and Mandalink exports to rows
                // on or after the document date; any other kind adds no extra criterion, so only
                // the client filter applies.
                switch (parent.ExportKind)
                {
                    case TzExportKind.Voucher:
                        tzCrit.Add(TzPaymentOrderFilter.FiscalYearFID, TzSQLOperator.Equal, parent.fiscalYearID);
                        break;

                    case TzExportKind.Mandalink:
                        // Orders are limited by execution date, while the three child tables below
                        // use their creation date for the same Mandalink cutoff.
                        tzCrit.Add(TzPaymentOrderFilter.ExecutionDateTime, TzSQLOperator.GreaterThanOrEqual, parent.mandalinkDocDate);
                        break;

                    default:
                        break;
                }

                obbenixError = parent.FindData(ref dt, TzTable.PaymentOrder, TzPaymentOrderFrnFilter.ClientFID, tzCrit);

                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;

                // A new criteria object follows each query so that no condition carries over to
                // the next table.
                DS_OUT.Tables.Add(AnonymizeData(dt));
                tzCrit = new TzCriteria();

                switch (parent.ExportKind)
                {
                    case TzExportKind.Voucher:
                        tzCrit.Add(TzPaymentOrderDetailFrnFilter.FiscalYearFID, TzSQLOperator.Equal, parent.fiscalYearID);
                        break;

                    case TzExportKind.Mandalink:
                        tzCrit.Add(TzPaymentOrderDetailFrnFilter.CreateDateTime, TzSQLOperator.GreaterThanOrEqual, parent.mandalinkDocDate);
                        break;

                    default:
                        break;
                }

                // dt is passed by ref, so it is cleared before each query and does not hand the
                // previous table to FindData.
                dt = null;
                obbenixError = parent.FindData(ref dt, TzTable.PaymentOrderDetail, TzPaymentOrderDetailFrnFilter.PaymentRunFIDParentFIDClientFID, tzCrit);

                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;

                DS_OUT.Tables.Add(AnonymizeData(dt));
                tzCrit = new TzCriteria();

                switch (parent.ExportKind)
                {
                    case TzExportKind.Voucher:
                        tzCrit.Add(TzPaymentOrderTransactionFrnFilter.FiscalYearFID, TzSQLOperator.Equal, parent.fiscalYearID);
                        break;

                    case TzExportKind.Mandalink:
                        tzCrit.Add(TzPaymentOrderTransactionFrnFilter.CreateDateTime, TzSQLOperator.GreaterThanOrEqual, parent.mandalinkDocDate);
                        break;

                    default:
                        break;
                }

                dt = null;
                obbenixError = parent.FindData(ref dt, TzTable.PaymentOrderTransaction, TzPaymentOrderTransactionFrnFilter.InvoiceFIDFIDPaymentOrderDetailFIDParentFIDClientFID, tzCrit);

                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;

                DS_OUT.Tables.Add(AnonymizeData(dt));
                tzCrit = new TzCriteria();

                switch (parent.ExportKind)
                {
                    case TzExportKind.Voucher:
                        tzCrit.Add(TzPaymentOrderInvoiceFrnFilter.FiscalYearFID, TzSQLOperator.Equal, parent.fiscalYearID);
                        break;

                    case TzExportKind.Mandalink:
                        tzCrit.Add(TzPaymentOrderInvoiceFrnFilter.CreateDateTime, TzSQLOperator.GreaterThanOrEqual, parent.mandalinkDocDate);
                        break;

                    default:
                        break;
                }

                dt = null;
                obbenixError = parent.FindData(ref dt, TzTable.PaymentOrderInvoice, TzPaymentOrderInvoiceFrnFilter.TransactionFIDParentFIDClientFID, tzCrit);

                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;

                DS_OUT.Tables.Add(AnonymizeData(dt));
            }

            return obbenixError;
        }

        #endregion

        #region private Functions

        #region Import Functions

        /// <summary>
        /// Imports one input order with its full child tree under a savepoint. The order keeps its
        /// input ID for child lookups in DS_IN but is saved under guidSavePaymentOrderID, which is
        /// a new GUID unless an existing order is matched and edited. The executing person and the
        /// fiscal year are remapped first, the order is then inserted or updated, and the details
        /// follow. Success records the ID mapping and commits; any error rolls the whole order
        /// back.
        /// </summary>
        private TzCommandError ImportPaymentOrder(TzDataRow row_PaymentOrder)
        {
            TzCommandError obbenixError = TzCommandError.NoError;

            // A fixed savepoint name is enough because each order is committed or rolled back
            // before the next one starts.
            String currentSavePoint = "paymentOrderPoint";

            Guid guidLoadPaymentOrderID = row_PaymentOrder.Guid;
            Guid guidSavePaymentOrderID = Guid.NewGuid();

            #region Set Foreign Keys

            // A local import always assigns the current user as executing person. Otherwise the
            // input person ID is mapped; -1 or a person that cannot be found also falls back to
            // the current user, so this key never stops the import.
            if (parent.IsLocal)
                row_PaymentOrder[TzPaymentOrderFilter.ExecutedPersonFIDPersonID].Value = parent.userID;

            else
            {
                Int32 couldBeForeignKey = row_PaymentOrder[TzPaymentOrderFilter.ExecutedPersonFIDPersonID].IntValue;
                Int32 realForeignKey = -1;

                if (couldBeForeignKey == -1)
                    realForeignKey = parent.userID;
                else
                {
                    parent.FindID(TzTable.Person, couldBeForeignKey, ref realForeignKey);
                    if (realForeignKey == -1)
                        realForeignKey = parent.userID;
                }

                row_PaymentOrder[TzPaymentOrderFilter.ExecutedPersonFIDPersonID].Value = realForeignKey;
            }

            Int32 fiscalYearFID = row_PaymentOrder[TzPaymentOrderFilter.FiscalYearFID].IntValue;
            Int32 newFiscalYearFID = -1;
            // If the fiscal year maps directly it is used. Otherwise a local import fails, and a
            // remote one derives the fiscal year from the transaction that the order's first
            // detail points to through its paymentRunFID.
            if (parent.FindID(TzTable.FiscalYear, fiscalYearFID, ref newFiscalYearFID))
            {
                row_PaymentOrder[TzPaymentOrderFilter.FiscalYearFID].Value = newFiscalYearFID;
            }
            else
            {
                if (parent.IsLocal)
                    return TzCommandError.PaymentOrderManager_ForeignKeyNotFound_FiscalYear;

                TzTransactionManager transMgr = parent.GetManager(TzTable.Transaction) as TzTransactionManager;
                if (transMgr == null)
                    return TzCommandError.PaymentOrderManager_ForeignKeyNotFound_FiscalYear;

                // Only the first detail row is used here; an order with no details, or whose first
                // detail's payment run key is not in the transaction mapping, fails with the
                // fiscal year error.
                DataRow[] rows = GetOrderDetails(guidLoadPaymentOrderID);
                if (rows.Length == 0)
                    return TzCommandError.PaymentOrderManager_ForeignKeyNotFound_FiscalYear;

                if (!transMgr.hashTransactions.ContainsKey(rows[0]["paymentRunFID"]))
                    return TzCommandError.PaymentOrderManager_ForeignKeyNotFound_FiscalYear;

                // Reads the FiscalYearFID of the mapped transaction, which is the value stored in
                // hashTransactions under that paymentRunFID.
                dbm.Table = TzTable.Transaction;
                dbm.SelFlt = dbm.SelFlt.Empty | TzTransactionFilter.FiscalYearFID;
                dbm.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.Equal, transMgr.hashTransactions[rows[0]["paymentRunFID"]]);

                TzDataTable respTable;
                obbenixError = dbm.dbSelect(out respTable);
                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;
                if (respTable.Rows.Count == 0)
                    return TzCommandError.PaymentOrderManager_ForeignKeyNotFound_FiscalYear;

                row_PaymentOrder[TzPaymentOrderFilter.FiscalYearFID].Value = respTable.Rows[0][TzTransactionFilter.FiscalYearFID].Value;
            }

            // The details are copied into a separate table now, using the input order ID, because
            // the order's row Guid is overwritten before ImportPaymentOrderDetail runs.
            TzDataTable currentOrderDetails = new TzDataTable(TzTable.PaymentOrderDetail);
            DataRow[] drCurrOrderDetails = GetOrderDetails(guidLoadPaymentOrderID);

            currentOrderDetails.Clear();
            foreach (DataRow orderDetail in drCurrOrderDetails)
            {
                TzDataRow tdrOrderDetails = new TzDataRow(orderDetail);
                currentOrderDetails.Rows.Add(tdrOrderDetails);
            }
            #endregion Set Foreign Keys

            #region Get CI_ACCESS and OperationKind

            TzPersonRole personRoleAttribute;
            // The person role decides between the purchase and sales access areas below; an order
            // type without a role attribute stops the import here.
            obbenixError = GetPersonRole(row_PaymentOrder, out personRoleAttribute);
            if (obbenixError != TzCommandError.NoError)
                return obbenixError;

            TzCoincidenceAction tca_PaymentOrder = TzCoincidenceAction.NotExist;
            TzDataRow tdr_PaymentOrder = null;

            // Local wird nur geaendert, sonst muss noch mit FindPaymentOrder() getestet werden
            if (parent.IsLocal)
            {
                // A local import matches only by ID: an order already saved under the input ID for
                // this client is edited and keeps its ID, and otherwise the order is new.
                DataTable dt_ExPaymentOrder = null;

                obbenixError = parent.FindData(ref dt_ExPaymentOrder, TzTable.PaymentOrder, TzPaymentOrderFrnFilter.ClientFID,
                    new TzCriteria(TzPaymentOrderFilter.ID, TzSQLOperator.Equal, guidLoadPaymentOrderID));
                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;

                if (dt_ExPaymentOrder.Rows.Count > 0)
                {
                    tdr_PaymentOrder = new TzDataRow(dt_ExPaymentOrder.Rows[0]);
                    guidSavePaymentOrderID = tdr_PaymentOrder.Guid;
                    tca_PaymentOrder = TzCoincidenceAction.Edit;
                }
            }
            else
            {
                // Optionen koennen jedoch bereits zu diesem Zeitpunkt fest gesetzt werden

                // aber nur die Edit-Opition zur Zeit manuell austellbar.
                tca_PaymentOrder = TzCoincidenceAction.Edit;

                // nur bearbeiten
                if (tca_PaymentOrder == TzCoincidenceAction.NewChanged || tca_PaymentOrder == TzCoincidenceAction.Edit)
                {
                    // Testen ob PaymentOrder bereits vorhanden ist - wenn nicht leer ist, dann soll nicht angehaengt werden
                    if (!parent.IsNewClient)
                    {
                        // A remote import matches by execution date, posting date, order type and
                        // client, and is skipped for a new client, where nothing can exist yet. A
                        // match makes Edit keep the found order's ID; no match turns the action
                        // into NotExist.
                        tdr_PaymentOrder = new TzDataRow(row_PaymentOrder, false);

                        obbenixError = FindPaymentOrder(parent.clientID, ref tdr_PaymentOrder);
                        if (obbenixError != TzCommandError.NoError)
                            return obbenixError;
                    }

                    if (tdr_PaymentOrder == null)
                        tca_PaymentOrder = TzCoincidenceAction.NotExist;
                    else
                        guidSavePaymentOrderID = tdr_PaymentOrder.Guid;
                }
            }

            #endregion

            #region Insert or Update

            try
            {
                // Everything from here runs inside the savepoint, so the finally block can undo a
                // partial insert or update of the order and its children.
                parent.SavePoint(currentSavePoint);
                switch (tca_PaymentOrder)
                {
                    case TzCoincidenceAction.NotExist:
                        if (parent.IsLocal)
                        {
                            // Local imports need the MO right on the purchase area for employee
                            // roles and on the sales area otherwise; assigning AccessDenied before
                            // returning lets the finally block see the error and roll back.
                            if (!TZ_CI.Access((personRoleAttribute == TzPersonRole.EmployeeFI) ?
                                TzAccessArea.PURCHASE_PAYMENT_ORDERS : TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.MO))
                                return obbenixError = TzCommandError.AccessDenied;
                        }
                        // The order is saved under the new ID, and its details are imported only
                        // if that insert succeeded.
                        row_PaymentOrder.Guid = guidSavePaymentOrderID;
                        dbm.DataRow = row_PaymentOrder;

                        obbenixError = dbm.dbInsertWithID();
                        if (obbenixError == TzCommandError.NoError)
                        {
                            obbenixError = ImportPaymentOrderDetail(guidSavePaymentOrderID, currentOrderDetails);
                            if (obbenixError != TzCommandError.NoError)
                                break;
                        }
                        break;

                    // PaymentOrder existiert --> aendern
                    case TzCoincidenceAction.Edit:
                        if (parent.IsLocal)
                        {
                            // Editing locally needs the ME right on the same area, chosen by the
                            // person role.
                            if (!TZ_CI.Access((personRoleAttribute == TzPersonRole.EmployeeFI) ?
                                TzAccessArea.PURCHASE_PAYMENT_ORDERS : TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.ME))
                                return obbenixError = TzCommandError.AccessDenied;
                        }

                        // All old child rows are removed first, and the order row is then updated
                        // in place, with every column except ID changed, before the children are
                        // inserted again from the input.
                        obbenixError = DeletePaymentOrder(guidSavePaymentOrderID);
                        if (obbenixError == TzCommandError.NoError)
                        {
                            dbm.DataRow = row_PaymentOrder;
                            dbm.UpdFlt = dbm.UpdFlt.All ^ TzPaymentOrderFilter.ID;
                            dbm.Criteria.Add(TzPaymentOrderFilter.ID, TzSQLOperator.Equal,
                                guidSavePaymentOrderID);

                            obbenixError = dbm.dbUpdate();
                            if (obbenixError == TzCommandError.NoError)
                                obbenixError = ImportPaymentOrderDetail(guidSavePaymentOrderID, currentOrderDetails);
                        }
                        break;
                }
            }
            catch
            {
                // Any exception is turned into a generic error so that the finally block rolls the
                // savepoint back.
                obbenixError = TzCommandError.Error;
            }
            finally
            {
                if (obbenixError == TzCommandError.NoError)
                {
                    // The ID mapping is recorded only after a successful save; a duplicate input
                    // ID yields DublicateKey and still causes a rollback here.
                    obbenixError = AddElement(paymentOrderErrors, hashPaymentOrders, guidLoadPaymentOrderID, guidSavePaymentOrderID);
                }

                if (obbenixError != TzCommandError.NoError)
                    parent.RollbackPoint(currentSavePoint);
                else
                {
                    parent.CommitPoint(currentSavePoint);
                    lastpaymentOrderID = guidSavePaymentOrderID;
                }
            }

            #endregion Insert or Update

            return obbenixError;
        }

        /// <summary>
        /// For each input detail, sets the parent to the saved order, maps its payment run and
        /// inserts it under a new ID; its transactions are then imported under that new ID. The
        /// first missing payment run or failed insert stops with that error, which the caller rolls
        /// back.
        /// </summary>
        private TzCommandError ImportPaymentOrderDetail(Guid paymentOrderID, TzDataTable dt_CurrOrderDetails)
        {
            TzCommandError obbenixError;

            foreach (TzDataRow currentPaymentOrderDetail in dt_CurrOrderDetails.Rows)
            {
                currentPaymentOrderDetail[TzPaymentOrderDetailFilter.PaymentOrderFIDParentID].Value = paymentOrderID;
                Guid fidPayRun = currentPaymentOrderDetail[TzPaymentOrderDetailFilter.PaymentRunFID].GuidValue;

                Guid newPaymentRunFID = Guid.Empty;
                // Local imports map the payment run through FindID, and remote ones through the
                // mapping from the transaction manager; a run found in neither fails the whole
                // order.
                if (parent.IsLocal)
                {
                    if (parent.FindID(TzTable.PaymentRun, fidPayRun, ref newPaymentRunFID))
                        currentPaymentOrderDetail[TzPaymentOrderDetailFilter.PaymentRunFID].Value = newPaymentRunFID;
                    else
                        return TzCommandError.PaymentOrderManager_ForeignKeyNotFound_PaymentRun;
                }
                else if (hashPaymentRuns.ContainsKey(fidPayRun))
                    currentPaymentOrderDetail[TzPaymentOrderDetailFilter.PaymentRunFID].Value = hashPaymentRuns[fidPayRun];
                else
                    return TzCommandError.PaymentOrderManager_ForeignKeyNotFound_PaymentRun;


                // Transactions must be fetched by the detail's input ID before the row Guid is
                // replaced a few lines down, or they would no longer be found.
                DataRow[] drCurrPaymentOrderTransactions = GetOrderTransactions(currentPaymentOrderDetail.Guid);

                currentPaymentOrderDetail[TzPaymentOrderDetailFilter.PaymentOrderFIDParentID].Value = paymentOrderID;

                Guid savePaymentOrderDetailID = Guid.NewGuid();
                currentPaymentOrderDetail.Guid = savePaymentOrderDetailID;

                dbm.DataRow = currentPaymentOrderDetail;
                obbenixError = dbm.dbInsertWithID();
                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;

                obbenixError = ImportPaymentOrderTransactions(savePaymentOrderDetailID, drCurrPaymentOrderTransactions);
                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;

                // Passing no mapping table only raises the detail protocol's row counter, which
                // feeds the progress display.
                obbenixError = AddElement(paymentOrderDetailErrors, null, null, null);
                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;
            }

            return TzCommandError.NoError;
        }

        /// <summary>
        /// Inserts each input transaction under a new ID below the saved detail and then imports
        /// its invoices under that new ID; the first error stops the loop.
        /// </summary>
        private TzCommandError ImportPaymentOrderTransactions(Guid paymentOrderDetailID, DataRow[] drPaymentOrderTransactions)
        {
            TzCommandError obbenixError;

            foreach (DataRow temprow in drPaymentOrderTransactions)
            {
                TzDataRow row_PaymentOrderTransaction = new TzDataRow(temprow);
                // Invoices are looked up with the transaction's input ID, before the row Guid is
                // replaced.
                DataRow[] drCurrPaymentOrderInvoices = GetOrderInvoices(row_PaymentOrderTransaction.Guid);

                row_PaymentOrderTransaction[TzPaymentOrderTransactionFilter.PaymentOrderDetailFIDParentID].Value = paymentOrderDetailID;

                Guid savePaymentOrderTransactionID = Guid.NewGuid();
                row_PaymentOrderTransaction.Guid = savePaymentOrderTransactionID;

                dbm.DataRow = row_PaymentOrderTransaction;
                obbenixError = dbm.dbInsertWithID();
                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;

                obbenixError = ImportPaymentOrderInvoices(savePaymentOrderTransactionID, drCurrPaymentOrderInvoices);
                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;

                obbenixError = AddElement(paymentOrderTransactionErrors, null, null, null);
                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;
            }

            return TzCommandError.NoError;
        }

        /// <summary>
        /// Remaps each invoice row's invoice reference, sets its parent to the saved transaction
        /// and inserts it; an invoice missing from the mapping fails the whole order.
        /// </summary>
        private TzCommandError ImportPaymentOrderInvoices(Guid paymentOrderTransactionID, DataRow[] drPaymentOrderInvoices)
        {
            TzCommandError obbenixError;

            foreach (DataRow temprow in drPaymentOrderInvoices)
            {
                TzDataRow row_PaymentOrderInvoice = new TzDataRow(temprow);

                // FindID von Invoice
                Guid guid_foreignInvoiceID = row_PaymentOrderInvoice[TzPaymentOrderInvoiceFilter.InvoiceFID].GuidValue;
                Guid guid_FIDTargetInvoice = Guid.Empty;

                // Local imports resolve the invoice with FindID, and remote ones through the
                // invoice mapping taken over in PreImport.
                if (parent.IsLocal)
                {
                    if (parent.FindID(TzTable.Invoice, guid_foreignInvoiceID, ref guid_FIDTargetInvoice))
                        row_PaymentOrderInvoice[TzPaymentOrderInvoiceFilter.InvoiceFID].Value = guid_FIDTargetInvoice;
                    else
                        return TzCommandError.PaymentOrderManager_ForeignKeyNotFound_Invoice;
                }
                else if (hashInvoices.ContainsKey(guid_foreignInvoiceID))
                    row_PaymentOrderInvoice[TzPaymentOrderInvoiceFilter.InvoiceFID].Value = hashInvoices[guid_foreignInvoiceID];
                else
                    return TzCommandError.PaymentOrderManager_ForeignKeyNotFound_Invoice;

                // Parent
                row_PaymentOrderInvoice[TzPaymentOrderInvoiceFilter.PaymentOrderTransactionFIDParentID].Value = paymentOrderTransactionID;

                dbm.DataRow = row_PaymentOrderInvoice;
                obbenixError = dbm.dbInsert();
                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;

                obbenixError = AddElement(paymentOrderInvoiceErrors, null, null, null);
                if (obbenixError != TzCommandError.NoError)
                    return obbenixError;
            }

            return TzCommandError.NoError;
        }

        /// <summary>
        /// Removes every invoice, transaction and detail below the given order, deepest level
        /// first, each matched through its chain of parents up to the order ID. The order row
        /// itself stays, and the first failed delete is returned.
        /// </summary>
        private TzCommandError DeletePaymentOrder(Guid paymentOrderID_New)
        {
            TzCommandError obbenixError = TzCommandError.NoError;

            #region PaymentOrderInvoice
            dbm.Table = TzTable.PaymentOrderInvoice;
            dbm.Criteria.Add(TzPaymentOrderInvoiceFrnFilter.PaymentOrderFIDPaymentOrderID, TzSQLOperator.Equal, paymentOrderID_New);
            obbenixError = dbm.dbDelete();
            if (obbenixError != TzCommandError.NoError)
                return obbenixError;
            #endregion PaymentOrderInvoice


            #region PaymentOrderTransaction
            dbm.Table = TzTable.PaymentOrderTransaction;
            dbm.Criteria.Add(TzPaymentOrderTransactionFrnFilter.PaymentOrderDetailFIDParentFIDPaymentOrderFIDPaymentOrderID, TzSQLOperator.Equal, paymentOrderID_New);
            obbenixError = dbm.dbDelete();
            if (obbenixError != TzCommandError.NoError)
                return obbenixError;
            #endregion PaymentOrderTransaction

            #region PaymentOrderDetail

            dbm.Table = TzTable.PaymentOrderDetail;
            dbm.Criteria.Add(TzPaymentOrderDetailFilter.PaymentOrderFIDParentID, TzSQLOperator.Equal, paymentOrderID_New);
            obbenixError = dbm.dbDelete();
            if (obbenixError != TzCommandError.NoError)
                return obbenixError;
            #endregion PaymentOrderDetail


            return TzCommandError.NoError;
        }

        #endregion Import Functions

        #region Get Functions

        /// <summary>
        /// Reads the person role from the attribute on the row's order type enum value. The out
        /// value defaults to Client, and a type without the attribute gives an illegal operation
        /// type error.
        /// </summary>
        private TzCommandError GetPersonRole(TzDataRow row_PaymentOrder, out TzPersonRole personRole)
        {
            personRole = TzPersonRole.Client;

            TzPersonRoleAttribute attr = TzAttributProvider.GetAttribute<TzPersonRoleAttribute>(
                (TzPaymentOrderType)row_PaymentOrder[TzPaymentOrderFilter.PaymentOrderTypeIDEnum].IntValue);

            if (attr == null)
                return TzCommandError.PaymentOrderManager_IllegalOperationType;

            personRole = attr.PersonRole;
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Looks for an order of the client with equal execution date, posting date and order type.
        /// On success, paymentOrder is replaced by the first matching row or set to null when there
        /// is none; on a query error it is returned unchanged.
        /// </summary>
        private TzCommandError FindPaymentOrder(Int32 clientFID, ref TzDataRow paymentOrder)
        {
            TzCommandError obbenixError = TzCommandError.NoError;

            dbm.Table = TzTable.PaymentOrder;
            dbm.SelFlt = dbm.SelFlt.All;

            dbm.Criteria.Add(TzPaymentOrderFilter.ExecutionDateTime, TzSQLOperator.Equal, paymentOrder[TzPaymentOrderFilter.ExecutionDateTime].Value);
            dbm.Criteria.Add(TzPaymentOrderFilter.PostingDateTime, TzSQLOperator.Equal, paymentOrder[TzPaymentOrderFilter.PostingDateTime].Value);
            dbm.Criteria.Add(TzPaymentOrderFilter.PaymentOrderTypeIDEnum, TzSQLOperator.Equal, paymentOrder[TzPaymentOrderFilter.PaymentOrderTypeIDEnum].Value);
            dbm.Criteria.Add(TzPaymentOrderFrnFilter.ClientFID, TzSQLOperator.Equal, clientFID);
            TzDataTable orders = null;

            obbenixError = dbm.dbSelect(out orders);
            if (obbenixError != TzCommandError.NoError)
                return obbenixError;

            paymentOrder = null;

            if (orders.Rows.Count > 0)
                paymentOrder = orders.Rows[0];
            else
                paymentOrder = null;

            return obbenixError;
        }

        #endregion Get Functions

        #region Data-Read Functions

        /// <summary>
        /// The three row readers select from the in-memory input tables with a filter of the form
        /// "&lt;short column name&gt; = '&lt;guid&gt;'", with no sort order and only current rows.
        /// A missing table gives an empty array, so the caller's loop simply runs zero times.
        /// </summary>
        private DataRow[] GetOrderDetails(Guid paymentOrderFID)
        {
            if (dt_PaymentOrderDetail != null)
                return dt_PaymentOrderDetail.Select(
                    TzAttributProvider.GetShortName(TzPaymentOrderDetailFilter.PaymentOrderFIDParentID) + " = '" + paymentOrderFID.ToString() + "'", "", DataViewRowState.CurrentRows);
            else
                return new DataRow[0];
        }

        private DataRow[] GetOrderTransactions(Guid paymentOrderDetailFID)
        {
            if (dt_PaymentOrderTransaction != null)
                return dt_PaymentOrderTransaction.Select(
                    TzAttributProvider.GetShortName(TzPaymentOrderTransactionFilter.PaymentOrderDetailFIDParentID) + " = '" + paymentOrderDetailFID.ToString() + "'", "", DataViewRowState.CurrentRows);
            else
                return new DataRow[0];
        }

        private DataRow[] GetOrderInvoices(Guid paymentOrderTransactionFID)
        {
            if (dt_PaymentOrderInvoice != null)
                return dt_PaymentOrderInvoice.Select(
                    TzAttributProvider.GetShortName(TzPaymentOrderInvoiceFilter.PaymentOrderTransactionFIDParentID) + " = '" + paymentOrderTransactionFID.ToString() + "'", "", DataViewRowState.CurrentRows);
            else
                return new DataRow[0];
        }

        #endregion Data-Read Functions

        /// <summary>
        /// Raises the protocol's row counter and, when a table is given, also records oldID to
        /// newID. Hashtable.Add throws on a key that is already present, and that is returned as
        /// DublicateKey without raising the counter.
        /// </summary>
        private TzCommandError AddElement(TzErrorProtocol errProtocol, Hashtable hash, object oldID, object newID)
        {
            TzCommandError obbenixError = TzCommandError.NoError;

            if (hash != null)
            {
                try
                {
                    hash.Add(oldID, newID);
                }
                catch (Exception)
                {
                    return TzCommandError.DublicateKey;
                }
            }
            // This counter is the row count that ProgressManager compares against its stored
            // snapshot.
            errProtocol.counter++;
            return obbenixError;
        }

        #endregion private Functions
    }
}
