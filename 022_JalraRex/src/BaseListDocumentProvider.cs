/*
 * Fills document-management file settings for transactions, invoices, reports and clients, builds
 * metadata dictionaries from those settings, and forwards file operations to a proxy of type
 * TFilesProxy. The Fill*Settings methods first load database rows into a DataSet held by a string
 * builder. That DataSet holds a base client table and the current date, then the transaction,
 * invoice or client rows. Each configured DMS field template is expanded against that DataSet
 * through FillFields, and the list identity, client, number and filter fields are added after it.
 * GetDocumentMetadata maps filled values back to DataSet column names through the builder's public
 * aliases. File operations go through CallProxy, which either reuses a proxy cached by serialized
 * general settings or creates and disposes one per call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RenvaVex;
using TelbeNix;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// TFilesProxy needs a public constructor taking an ISettings and an INetClient in that order,
    /// because CallProxy creates it through Activator.CreateInstance with exactly those two
    /// arguments. TFileSettings needs a parameterless constructor for CreateFileSettings.
    /// </summary>
    public abstract class BaseListDocumentProvider<TFilesProxy, TFileSettings> : IDocumentProvider, IFilesProxy
        where TFilesProxy : FilesProxy
        where TFileSettings : class, IBaseListFileProxySettings, new()
    {
        /// <summary>
        /// Static fields of a generic class exist once per closed type, so every provider with the
        /// same TFilesProxy and TFileSettings shares this cache. Entries are keyed by the
        /// serialized general settings, and the manager is created with FilesProxyConst.LifeTime.
        /// </summary>
        private static readonly LiveObjectManager LiveObjectManager = new LiveObjectManager(FilesProxyConst.LifeTime);

        #region IDocumentProvider

        /// <summary>
        /// Steps run in a fixed order. Template fields from FillFields come first, then list
        /// identity, then client, fiscal year and document number. FillSearchFields runs last and
        /// only adds entries for DMS field names not yet present, so earlier entries take
        /// precedence. The fileName argument is returned unchanged.
        /// </summary>
        public string FillTransactionSettings(INetClient netClient,
            string fileName,
            IDMSTransactionFileSettings transactionDMSSettings,
            ISettings transactionFileSettings,
            string clientName,
            string fiscalYearName,
            string docNum,
            Guid transactionID,
            IDMSTransactionFileSettings filterSettings = null)
        {
            // The casts expect the concrete BaseList types for the settings objects;
            // filterDMSSettings may be null, which FillSearchFields accepts.
            TFileSettings fileSettings = transactionFileSettings as TFileSettings;
            BaseListTransactionDMSSettings<TFileSettings> transDMSSettings = transactionDMSSettings as BaseListTransactionDMSSettings<TFileSettings>;
            BaseListTransactionDMSSettings<TFileSettings> filterDMSSettings = filterSettings as BaseListTransactionDMSSettings<TFileSettings>;

            // An empty transaction ID skips the database lookup, so no template fields are
            // expanded and only the fixed fields below are added.
            if (transactionID != Guid.Empty)
            {
                TzTransactionDSStringBuilder builder;
                // GetTransactionDSBuilder creates the builder before running any query, so the
                // builder holds whatever tables were loaded up to the point where a query stopped
                // it.
                GetTransactionDSBuilder(netClient, transactionID, out builder);

                if (builder != null)
                {
                    FillFields(transDMSSettings.FieldValues, fileSettings.FieldValues, builder);
                }
            }

            fileSettings.ListName = transDMSSettings.ListName;
            fileSettings.ListID = transDMSSettings.ListID;
            fileSettings.SubItems = transDMSSettings.SubItems;

            fileSettings.FileID = transDMSSettings.FileID;

            // The client value comes from GetClientNameValue on the DMS settings rather than from
            // the raw clientName.
            fileSettings.FieldValues.Add(new FieldValue() { FieldName = transDMSSettings.ClientFieldName, Value = transDMSSettings.GetClientNameValue(clientName) });

            fileSettings.FieldValues.Add(new FieldValue() { FieldName = transDMSSettings.FiscalYearFieldName, Value = fiscalYearName });

            fileSettings.FieldValues.Add(new FieldValue() { FieldName = transDMSSettings.DocNumFieldName, Value = docNum, Nullable = true });
            // Static filters apply exactly when no document number is given: docNum "" or
            // "<IsNull>" gives true, while "4711" gives false.
            bool useStaticFilter = string.IsNullOrEmpty(docNum) || docNum == "<IsNull>";

            FillSearchFields(fileSettings, transDMSSettings, filterDMSSettings, useStaticFilter);

            return fileName;
        }

        /// <summary>
        /// Follows the same order as FillTransactionSettings, with the invoice number as the
        /// searched number and an optional person-role field.
        /// </summary>
        public string FillInvoiceSettings(INetClient netClient, string fileName,
            IDMSInvoiceFileSettings invoiceDMSSettings,
            ISettings invoiceFileSettings, string clientName,
            TzPersonRole personRole,
            string invoiceNum,
            Guid invoiceID,
            IDMSInvoiceFileSettings filterSettings = null)
        {
            TFileSettings fileSettings = invoiceFileSettings as TFileSettings;
            BaseListInvoiceDMSSettings<TFileSettings> invDMSSettings = invoiceDMSSettings as BaseListInvoiceDMSSettings<TFileSettings>;
            BaseListInvoiceDMSSettings<TFileSettings> filterDMSSettings = filterSettings as BaseListInvoiceDMSSettings<TFileSettings>;

            if (invoiceID != Guid.Empty)
            {
                TzInvoiceDSStringBuilder builder;
                GetInvoiceDSBuilder(netClient, invoiceID, out builder);

                if (builder != null)
                {
                    FillFields(invDMSSettings.FieldValues, fileSettings.FieldValues, builder);
                }
            }

            fileSettings.ListName = invDMSSettings.ListName;
            fileSettings.ListID = invDMSSettings.ListID;
            fileSettings.SubItems = invDMSSettings.SubItems;

            fileSettings.FileID = invDMSSettings.FileID;

            fileSettings.FieldValues.Add(new FieldValue() { FieldName = invDMSSettings.ClientFieldName, Value = invDMSSettings.GetClientNameValue(clientName) });
            // Every role except Debitor adds PersonRoleFieldName with PersonRoleString. A creditor
            // invoice gets this entry, while a debitor invoice gets none.
            if (personRole != TzPersonRole.Debitor)
            {
                fileSettings.FieldValues.Add(new FieldValue() { FieldName = invDMSSettings.PersonRoleFieldName, Value = invDMSSettings.PersonRoleString });
            }

            fileSettings.FieldValues.Add(new FieldValue() { FieldName = invDMSSettings.InvoiceNumFieldName, Value = invoiceNum, Nullable = true });
            // Same rule as for transactions: an empty invoiceNum or "<IsNull>" switches the static
            // filters on.
            bool useStaticFilter = string.IsNullOrEmpty(invoiceNum) || invoiceNum == "<IsNull>";

            FillSearchFields(fileSettings, invDMSSettings, filterDMSSettings, useStaticFilter);
            return fileName;
        }

        /// <summary>
        /// Works in two passes over fileSettings.FieldValues, which already holds the caller's
        /// entries. The first pass makes sure every DMS field name is present, and the second
        /// applies the optional filter settings.
        /// </summary>
        private void FillSearchFields(TFileSettings fileSettings,
            BaseListDMSFileSettings<TFileSettings> dmsSettings,
            BaseListDMSFileSettings<TFileSettings> dmsFilterSettings,
            bool useStaticFilter)
        {
            //Add static filters
            foreach (FieldValue fv in dmsSettings.FieldValues)
            {
                // With useStaticFilter, a DMS field's StaticFilter is added as a value before the
                // presence check below, so that field then gets no null placeholder.
                if (useStaticFilter && !string.IsNullOrEmpty(fv.StaticFilter))
                {
                    fileSettings.FieldValues.Add(new FieldValue()
                    {
                        FieldName = fv.FieldName,
                        Value = fv.StaticFilter
                    });
                }
                // Names are compared case-insensitively here. Any DMS field still missing gets an
                // entry with a null Value; for example, DMS fields A and B with only A filled
                // yields A plus B=null.
                if (!fileSettings.FieldValues.Any(f => TzIxtaVikHelper.EqualNoCase(f.FieldName, fv.FieldName, false)))
                {
                    fileSettings.FieldValues.Add(new FieldValue()
                    {
                        FieldName = fv.FieldName,
                        Value = null
                    });
                }
            }

            //Add filter on DocNum or InvoiceNum
            if (dmsFilterSettings != null)
            {
                // Filter fields are matched by lower-cased name. A missing field is added as a
                // full property copy, an existing field with an empty value takes the filter's
                // Value and FilterCondition, and a filled field keeps its value. For example, a
                // DocNum placeholder with null takes filter value "100" and its condition, while
                // DocNum "200" stays "200".
                foreach (FieldValue fv in dmsFilterSettings.FieldValues)
                {
                    FieldValue ffv = fileSettings.FieldValues
                        .Where(f => f.FieldName.ToLower() == fv.FieldName.ToLower())
                        .FirstOrDefault();
                    if (ffv == null)
                    {
                        var newFV = new FieldValue();
                        TzIxtaVikHelper.CopyPropertiesTo(fv, newFV, false);
                        fileSettings.FieldValues.Add(newFV);
                    }
                    else if (string.IsNullOrEmpty(ffv.Value))
                    {
                        ffv.Value = fv.Value;
                        ffv.FilterCondition = fv.FilterCondition;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike transactions and invoices, reports get no number field and no static or search
        /// filters. The DataSet comes from AutomationHelperEx for the report collection ID.
        /// </summary>
        public string FillReportSettings(INetClient netClient, string fileName, IDMSReportFileSettings reportDMSSettings, ISettings reportFileSettings, string clientName, int reportCollectionID)
        {
            TFileSettings fileSettings = reportFileSettings as TFileSettings;
            BaseListReportDMSSettings<TFileSettings> repDMSSettings = reportDMSSettings as BaseListReportDMSSettings<TFileSettings>;

            TzReportDSStringBuilder builder;
            AutomationHelperEx.GeReportDSBulider(netClient, reportCollectionID, out builder);

            // Template fields are expanded only when the helper supplied a builder.
            if (builder != null)
            {
                FillFields(repDMSSettings.FieldValues, fileSettings.FieldValues, builder);
            }

            fileSettings.ListName = repDMSSettings.ListName;
            fileSettings.ListID = repDMSSettings.ListID;
            fileSettings.SubItems = repDMSSettings.SubItems;

            fileSettings.FileID = repDMSSettings.FileID;

            fileSettings.FieldValues.Add(new FieldValue() { FieldName = repDMSSettings.ClientFieldName, Value = repDMSSettings.GetClientNameValue(clientName) });

            return fileName;
        }

        /// <summary>
        /// There is no ID to check here, so the client DataSet is always loaded. Besides the
        /// expanded template fields, the method adds the client name and the mandate flag converted
        /// to text by IsMandateString.
        /// </summary>
        public string FillClientSettings(INetClient netClient, string fileName,
            IDMSClientFileSettings clientDMSSettings,
            ISettings clientFileSettings,
            string clientName,
            bool IsMandate)
        {
            TFileSettings fileSettings = clientFileSettings as TFileSettings;
            BaseListDMSClientFileSettings<TFileSettings> cliDMSSettings = clientDMSSettings as BaseListDMSClientFileSettings<TFileSettings>;

            TzClientDSStringBuilder builder;
            GetClientDSBuilder(netClient, out builder);
            if (builder != null)
            {
                FillFields(cliDMSSettings.FieldValues, fileSettings.FieldValues, builder);
            }

            fileSettings.ListName = cliDMSSettings.ListName;
            fileSettings.ListID = cliDMSSettings.ListID;
            fileSettings.SubItems = cliDMSSettings.SubItems;

            fileSettings.FileID = cliDMSSettings.FileID;

            fileSettings.FieldValues.Add(new FieldValue() { FieldName = cliDMSSettings.ClientFieldName, Value = cliDMSSettings.GetClientNameValue(clientName) });

            fileSettings.FieldValues.Add(new FieldValue() { FieldName = cliDMSSettings.IsMandateFieldName, Value = cliDMSSettings.IsMandateString(IsMandate) });

            return fileName;
        }

        /// <summary>
        /// Relies on the new() constraint; the result starts with whatever defaults the
        /// TFileSettings constructor sets.
        /// </summary>
        public IFileProxySettings CreateFileSettings()
        {
            return new TFileSettings();
        }

        /// <summary>
        /// The metadata helpers each pass a fresh builder with no DataSet, because
        /// GetDocumentMetadata uses the builder only for its public alias list.
        /// </summary>
        public Dictionary<string, string> GetClientMetaData(IDMSClientFileSettings dmsSettings, ISettings fileSettings)
        {
            return GetDocumentMetadata(dmsSettings, fileSettings, new TzClientDSStringBuilder());
        }

        public Dictionary<string, string> GetInvoiceMetaData(IDMSInvoiceFileSettings dmsSettings, ISettings fileSettings)
        {
            return GetDocumentMetadata(dmsSettings, fileSettings, new TzInvoiceDSStringBuilder());
        }

        public Dictionary<string, string> GetTransactionMetaData(IDMSTransactionFileSettings dmsSettings, ISettings fileSettings)
        {
            return GetDocumentMetadata(dmsSettings, fileSettings, new TzTransactionDSStringBuilder());
        }

        /// <summary>
        /// For each filled file field, the DMS field with the same trimmed, lower-cased name
        /// supplies a template value. That value, stripped of square brackets and lower-cased, is
        /// looked up among the aliases by localized name or by any alias. The file value is then
        /// stored under the alias's ColumnName.
        /// </summary>
        private Dictionary<string, string> GetDocumentMetadata(IDMSFileSettings dmsSettings, ISettings fileSettings, TzDSStringBuilder stringBuilder)
        {
            Dictionary<string, string> metaData = new Dictionary<string, string>();
            // Removes every [ and ], so a template "[InvoiceNum]" becomes "invoicenum" for the
            // comparisons below.
            Regex regRepl = new Regex(@"[\[\]]");

            var dsAliases = stringBuilder.GetPublicAliases();

            var fileFVSetting = fileSettings as TFileSettings;
            foreach (var fv in fileFVSetting.FieldValues)
            {
                //If Value is empty then FName or DMSName will be empty also
                //and thrown exception when FillMetaData function will executed.
                if (string.IsNullOrWhiteSpace(fv.Value))
                    continue;

                // Both names are trimmed and lower-cased, so " DocNum" and "docnum" match.
                var dmsFV = (dmsSettings as BaseListDMSFileSettings<TFileSettings>).FieldValues
                    .Where(f => f.FieldName.ToLower().Trim() == fv.FieldName.ToLower().Trim())
                    .FirstOrDefault();

                if (dmsFV != null)
                {
                    // A null DMS value becomes an empty column name, which matches only an alias
                    // whose name or alias lower-cases to an empty string.
                    string columnName = regRepl.Replace(dmsFV.Value ?? string.Empty, string.Empty).ToLower();
                    var dsAliase = dsAliases
                        .Where(a => a.LocName.ToLower() == columnName || a.Aliases.Count(aa => aa.ToLower() == columnName) > 0)
                        .FirstOrDefault();

                    if (dsAliase != null)
                    {
                        // When several fields resolve to the same column, the first in FieldValues
                        // order keeps its value and later ones are skipped. This avoids the
                        // exception Dictionary.Add throws on a duplicate key.
                        if (!metaData.ContainsKey(dsAliase.ColumnName))
                        {
                            metaData.Add(dsAliase.ColumnName, fv.Value);
                        }
                    }
                }
            }

            return metaData;
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Adds two tables that every builder gets. CurrentClient holds the client row for
        /// netClient.ClientID with TermOfDeliveryName and an added date column, and Current_Date
        /// holds one row with the current time. On a query error the method returns before adding
        /// either table.
        /// </summary>
        private TzCommandError FillBaseDS(INetClient netClient, TzDSStringBuilder builder)
        {
            TzDBManager manager = new TzDBManager(netClient);
            manager.Table = TzTable.CLIENT_TABLE;
            manager.SelFlt = manager.SelFlt.All;
            manager.FrnFlt = manager.FrnFlt.Empty |
                             TzClientFrnFilter.TermOfDeliveryName;
            manager.Criteria.Add(TzClientFilter.Client_ID, TzSQLOperator.Equal, netClient.ClientID);

            TzCommandError err;
            System.Data.DataTable clientDT;
            err = manager.dbSelect(out clientDT);

            if (err != TzCommandError.NoError)
            {
                return err;
            }

            // The date is set only when the client row exists.
            clientDT.Columns.Add("date", typeof(DateTime));
            if (clientDT.Rows.Count > 0)
                clientDT.Rows[0]["date"] = System.DateTime.Now;

            clientDT.TableName = "CurrentClient";
            builder.DS.Tables.Add(clientDT);

            System.Data.DataTable currDate = new System.Data.DataTable("Current_Date");
            currDate.Columns.Add("date", typeof(DateTime));
            currDate.Rows.Add(currDate.NewRow());
            currDate.Rows[0]["date"] = DateTime.Now;
            builder.DS.Tables.Add(currDate);
            return TzCommandError.NoError;
        }

        private TzCommandError GetTransactionDSBuilder(INetClient netClient, Guid transactionID, out TzTransactionDSStringBuilder builder)
        {
            builder = new TzTransactionDSStringBuilder();
            builder.DS = new System.Data.DataSet();

            FillBaseDS(netClient, builder);

            if (transactionID != Guid.Empty)
            {
                TzDBManager manager = new TzDBManager(netClient) { Table = TzTable.TRANSACTION_TABLE };
                manager.SelFlt = manager.SelFlt.All;
                manager.FrnFlt = manager.FrnFlt.Empty |
                                 TzTransactionFrnFilter.PostTypeName |
                                 TzTransactionFrnFilter.EntryDeskName;
                manager.Criteria.Add(TzTransactionFilter.Transaction_ID, TzSQLOperator.Equal, transactionID);
                TzCommandError err;
                TzDataTable dt;
                err = manager.dbSelect(out dt);

                if (err != TzCommandError.NoError)
                {
                    return err;
                }

                // The same manager instance is switched to the posting table, with its select and
                // foreign filters set again for posting columns.
                manager.Table = TzTable.POSTING_TABLE;
                manager.SelFlt = manager.SelFlt.All;
                manager.FrnFlt = manager.FrnFlt.Empty |
                        TzPostingFrnFilter.BookAccountNumber |
                        TzPostingFrnFilter.BookAccountText;
                manager.Criteria.Add(TzPostingFilter.Transaction_ID, TzSQLOperator.Equal, transactionID);
                manager.Order.Add(TzPostingFilter.LineNum);

                TzDataTable postingDT;
                err = manager.dbSelect(out postingDT);

                if (err != TzCommandError.NoError)
                {
                    return err;
                }

                // Postings are ordered by LineNum, so these are the lowest-numbered debit line and
                // the lowest-numbered credit line. Either one is null if the transaction has no
                // posting on that side.
                var debNetAmountRow = postingDT.Rows.Where(p => p[TzPostingFilter.Debit].BooleanValue).FirstOrDefault();
                var credNetAmountRow = postingDT.Rows.Where(p => !p[TzPostingFilter.Debit].BooleanValue).FirstOrDefault();

                // Enrichment needs the transaction row and both sides; otherwise the row is
                // exported with its values as selected.
                if (dt.Rows.Count > 0 && debNetAmountRow != null && credNetAmountRow != null)
                {
                TzDataRow firstRow = dt.Rows[0];

                // Example: a debit posting with Amount 100 and Vat 19 gives ForeignAmountDebit
                // 119.
                firstRow[TzTransactionFrnFilter.ForeignAmountDebit].Value = debNetAmountRow[TzPostingFilter.Amount].DecimalValue + debNetAmountRow[TzPostingFilter.Vat].DecimalValue;
                firstRow[TzTransactionFrnFilter.ForeignAmountCredit].Value = debNetAmountRow[TzPostingFilter.FCAmount].DecimalValue + debNetAmountRow[TzPostingFilter.FCVat].DecimalValue;
                firstRow[TzTransactionFrnFilter.ForeignCurrency].Value = debNetAmountRow[TzPostingFilter.FCCurrency].Value;
                firstRow[TzTransactionFrnFilter.BookAccountNumberDebit].Value = debNetAmountRow[TzPostingFrnFilter.BookAccountNumber].Value;
                firstRow[TzTransactionFrnFilter.BookAccountNumberCredit].Value = credNetAmountRow[TzPostingFrnFilter.BookAccountNumber].Value;
                // Book account text prefers the debit line's text and falls back to the credit
                // line's when the debit text is empty. The FCRate choice below uses the same
                // debit-text test.
                firstRow[TzTransactionFrnFilter.BookAccountText].Value = !string.IsNullOrEmpty(debNetAmountRow[TzPostingFrnFilter.BookAccountText].StringValue)
                                                                             ? debNetAmountRow[TzPostingFrnFilter.BookAccountText].StringValue
                                                                             : credNetAmountRow[TzPostingFrnFilter.BookAccountText].StringValue;
                firstRow[TzTransactionFrnFilter.FCRateDebit].Value = !string.IsNullOrEmpty(debNetAmountRow[TzPostingFrnFilter.BookAccountText].StringValue)
                                                                             ? debNetAmountRow[TzPostingFilter.FCRate].Value
                                                                             : credNetAmountRow[TzPostingFilter.FCRate].Value;

                firstRow[TzTransactionFrnFilter.VatAmountDebit].Value = debNetAmountRow[TzPostingFilter.VatAmount].Value;
                firstRow[TzTransactionFrnFilter.VatAmountCredit].Value = debNetAmountRow[TzPostingFilter.FCVatAmount].Value;
                }

                // The export runs whether or not the row was enriched; a query error above returns
                // before it.
                dt.ExportToDataSet(builder.DS);
            }

            return TzCommandError.NoError;
        }

        /// <summary>
        /// Loads the non-imported invoice row with many joined foreign values. From the invoice and
        /// its posting lines it derives default accounts, an open amount and an open-item state,
        /// then exports the row into the builder's DataSet.
        /// </summary>
        private TzCommandError GetInvoiceDSBuilder(INetClient netClient, Guid invoiceID, out TzInvoiceDSStringBuilder builder)
        {
            builder = new TzInvoiceDSStringBuilder();
            builder.DS = new System.Data.DataSet();

            FillBaseDS(netClient, builder);

            if (invoiceID != Guid.Empty)
            {
                TzDBManager manager = new TzDBManager(netClient) { Table = TzTable.INVOICE_TABLE };
                manager.SelFlt = manager.SelFlt.All;
                manager.FrnFlt = manager.FrnFlt.Empty |
                                 TzInvoiceFrnFilter.PersonName |
                                 TzInvoiceFrnFilter.SalesmanName |
                                 TzInvoiceFrnFilter.TermOfPayName |
                                 TzInvoiceFrnFilter.DunningProcedureName |
                                 TzInvoiceFrnFilter.TermOfDeliveryName |
                                 TzInvoiceFrnFilter.InvoiceSign |
                                 TzInvoiceFrnFilter.CompletePayCount |
                                 TzInvoiceFrnFilter.PaidAmount |
                                 TzInvoiceFrnFilter.GrossExchangeAmount |
                                 TzInvoiceFrnFilter.NetExchangeAmount |
                                 TzInvoiceFrnFilter.Status |
                                 TzInvoiceFrnFilter.ForeignCurrency |
                                 TzInvoiceFrnFilter.LinkedDebitorInvoiceNum |
                                 TzInvoiceFrnFilter.IsFoInvoice;
                manager.Criteria.Add(TzInvoiceFilter.Invoice_ID, TzSQLOperator.Equal, invoiceID);
                manager.Criteria.Add(TzInvoiceFilter.ImportFlag, TzSQLOperator.Equal, false);
                manager.SetParam(TzFieldParam.FiscalYearID, netClient.FiscalYearID); //Needed for Correction-values
                TzCommandError err;
                TzDataTable dt;
                err = manager.dbSelect(out dt);

                if (err != TzCommandError.NoError)
                {
                    return err;
                }

                // With no invoice row found, postings are not read and the empty table is exported
                // as is.
                if (dt.Rows.Count > 0)
                {
                    manager.Table = TzTable.POSTING_TABLE;
                    // From the postings only LineNum, the post key name and the book account
                    // number and text are selected.
                    manager.SelFlt = manager.SelFlt.Empty |
                                     TzPostingFilter.LineNum;
                    manager.FrnFlt = manager.FrnFlt.Empty |
                                     TzPostingFrnFilter.PostKeyName |
                                     TzPostingFrnFilter.BookAccountNumber |
                                     TzPostingFrnFilter.BookAccountText;
                    manager.Criteria.Add(TzPostingFilter.Transaction_ID, TzSQLOperator.Equal, invoiceID);

                    TzDataTable postingDT;
                    err = manager.dbSelect(out postingDT);
                    if (err != TzCommandError.NoError)
                    {
                        return err;
                    }
                    // Takes the first posting with a non-empty trimmed BookAccountText as the
                    // default debit value; the result is null when no posting has one.
                    string defDebAccountNumber = postingDT.Rows
                                    .Where(dr => !string.IsNullOrEmpty(dr[TzPostingFrnFilter.BookAccountText].StringTrimValue))
                                    .Select(dr => dr[TzPostingFrnFilter.BookAccountText].StringTrimValue).FirstOrDefault();

                    // The default credit value is the first non-empty trimmed PostKeyName.
                    string defCreAccountNumber = postingDT.Rows
                                    .Where(dr => !string.IsNullOrEmpty(dr[TzPostingFrnFilter.PostKeyName].StringTrimValue))
                                    .Select(dr => dr[TzPostingFrnFilter.PostKeyName].StringTrimValue).FirstOrDefault();

                    //BookAccountNumber==null because the posting can be credit and debit so the bookaccountnum can be assigned to both posts
                    List<string> values = postingDT.Rows.Where(dr => dr[TzPostingFilter.LineNum].IntValue > 1)
                                                .Select(dr => dr[TzPostingFrnFilter.BookAccountNumber].StringTrimValue).Distinct().ToList();
                    // Book account numbers of lines after the first are collected without
                    // duplicates. Two or more distinct numbers, such as {"4000","4100"}, give
                    // "Div."; one number gives that number; none gives null and the field below
                    // stays unset.
                    string defEntryBookAccNum = values.Count > 1 ? "Div." : values.FirstOrDefault();

                    TzDataRow dr1 = dt.Rows[0];
                    var netExchangeAmount = dr1[TzInvoiceFrnFilter.NetExchangeAmount].DecimalValue;
                    var grossExchangeAmount = dr1[TzInvoiceFrnFilter.GrossExchangeAmount].DecimalValue;

                    // A rate other than 1 converts both exchange amounts with CalcFCAmount using
                    // the rate and the invoice sign. At rate 1 the amounts are used as selected.
                    if(dr1[TzInvoiceFilter.Rate].DecimalValue != decimal.One)
                    {
                        netExchangeAmount = TzFormat.CalcFCAmount(netExchangeAmount, dr1[TzInvoiceFilter.Rate].DecimalValue, dr1[TzInvoiceFrnFilter.InvoiceSign].DecimalValue);
                        grossExchangeAmount = TzFormat.CalcFCAmount(grossExchangeAmount, dr1[TzInvoiceFilter.Rate].DecimalValue, dr1[TzInvoiceFrnFilter.InvoiceSign].DecimalValue);
                    }

                    // Example: GrossAmount 100, PaidAmount 30, net exchange 5 and gross exchange 2
                    // give an OpenAmount of 63.
                    dr1[TzInvoiceFrnFilter.OpenAmount].Value = dr1[TzInvoiceFilter.GrossAmount].DecimalValue -
                            dr1[TzInvoiceFrnFilter.PaidAmount].DecimalValue - netExchangeAmount - grossExchangeAmount;

                    // A CompletePayCount of zero marks the item INCOMPLETE and any other count
                    // marks it COMPLETE, stored as localized enum text.
                    if (dr1[TzInvoiceFrnFilter.CompletePayCount].DecimalValue == decimal.Zero)
                    {
                        dr1[TzInvoiceFrnFilter.OpenItemState].Value = TzLocalization.GetEnumText(TzInvoiceState.INCOMPLETE);
                    }
                    else
                    {
                        dr1[TzInvoiceFrnFilter.OpenItemState].Value = TzLocalization.GetEnumText(TzInvoiceState.COMPLETE);
                    }

                    // Each default account field is written only when a value was found, so an
                    // empty result leaves the selected column value in place.
                    if (!string.IsNullOrEmpty(defDebAccountNumber))
                        dr1[TzInvoiceFrnFilter.DefaultDebAccountNum].Value = defDebAccountNumber;

                    if (!string.IsNullOrEmpty(defCreAccountNumber))
                        dr1[TzInvoiceFrnFilter.DefaultCreAccountNum].Value = defCreAccountNumber;

                    if (!string.IsNullOrEmpty(defEntryBookAccNum))
                        dr1[TzInvoiceFrnFilter.DefaultEntryBookAccNum].Value = defEntryBookAccNum;
                }
                dt.ExportToDataSet(builder.DS);
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Adds the base tables, then exports the client row a second time with all columns and no
        /// foreign fields through ExportToDataSet, next to the CurrentClient table.
        /// </summary>
        private TzCommandError GetClientDSBuilder(INetClient netClient, out TzClientDSStringBuilder builder)
        {
            builder = new TzClientDSStringBuilder();
            builder.DS = new System.Data.DataSet();

            FillBaseDS(netClient, builder);
            
            TzDBManager manager = new TzDBManager(netClient) { Table = TzTable.CLIENT_TABLE };
            manager.SelFlt = manager.SelFlt.All;
            manager.Criteria.Add(TzClientFilter.Client_ID, TzSQLOperator.Equal, netClient.ClientID);

            TzCommandError err;
            TzDataTable clientDT;
            err = manager.dbSelect(out clientDT);
            if (err != TzCommandError.NoError)
            {
                return err;
            }

            clientDT.ExportToDataSet(builder.DS);
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Treats each DMS field's Value as a template. Fields with a blank Value are skipped; the
        /// rest are expanded by ParseLocalizedText against the builder's DataSet and appended to
        /// fileList. SetReadOnlyAndKnownProperties changes the DMS FieldValue itself, and its
        /// ReadOnly and KnownField values are copied into the new entry.
        /// </summary>
        private void FillFields(List<FieldValue> dmsList, List<FieldValue> fileList, TzDSStringBuilder builder)
        {
            foreach (FieldValue fv in dmsList)
            {
                if (!string.IsNullOrWhiteSpace(fv.Value))
                {
                    builder.SetReadOnlyAndKnownProperties(fv);
                    fileList.Add(new FieldValue()
                    {
                        FieldName = fv.FieldName,
                        Value = builder.ParseLocalizedText(fv.Value),
                        ReadOnly = fv.ReadOnly,
                        KnownField = fv.KnownField
                    });
                }
            }
        }
        #endregion

        #region IFilesProxy

        /// <summary>
        /// Runs resultFunc against a TFilesProxy. With fromCache the proxy comes from the shared
        /// cache and stays alive after success; without it a new proxy is created and disposed in
        /// finally. Any failure removes the cache entry for these settings and disposes the failing
        /// proxy. A cached call is retried once, so a second failure, or any failure without the
        /// cache, is thrown.
        /// </summary>
        private T CallProxy<T>(ISettings generalSettings, INetClient netClient, bool fromCache, Func<TFilesProxy, T> resultFunc)
        {
            T result = default(T);
            TFilesProxy proxy = default(TFilesProxy);
            
            string strSettings = ObbenixObjectSerializer.Instance.Serialize(generalSettings);

            // fromCache itself never changes, so the retry still goes through GetOrCreate after
            // the failed entry was removed. Only fromCacheLoop limits the retry to a single one.
            bool fromCacheLoop = fromCache;

            bool repeat;

            do
            {
                repeat = false;
                try
                {
                    if (fromCache)
                    {
                        proxy = LiveObjectManager.GetOrCreate<TFilesProxy>(strSettings, () => 
                            (TFilesProxy)Activator.CreateInstance(typeof(TFilesProxy), new object[] { generalSettings, netClient }));
                    }
                    else
                    {
                        proxy = (TFilesProxy)Activator.CreateInstance(typeof(TFilesProxy), new object[] { generalSettings, netClient });
                    }
                    result = resultFunc(proxy);
                }
                catch (Exception ex)
                {
                    // Removal happens for non-cached calls too, dropping any cached proxy with the
                    // same serialized settings.
                    LiveObjectManager.Remove(strSettings);
                    if (proxy != default(TFilesProxy))
                    {
                        // The proxy may translate the exception into its own form before it is
                        // disposed; this happens before the wrap below, so a returned
                        // ObbenixException passes through unchanged.
                        ex = proxy.HandleException(ex);
                        proxy.Dispose();
                        // Clearing proxy stops the finally block from disposing it a second time.
                        proxy = default(TFilesProxy);
                    }

                    if (fromCacheLoop)
                    {
                        fromCacheLoop = false;
                        repeat = true;
                        // continue jumps to the while test after finally runs; repeat is true, so
                        // the body runs once more.
                        continue;
                    }

                    // Anything that is not already a ObbenixException is reduced to its innermost
                    // exception and wrapped, so callers only ever see ObbenixException from this
                    // method.
                    if (!(ex is ObbenixException))
                    {
                        ex = ex.GetBaseException();
                        ex = new ObbenixException(ex.Message, ex);
                    }
                    throw ex;
                }
                finally
                {
                    // Cached proxies stay alive for reuse. A proxy already disposed in catch is
                    // null by this point.
                    if (proxy != default(TFilesProxy) && !fromCache)
                    {
                        proxy.Dispose();
                    }
                }
            }
            while (repeat);

            return result;
        }

        /// <summary>
        /// ChangeFile, DeleteFile, DownloadFile and FindFiles use the cache, so repeated calls with
        /// equal general settings share one proxy.
        /// </summary>
        public bool ChangeFile(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, string newFileName, IFileProxySettings newFileProxySettings, INetClient netClient)
        {
            return CallProxy(generalSettings, netClient, true,
                (proxy) =>
                {
                    return proxy.ChangeFile(targetFileName, generalSettings, fileProxySettings, newFileName, newFileProxySettings, netClient);
                });
        }

        public bool DeleteFile(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings,INetClient netClient)
        {
            return CallProxy(generalSettings, netClient, true,
                (proxy) =>
                {
                    return proxy.DeleteFile(targetFileName, generalSettings, fileProxySettings, netClient);
                });
        }

        public bool DownloadFile(string localFolderPath, string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient)
        {
            return CallProxy(generalSettings, netClient, true,
                (proxy) =>
                {
                    return proxy.DownloadFile(localFolderPath, targetFileName, generalSettings, fileProxySettings, netClient);
                });
        }


        public IFileProxySettings[] FindFiles(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient)
        {
            return CallProxy(generalSettings, netClient, true, 
                (proxy) =>
                {
                    return proxy.FindFiles(targetFileName, generalSettings, fileProxySettings, netClient);
                });
        }

        /// <summary>
        /// Returns list of all file's settings
        /// </summary>
        /// <param name="generalSettings">General settings which is used to download files ((DMS) or to create document path (Network Drive)</param>
        /// <param name="cachedSettings">Can be used by some IDocumentProvider to load files which was already uploaded (cache) to optimize performance of ObbenixGetDocuments. Can be null.</param>
        /// <param name="netClient">User's data</param>
        /// <returns></returns>
        public List<IFileProxySettings> GetFileSettings(ISettings generalSettings, List<IFileProxySettings> cachedSettings, INetClient netClient)
        {
            // Gets a new proxy on each call, which is disposed when the call returns or fails, and
            // a failure is not retried.
            return CallProxy(generalSettings, netClient, false,
                (proxy) =>
                {
                    return proxy.GetFileSettings(generalSettings, cachedSettings, netClient);
                });
        }

        public bool UploadFile(string localFilePath, string targetFileName, bool withReplace, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient)
        {
            // Uploads also use a fresh proxy per call and are not retried after a failure.
            return CallProxy(generalSettings, netClient, false,
                (proxy) =>
                {
                    return proxy.UploadFile(localFilePath, targetFileName, withReplace,  generalSettings, fileProxySettings, netClient);
                });
        }
        #endregion
    }
}
