/*
 * Implements client-level commands: loading one client's reference data, creating a new client,
 * listing the users assigned to a client and preparing the client wizard. Commands that take
 * parameters read them from ds_in and validate them before use. They return a TzCommandError,
 * where any value other than NoError aborts at the first failing step; read results go out through
 * AddOutTable, and creation ends in an import. Loading and creating both leave the current client
 * first when ClientGUID is set, reconnecting with sqlHelper.InitSQL, saving its config through
 * SaveClientConfig and calling DoneSQL where needed before opening another database. Creation
 * fills a DataSet from a server client, a serialized package or just the input row, trims it to
 * one fiscal year with matching periods, and imports it.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using JalraRex.Utils;

using IxtaVik;

using TelbeNix;


namespace JalraRex
{
    public partial class TzNetClient: INetClient
    {
        /// <summary>
        /// Opens the database of the client whose GUID is in the single input Client row and adds
        /// eight tables to the output: client info, countries, currency rates, languages, the
        /// overall fiscal date span, MandaLink rows, attribute rows and a one-row table holding the
        /// extracted config string. Each query adds a criterion on the client's FID from FindDB,
        /// not on its GUID.
        /// </summary>
        internal TzCommandError bllGetClient()
        {
            DataSet frmDS = ds_in;
            DataSet toDS = ds_out;

            // Requires the Client input table with one row and a GUID column of type Guid; the row
            // is then read with a direct cast, so this check must come first.
            err = CheckOnInputValues(frmDS, "Client", 1, "GUID", typeof(Guid));
            if (err != TzCommandError.NoError) return err;

            DataTable Client = frmDS.Tables["Client"];

            Guid newClientGUID = (Guid)Client.Rows[0]["GUID"];

            //Check for a client DB change...
            if (ClientGUID != Guid.Empty)
            {
                //...and connect to master DB specifing NO client DB connection (back to server level)
                err = sqlHelper.InitSQL();
                if (err != TzCommandError.NoError) return err;

                // The config of the client being left is saved even when the same GUID is
                // requested again; only the DoneSQL step below depends on the client actually
                // changing.
                err = SaveClientConfig();
                if (err != TzCommandError.NoError) return err;

                //...then check for client change
                if (ClientGUID != newClientGUID)
                {
                    //...connect to client DB specifing NO temporary data connection (back to master level)
                    err = sqlHelper.DoneSQL(err);
                    if (err != TzCommandError.NoError) return err;
                }
            }

            //Find client database
            int ClientFID = -1;


            // FindDB resolves the GUID both to the database that holds the client and, through
            // ClientFID, to the client's row ID used in every criterion below; a null database
            // ends the command with CantLocateDatabase.
            ObbenixDB ClientDB = sqlHelper.FindDB(newClientGUID, out ClientFID);
            if (ClientDB == null) return TzCommandError.CantLocateDatabase;
            

            //First data set: return client info
            err = sqlHelper.InitSQL(ClientDB);
            if (err != TzCommandError.NoError) return err;


            // One manager serves all the selects that follow; each one switches Table and rewrites
            // SelFlt before adding its client criterion.
            TzDBManager dbSelect = new TzDBManager(this, TzTable.Client);
            dbSelect.SelFlt = dbSelect.SelFlt.All ^ TzClientFilter.configJson ^ TzClientFilter.logo;  //the clientInfo should return all the fiels we see in Tz_Client excluding those
            // FrnFlt is built the other way round from SelFlt: it starts from Empty and ORs in
            // only the listed foreign fields.
            dbSelect.FrnFlt = dbSelect.FrnFlt.Empty | TzClientFrnFilter.Default | TzClientFrnFilter.kind | TzClientFrnFilter.clientState | TzClientFrnFilter.ClientId | TzClientFrnFilter.utilityDirectory | TzClientFrnFilter.DBGUID | TzClientFrnFilter.DBName | TzClientFrnFilter.DBServer | TzClientFrnFilter.DBVersion | TzClientFrnFilter.DBSize | TzClientFrnFilter.DBState;

            dbSelect.Criteria.Add(TzClientFilter.id, TzSQLOperator.equal, ClientFID, true);

            //ParameterValue from this TZIServer.UserID (=Current user)
            dbSelect.SetParam(TzFieldParam.CurrentUserID, TZ_CI.UserID);

            DataTable clientInfo = null;
            err = dbSelect.dbSelect(out clientInfo);
            if (err != TzCommandError.NoError) return err;


            //Second data set: return countries
            dbSelect.Table = TzTable.Country;
            // Every column except clientID, whose value would be the same in every row because of
            // the criterion below.
            dbSelect.SelFlt = dbSelect.SelFlt.All ^ TzCountryFilter.clientID;

            dbSelect.Criteria.Add(TzCountryFilter.clientID, TzSQLOperator.equal, ClientFID, true);

            DataTable countries = null;
            err = dbSelect.dbSelect(out countries);
            if (err != TzCommandError.NoError) return err;


            //Third data set: return currencies
            dbSelect.Table = TzTable.CurrencyRate;
            // Only the base fields plus ISO code and name are selected, and rows come back ordered
            // by ISO code.
            dbSelect.SelFlt = dbSelect.SelFlt.Empty | TzCurrencyFilter.Base | TzCurrencyFilter.currIso | TzCurrencyFilter.currency_name;

            dbSelect.Criteria.Add(TzCurrencyFilter.clientID, TzSQLOperator.equal, ClientFID, true);

            dbSelect.Order.Add(TzCurrencyFilter.currIso);

            DataTable currency = null;
            err = dbSelect.dbSelect(out currency);
            if (err != TzCommandError.NoError) return err;

            //Fourth dataset: return languages
            dbSelect.Table = TzTable.Language;
            dbSelect.SelFlt = dbSelect.SelFlt.All ^ TzLanguageFilter.clientID;

            dbSelect.Criteria.Add(TzLanguageFilter.clientID, TzSQLOperator.equal, ClientFID, true);

            DataTable languages = null;
            err = dbSelect.dbSelect(out languages);
            if (err != TzCommandError.NoError) return err;


            //Fifth data set: return fiscal years
            dbSelect.Table = TzTable.FiscalYearTy;
            // Only the start and end of each fiscal year are read; the ascending order on
            // changingDate is what lets the first and last rows give the span below.
            dbSelect.SelFlt = dbSelect.SelFlt.Empty | TzFiscalYearFilter.dateFrom | TzFiscalYearFilter.dateUntil;

            dbSelect.Criteria.Add(TzFiscalYearFilter.clientID, TzSQLOperator.equal, ClientFID, true);

            dbSelect.Order.Add(TzFiscalYearFilter.changingDate, SortOrder.Ascending);

            TzDataTable fiscalYears = null;
            err = dbSelect.dbSelect(out fiscalYears);
            if (err != TzCommandError.NoError) return err;

            //Prepare computed values for the overall date interval
            int u = fiscalYears.Rows.Count - 1;
            // The overall span runs from dateFrom of row 0 to dateUntil of the last row; for years
            // ordered A, B, C it is A's start to C's end, whatever B holds.
            DateTime minStartingDate = fiscalYears.Rows[0][TzFiscalYearFilter.dateFrom].DateTimeValue;
            DateTime maxEndingDate = fiscalYears.Rows[u][TzFiscalYearFilter.dateUntil].DateTimeValue;

            // The span is returned as a one-row FiscalYearInfo table with docdateFrom and
            // docdateUntil columns, built in memory rather than queried.
            DataTable dateOverall = new DataTable("FiscalYearInfo");
            dateOverall.Columns.Add("docdateFrom", typeof(DateTime));
            dateOverall.Columns.Add("docdateUntil", typeof(DateTime));

            DataRow newrs = dateOverall.NewRow();
            newrs["docdateFrom"] = minStartingDate;
            newrs["docdateUntil"] = maxEndingDate;
            dateOverall.Rows.Add(newrs);


            //Data set: return MandaLink 
            dbSelect.Table = TzTable.MandaLink;
            dbSelect.SelFlt = dbSelect.SelFlt.All;

            dbSelect.Criteria.Add(TzMandaLinkFilter.clientID, TzSQLOperator.equal, ClientFID, true);

            DataTable mandaLinks = null;
            err = dbSelect.dbSelect(out mandaLinks);
            if (err != TzCommandError.NoError) return err;



            //Sixth data set: return client configuration (Tz_Attributes)

            string clientConfigString = string.Empty;

            TzDataTable attrDT = null;

            //Init query
            dbSelect.Table = TzTable.Attribute;
            // The attribute rows selected here are both returned as they are and passed to
            // ConfigHelper.ExtractConfigString.
            dbSelect.SelFlt = dbSelect.SelFlt.Empty | TzIsDefaultFilter.ValueText | TzIsDefaultFilter.ValueClob | TzIsDefaultFilter.strhashcd | TzIsDefaultFilter.objID | TzIsDefaultFilter.attCode | TzIsDefaultFilter.isDefault | TzIsDefaultFilter.objTABLE | TzIsDefaultFilter.lastChange;
            dbSelect.Criteria.Add(TzIsDefaultFilter.clientID, TzSQLOperator.equal, ClientFID, true);
            err = dbSelect.dbSelect(out attrDT);
            if (err != TzCommandError.NoError) return err;

            // With no attribute rows the extractor is not called and the string stays empty; the
            // Current table below gets its single row either way.
            if (attrDT.Rows.Count > 0)
                clientConfigString = ConfigHelper.ExtractConfigString(attrDT, "");

            DataTable currentClientConfig = new DataTable("Current");
            currentClientConfig.Columns.Add("clientConfigString", typeof(string));
            DataRow rs1 = currentClientConfig.NewRow();
            rs1["clientConfigString"] = clientConfigString;
            currentClientConfig.Rows.Add(rs1);


            // Output order is set here, with the raw attribute rows placed just before the table
            // holding the extracted string.
            AddOutTable(clientInfo);
            AddOutTable(countries);
            AddOutTable(currency);
            AddOutTable(languages);
            AddOutTable(dateOverall);
            AddOutTable(mandaLinks);
            AddOutTable(attrDT);
            AddOutTable(currentClientConfig);

            return TzCommandError.NoError;
        }

        /// <summary>
        /// Creates a new client and imports its data into a target database, returning the import's
        /// result. Parameters come from a one-row template table or, when that is empty, from the
        /// input Client table. Data comes from exporting an existing server client, from a
        /// serialized package, or from nothing but the client row itself.
        /// </summary>
        internal async Task<TzCommandError> bllNewClientAsync(CancellationToken token)
        {
            TzCommandError err;

            //get data from the template ds
            TzDataTable template_att = new TzDataTable(TzTable.TemplateClient, ds_in);
            DataTable client_att;

            // Defaults used when no template row is given: a freshly generated GUID, the
            // description "New Client" and the current calendar year as the fiscal year.
            Guid newClientGUID = Guid.NewGuid();
            Guid serverGUID = Guid.Empty;
            int fiscalYearFID = -1;
            string clientID = "";
            string description = "New Client";
            DateTime firstDate = new DateTime(DateTime.Now.Year, 1, 1);
            DateTime lastDate = new DateTime(DateTime.Now.Year, 12, 31);
            // Name of the fiscal year: a single year number when both dates fall in the same year,
            // otherwise both years joined by a slash, such as "Y/Y+1" for a year that crosses a
            // calendar boundary.
            string strFiscalYear = (firstDate.Year == lastDate.Year ? firstDate.Year.ToString() : firstDate.Year.ToString() + "/" + lastDate.Year.ToString());

            bool createedFromTemplate = false;
            string templateJson = null;
            string strServerDatabaseID = null;

            // A template row overrides every default; its GUID is taken only when non-empty, so an
            // empty GUID keeps the generated one.
            if (template_att.Rows.Count > 0)
            {
                // All nine template fields must be present, in exactly one row, before any of them
                // is read.
                err = TzDataManager.CheckInputValues(this, TzTable.TemplateClient, 1, TzFilter.EmptyFilter |
                                                                    TzTemplateClientFilter.clientId | TzTemplateClientFilter.description |
                                                                    TzTemplateClientFilter.serverGUID | TzTemplateClientFilter.firstDate |  TzTemplateClientFilter.lastDate |  TzTemplateClientFilter.createFromTemplate |
                                                                    TzTemplateClientFilter.jsonTemplate | TzTemplateClientFilter.jsonConfig| TzTemplateClientFilter.GUID);
                if (err != TzCommandError.NoError) return err;

                var r = template_att.Rows[0];

                if (r[TzTemplateClientFilter.GUID].GuidValue != Guid.Empty)
                    newClientGUID = r[TzTemplateClientFilter.GUID].GuidValue;

                serverGUID = r[TzTemplateClientFilter.serverGUID].GuidValue;
                fiscalYearFID = -1;
                clientID = r[TzTemplateClientFilter.clientId].StringTrimValue;
                description = r[TzTemplateClientFilter.description].StringTrimValue;
                firstDate = r[TzTemplateClientFilter.firstDate].DateValue;
                lastDate = r[TzTemplateClientFilter.lastDate].DateValue;
                strFiscalYear = (firstDate.Year == lastDate.Year ? firstDate.Year.ToString() : firstDate.Year.ToString() + "/" + lastDate.Year.ToString());
                createedFromTemplate = r[TzTemplateClientFilter.createFromTemplate].BooleanValue;
                templateJson = r[TzTemplateClientFilter.jsonTemplate].StringValue;
                // The jsonConfig field is kept as the ID that later selects the target database
                // for the import.
                strServerDatabaseID = r[TzTemplateClientFilter.jsonConfig].StringValue;

                // A fresh Client row holding only the ID and description stands in for the input
                // Client table on this path.
                var tz = new TzDataRow(TzTable.Client);
                tz[TzClientFilter.clientId].Value = clientID;
                tz[TzClientFilter.description].Value = description;
                client_att = tz.ExportToDataTable();
            }
            else
            {
                //check template and get guid for everything else
                err = TzDataManager.CheckInputValues(this, TzTable.Client, 1, TzFilter.EmptyFilter |
                                                                    TzClientFilter.clientId | TzClientFilter.description);
                if (err != TzCommandError.NoError) return err;

                // The input Client table is copied, so writing the GUID below does not change
                // ds_in.
                client_att = ds_in.Tables["Client"].Copy();
            }

            // The chosen GUID goes into the first client row on both paths; an empty table is left
            // as it is.
            if (client_att.Rows.Count > 0)
                DataRowHelper.SetValue(client_att.Rows[0], "GUID", newClientGUID);

            //Connect to server DB specifing NO client DB connection, but connect to log DB
            if (ClientGUID == Guid.Empty)
            { 
                // With no current client the export-from-server branch is switched off, leaving
                // only the package or bare-row paths.
                createedFromTemplate = false;
            }
            else
            { 
                //Connect to master DB specifing NO client DB connection, but connect to log DB
                err = sqlHelper.InitSQL();
                if (err != TzCommandError.NoError) return err;
            
                //Save logs of this client, before switch to the new client
                err = SaveClientConfig();
                if (err != TzCommandError.NoError) return err;

                // The temporary table named for this client session is dropped before the session
                // leaves the client.
                err = sqlHelper.DBM.dbCheckAndDeleteTable(TzDBDataViewManager.GetTempTableName(this));
                if (err != TzCommandError.NoError) return err;
            
                err = sqlHelper.DoneSQL(err);
                if (err != TzCommandError.NoError) return err;
            }
            
            // CreateDS receives the negation of the template flag; the set is disposed only after
            // the awaited import has finished.
            using (DataSet ds = IxtaVik.TzTypesSettings.CreateDS(!createedFromTemplate))
            {
                TzExportSettings settings = new TzExportSettings();
                settings.ExportKind = TzExportKind.DataArchive;
                settings.SystemDataState = IxtaVik.Shared.CheckState.Unchecked;
                settings.isNewClientTemplate = true;
                // This filter limits the export, the later import and the package tables that are
                // kept, so a table missing here never reaches the new client.
                settings.TableFilter = TzFilter.EmptyFilter |
                                            IxtaVik.TzTable.fiscalYearIntervalGroup |
                                            TzTable.fiscalYearIntervalLineTy |
                                            IxtaVik.TzTable.Client |
                                            TzTable.Attribute |
                                            IxtaVik.TzTable.FiscalYearTy |
                                            TzTable.NumRanges |
                                            TzTable.AddressNum |
                                            TzTable.AddressProvisioned |
                                            TzTable.VATPeriod |
                                            TzTable.Country |
                                            TzTable.Language |
                                            TzTable.CurrencyRate |
                                            TzTable.Route |
                                            TzTable.ClientStorageDef |
                                            TzTable.SalesCondition |
                                            TzTable.PaymentTerm |
                                            TzTable.Destination |
                                            TzTable.DepartureCountry |
                                            TzTable.GlblConfig |
                                            TzTable.UserQuery |
                                            TzTable.Unit |
                                            TzTable.UnitEquivalence |
                                            TzTable.VATCode |
                                            TzTable.VATChargeCode |
                                            TzTable.Sequences |
                                            TzTable.Task |
                                            TzTable.TaskType |
                                            TzTable.TaskTypeStatus |
                                            TzTable.VATGroupDetail |
                                            TzTable.VATPeriodGroup |
                                            TzTable.TaskEvent |
                                            TzTable.TaskObject|
                                            TzTable.ServerFolder| 
                                            TzTable.ExternalFolder|
                                            TzTable.UserAssociations|
                                            TzTable.AccountGroup|
                                            TzTable.Currency|
                                            TzTable.CurrencyWorkFlow|
                                            TzTable.Service|
                                            TzTable.DocumentType|
                                            TzTable.UserClients;
                bool dataLoaded = false;

                ObbenixDB remoteDB = null;


                //Get data for a new template
                if (createedFromTemplate)
                {
                    //Find fiscal year ID
                    int serverFID = -1;
                    // The source defaults to the current database with FID -1; a template
                    // serverGUID switches to that client's database and FID.
                    ObbenixDB ServerDB = sqlHelper.DB;
                    if (serverGUID != Guid.Empty) {
                        ServerDB = sqlHelper.FindDB(serverGUID, out serverFID);
                    }

                    err = sqlHelper.InitSQL(ServerDB);
                    if (err != TzCommandError.NoError) return err;

                    TzDBManager cmd = sqlHelper.DBM;
                    cmd.Table = TzTable.FiscalYearTy;
                    cmd.SelFlt = cmd.SelFlt.Empty | TzFiscalYearFilter.Base;
                    cmd.Criteria.Add(TzFiscalYearFilter.clientID, TzSQLOperator.equal, serverFID, true);
                    // Descending order on changingDate makes row 0 the most recent fiscal year;
                    // with no rows fiscalYearFID stays -1.
                    cmd.Order.Add(TzFiscalYearFilter.changingDate, SortOrder.Descending);
                    TzDataTable fiscalYears = null;
                    err = cmd.dbSelect(out fiscalYears);
                    if (err != TzCommandError.NoError) return err;

                    if (fiscalYears.Rows.Count > 0) {
                        fiscalYearFID = fiscalYears.Rows[0].ID;
                    }

                    // Exports the source client's tables into ds without validation, scoped to its
                    // FID and the chosen fiscal year.
                    TzDataManager clientsDataManager = new TzDataManager(this, false)
                    {
                        withValidation = false,
                        clientID = serverFID,
                        fiscalYearID = fiscalYearFID
                    };

                    err = clientsDataManager.Export(settings, ds);
                    if (err != TzCommandError.NoError) return err;

                    dataLoaded = true;
                }
                else if (!string.IsNullOrEmpty(templateJson))
                {
                    using (StringReader srPackage = new StringReader(templateJson))
                    {
                        TzXmlReader.ReadXml(ds, srPackage);
                    }

                    // AllTableFilter XOR the export filter gives the tables outside the filter;
                    // each of them found in the package is removed.
                    foreach (TzTable t in TzTableProvider.Instance.AllTableFilter ^ settings.TableFilter)
                    {
                        TzTableInfo tInfo = TzTableProvider.Instance[t];

                        if (ds.Tables.Contains(tInfo.TableName))
                        {
                            ds.Tables.Remove(tInfo.TableName);
                        }
                    }

                    dataLoaded = true;
                }
                else
                {
                    // Bare path: the set's Client table is replaced by the prepared client row,
                    // and none of the cleanup below runs.
                    dataLoaded = false;
                    ds.Tables.Remove("Client");
                    if (client_att != null) ds.Tables.Add(client_att);
                }

                if (dataLoaded)
                {
                    //update Tz_Client
                    string tableName = TzTableProvider.Instance.GetTableName(IxtaVik.TzTable.Client);
                    DataTable dt = ds.Tables[tableName];

                    // The first client row is the base for the new client: addresses and URLs are
                    // blanked, the time-out and enabled fields are set to the SQL minimum date,
                    // and version, activation, lock and index fields are set afresh.
                    TzDataRow rClient = new TzDataRow(dt.Rows[0]);

                    rClient[IxtaVik.TzClientFilter.clientId].Value = clientID;
                    rClient[IxtaVik.TzClientFilter.description].Value = description;

                    rClient[IxtaVik.TzClientFilter.urlEnterprise].Value = string.Empty;
                    rClient[IxtaVik.TzClientFilter.urlMastersDB].Value = string.Empty;
                    rClient[IxtaVik.TzClientFilter.URLTempDB].Value = string.Empty;
                    rClient[IxtaVik.TzClientFilter.localAddress].Value = string.Empty;
                    rClient[IxtaVik.TzClientFilter.remoteAddress].Value = string.Empty;

                    rClient[IxtaVik.TzClientFilter.guiTimeOut].Value = IxtaVik.TzDataColumn.SqlMinDateTime;
                    rClient[IxtaVik.TzClientFilter.enabled].Value = IxtaVik.TzDataColumn.SqlMinDateTime;

                    rClient[IxtaVik.TzClientFilter.activationDate].Value = DateTime.Now;
                    rClient[IxtaVik.TzClientFilter.compatibilityLevel].Value = TzVersion.MinVersion.ToString();
                    rClient[IxtaVik.TzClientFilter.locked].Value = false;
                    rClient[IxtaVik.TzClientFilter.versionNo].Value = TzUtils.GetFileVersion();
                    rClient[IxtaVik.TzClientFilter.serverIndexDateTime].Value = DateTime.Now;
                    rClient[IxtaVik.TzClientFilter.GUID].Value = newClientGUID;

                    // Clearing before the export leaves exactly one client row, carrying the new
                    // GUID.
                    dt.Clear();
                    rClient.ExportToDataRow(dt);

                    //update Tz_FiscalYear
                    tableName = TzTableProvider.Instance.GetTableName(IxtaVik.TzTable.FiscalYearTy);
                    dt = ds.Tables[tableName];
                    // Only the first fiscal year row is kept, renamed and redated to the requested
                    // span; the other rows are dropped.
                    TzDataRow rfiscalYear = new TzDataRow(dt.Rows[0]);
                    rfiscalYear[TzFiscalYearFilter.fiscalYearName].Value = strFiscalYear;
                    rfiscalYear[TzFiscalYearFilter.changingDate].Value = firstDate.Date;
                    rfiscalYear[TzFiscalYearFilter.closingDate].Value = lastDate.Date;
                    rfiscalYear[TzFiscalYearFilter.dateFrom].Value = firstDate.Date;
                    rfiscalYear[TzFiscalYearFilter.dateUntil].Value = lastDate.Date;
                    rfiscalYear[TzFiscalYearFilter.pctOwnership].Value = false;
                    //set ID=-1 to create it!
                    rfiscalYear[TzFiscalYearFilter.ID].Value = -1;
                    var new_FiscalYearFIDs = new HashSet<int>();

                    //keep only the first
                    for (int i = 1; i < dt.Rows.Count; i++) {
                        // Row 0 is skipped, so this set holds only the IDs of discarded years, and
                        // the number ranges of the kept year survive the filter further down.
                        new_FiscalYearFIDs.Add((int)dt.Rows[i]["fiscalYearID"]);
                    }

                    dt.Clear();
                    rfiscalYear.ExportToDataRow(dt);

                    //update Tz_VATPeriod
                    tableName = TzTableProvider.Instance.GetTableName(IxtaVik.TzTable.VATPeriod);
                    dt = ds.Tables[tableName];

                    // Periods are sorted by start, and each one's dateUntil is set to the day
                    // before the next one starts, while the last keeps its loaded end. Starts on
                    // days 1, 91 and 400 give ends of 90 and 399, and the third keeps its own end.
                    var rows = dt.Select("", "dateFrom ASC");

                    var vatPeriods = new TzDataTable(IxtaVik.TzTable.VATPeriod);
                    for (int i = 0; i < rows.Length; i++)
                    {
                        var rw = new TzDataRow(rows[i]);

                        vatPeriods.Rows.Add(rw);

                        if (i > 0)
                        {
                            vatPeriods.Rows[i - 1][TzVATPeriodFrnFilter.dateUntil].Value = rw[TzVATPeriodFilter.dateFrom].DateValue.AddDays(-1);
                        }
                    }
                    
                    var new_VATPeriodFIDs = new HashSet<int>();
                    dt.Clear();
                    foreach (var r in vatPeriods.Rows)
                    {
                        // A period is kept when the year's first date lies in it, it lies within
                        // the year, or the year's last date lies in it. For a year spanning days
                        // 10 to 370 and the periods above, the first two are kept, and the third,
                        // starting at day 400, is dropped and its ID recorded.
                        DateTime vatPeriodStartDate = r[TzVATPeriodFilter.dateFrom].DateValue;
                        DateTime vatPeriodEndDate = r[TzVATPeriodFrnFilter.dateUntil].DateValue;

                        //The vat period is included in the fiscal year
                        if ((firstDate >= vatPeriodStartDate && firstDate <= vatPeriodEndDate) ||
                            (firstDate <= vatPeriodStartDate && lastDate >= vatPeriodEndDate) ||
                            (lastDate >= vatPeriodStartDate && lastDate <= vatPeriodEndDate))
                        {
                            //the startdate is after the first we move it
                            if (dt.Rows.Count == 0)

                            {
                                // Only the first kept period is changed, and its start only ever
                                // moves back to the year's first date; a period that starts
                                // earlier keeps its own start.
                                if (firstDate < vatPeriodStartDate)
                                {
                                    r[TzVATPeriodFilter.dateFrom].Value = firstDate;
                                }
                            }

                            r.ExportToDataRow(dt);
                        }
                        else
                        {
                            // IDs of dropped periods drive the VAT group cleanup further down.
                            new_VATPeriodFIDs.Add(r.ID);
                        }
                    }

                    //get to the first even if it's before the first date
                    if (dt.Rows.Count == 0 && vatPeriods.Rows.Count > 0)
                    {
                        // When no period overlaps the year, the earliest one is still kept and
                        // started at the year's first date, so the new client gets a VAT period
                        // whenever the source had any.
                        var r = vatPeriods.Rows[0];
                        r[TzVATPeriodFilter.dateFrom].Value = firstDate;
                        r.ExportToDataRow(dt);
                    }

                    //update Tz_NumRanges
                    tableName = TzTableProvider.Instance.GetTableName(IxtaVik.TzTable.NumRanges);
                    dt = ds.Tables[tableName];
                    // Number ranges of discarded fiscal years are removed; each remaining range
                    // restarts with lastNoAssigned set back to firstNo.
                    var nrs = new TzDataTable(dt);
                    dt.Clear();
                    foreach (var r in nrs)
                    {
                        if (!new_FiscalYearFIDs.Contains(r[TzNumRangeFilter.rangeYear].IntValue)) {
                            r[TzNumRangeFilter.lastNoAssigned].Value = r[TzNumRangeFilter.firstNo].Value;
                            r.ExportToDataRow(dt);
                        }
                    }

                    //Reset Account data
                    tableName = TzTableProvider.Instance.GetTableName(IxtaVik.TzTable.AccountGroup);
                    dt = ds.Tables[tableName];
                    // A missing table is skipped; every account group row is kept, but its prefix
                    // and postfix amounts are zeroed.
                    if (dt != null) {
                        var at = new TzDataTable(dt);
                        dt.Clear();
                        foreach (var r in at.Rows) {
                            r[TzAccountFilter.prefixAmount].Value = 0;
                            r[TzAccountFilter.postfixAmount].Value = 0;
                            r.ExportToDataRow(dt);
                        }
                    }

                    //Reset the UserClients table (since it depends from server level GUIDs)
                    tableName = TzTableProvider.Instance.GetTableName(IxtaVik.TzTable.UserClients);
                    dt = ds.Tables[tableName];
                    if (dt != null) {
                        // Only the first row for the current user is kept; with no match the table
                        // ends up empty.
                        DataRow[] keep = dt.Select("userFID = " + this.TZ_CI.UserID.ToString());
                        dt.Clear();
                        if (keep.Length > 0) {
                            dt.ImportRow(keep[0]);
                        }
                    }

                    //Reset VAT period groups
                    var new_VATGroupIDs = new HashSet<int>();
                    tableName = TzTableProvider.Instance.GetTableName(IxtaVik.TzTable.VATPeriodGroup);
                    var vatPeriodGroups = ds.Tables[tableName];
                    // Runs only when some periods were dropped: groups that point at a dropped
                    // period are removed and their IDs collected for the details step.
                    if (vatPeriodGroups != null && new_VATPeriodFIDs.Count > 0) {
                        var vpg = new TzDataTable(vatPeriodGroups);
                        vatPeriodGroups.Clear();

                        foreach (var r in vpg)
                        {
                            if (new_VATPeriodFIDs.Contains(r[TzVATPeriodGroupFilter.vatPeriodID].IntValue))
                                new_VATGroupIDs.Add(r.ID);
                            else
                            r.ExportToDataRow(vatPeriodGroups);
                        }
                    }

                    tableName = TzTableProvider.Instance.GetTableName(IxtaVik.TzTable.VATGroupDetail);
                    var vatGroupDetails = ds.Tables[tableName];
                    // Details are kept unless they belong to one of the groups removed above; this
                    // step is skipped when no group was removed.
                    if (vatGroupDetails != null && new_VATGroupIDs.Count > 0) {
                        var vgd = new TzDataTable(vatGroupDetails);
                        vatGroupDetails.Clear();
                        foreach (var r in vgd)
                        {
                            if (!new_VATGroupIDs.Contains(r[TzVATGroupDetailFilter.vatGroupID].IntValue))
                                r.ExportToDataRow(vatGroupDetails);
                        }
                    }
                }

                //Prepare global settings
                TzImportSettings importSettings = new TzImportSettings();

                // The import uses the same table filter, asks for no confirmation and has
                // ignoreErrors set.
                importSettings.TableFilter = settings.TableFilter;
                importSettings.ImportKind = TzImportKind.DataArchive;
                importSettings.withConfirmation = false;
                importSettings.ignoreErrors = true;

                // The target database is looked up in the cache by strServerDatabaseID; on a miss
                // it is built from that ID and given the credentials of its entry in the server
                // cache.
                remoteDB = sqlHelper.dbCache[strServerDatabaseID];
                if (remoteDB == null)
                {
                    remoteDB = ObbenixDB.FromID(strServerDatabaseID);
                    remoteDB.GetCredentialsFrom(sqlHelper.serverCache[remoteDB]);
                }

                //Do the import
                err = await ImportClientAsync(ds, remoteDB, importSettings);
                return err;
                //end using
            }
        }

        /// <summary>
        /// Lists the users assigned to the client whose GUID arrives in the one-row Client input.
        /// It reads the cached user-client rows instead of querying, sorts matches by trimmed user
        /// name, and returns only the userName column.
        /// </summary>
        internal TzCommandError bllGetAssignedUsers()
        {
            TzCommandError err = TzCommandError.NoError;

            err = CheckOnInputValues(ds_in, "Client", 1, "GUID", typeof(Guid));
            if (err != TzCommandError.NoError) return err;

            DataTable dt = ds_in.Tables["Client"];

            Guid clientGuid = (Guid)dt.Rows[0]["GUID"];

            var rows = from row in sqlHelper.UserClientCache.UserClients
                       where row[TzUserClientFrnFilter.userClientGUID].GuidValue == clientGuid
                       orderby row[TzUserClientFrnFilter.userName].StringTrimValue
                       select row;

            // Matching rows are gathered into a UserClients table so that Export can narrow the
            // output to the userName field.
            var tableIn = new TzDataTable(TzTable.UserClients);
            foreach (TzDataRow r in rows.ToList())
            {
                tableIn.Rows.Add(r);
            }

            AddOutTable(tableIn.Export(TzFilter.EmptyFilter | TzUserClientFrnFilter.userName), null, true);

            return err;
        }

        /// <summary>
        /// The wizard command only loads storages and clients through GetDBStoragesAndClients and
        /// passes on any error it returns.
        /// </summary>
        internal TzCommandError bllClientWizard()
        {
            TzCommandError err = TzCommandError.NoError;

            err = GetDBStoragesAndClients();
            if (err != TzCommandError.NoError) return err;

            return TzCommandError.NoError;
        }
    }
}
