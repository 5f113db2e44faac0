/*
 * Applies an edited client record from the "Client" input table to the client's database and
 * returns a TzCommandError, where None means success. All steps share one TzDBManager and run in a
 * fixed order. First come input validation, a VAT-period guard and MandaLink cleanup. Next the
 * stored client row is loaded and the admin, name-uniqueness, DMS and licence checks run. When
 * data changed, the Client and IsDefault rows are written. Then comes a duplicate invoice-number
 * check, output of the reloaded client row, a cache refresh and notification of connected clients.
 * A failing step returns its error at once and the later steps do not run.
 */
using System;
using System.Data;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using NLog;
using Obbenix.Fa.Common.DeliveryNote;
using Obbenix.Fa.Legacy.Types.Shared;
using Obbenix.Fa.Legacy.Types.Shared.Dto;
using TelbeNix;
using IxtaVik;

using static JalraRex.Utils.Helpers.ClientHelper;
using JalraRex.MasterDB;
using Obbenix.Core.Constants;
namespace JalraRex
{
    public partial class TzNetClient
    {
        /// <summary>
        /// Reads its input from ds_in and writes each step's status into the err member.
        /// licenseService is used only when a licensed feature has to be activated.
        /// </summary>
        internal TzCommandError bllSaveClient(LicenseDataService licenseService)
        {
            // The same name selects the table validated by CheckInputValues and the table read
            // from ds_in, so both uses must stay in step.
            const string COMMAND = "Client";

            // Validates the columns of the Client input table against the listed names, types and
            // string lengths. Any non-None result is handed back unchanged. ignoreDmsSettings is
            // not in this list, which is why it is read conditionally below.
            if ((err = CheckInputValues(ds_in, COMMAND, 1,
                 new TzParameter("GUID", typeof(Guid)),
                 new TzParameter("countryFID", typeof(int)),
                 new TzParameter("currencyFID", typeof(int)),
                 new TzParameter("languageFID", typeof(int)),
                 new TzParameter("code", typeof(string), 10),
                 new TzParameter("name", typeof(string), 100),
                 new TzParameter("tag", typeof(string), 35),
                 new TzParameter("street", typeof(string), 35),
                 new TzParameter("zip", typeof(string), 35),

                 new TzParameter("city", typeof(string), 22),
                 new TzParameter("telephone", typeof(string), 22),
                 new TzParameter("person", typeof(string), 50),
                 new TzParameter("remarks", typeof(string), -1),
                 new TzParameter("vatNumber", typeof(string), MAX_LINE_BEFORE),
                 new TzParameter("vatRequired", typeof(bool)),
                 new TzParameter("vatSimplefied", typeof(bool)),
                 new TzParameter("vatAgreed", typeof(bool)),
                 new TzParameter("vatPaymentBased", typeof(bool)),
                 new TzParameter("isTemplate", typeof(bool)),

                 new TzParameter("useDebtorFreePartyNum", typeof(bool)),
                 new TzParameter("useDebtorFreeInvoiceNum", typeof(bool)),
                 new TzParameter("useCreditorFreePartyNum", typeof(bool)),
                 new TzParameter("useCreditorFreeInvoiceNum", typeof(bool)),
                 new TzParameter("incSalesInvFreeNum", typeof(bool)),
                 new TzParameter("incPurchaseInvFreeNum", typeof(bool)),
                 new TzParameter("showAllLastTransaction", typeof(bool)),
                 new TzParameter("updateRate", typeof(bool)),
                 new TzParameter("controlMDISO", typeof(bool)),
                 new TzParameter("autoDiscountCreditNote", typeof(bool)),

                 new TzParameter("useObbenixScan", typeof(bool)),
                 new TzParameter("removeDMS", typeof(bool)),
                 new TzParameter("useEInvoice", typeof(bool)),
                 new TzParameter("useDocuWare", typeof(bool)),

                 new TzParameter("isInvoiceAuthorized", typeof(bool)),
                 new TzParameter("dmsProvider", typeof(int)),
                 
                 new TzParameter("backupTS", typeof(DateTime)),
                 new TzParameter("lastTimestamp", typeof(DateTime))

                 )) != IxtaVik.TzCommandError.None)
            {
                // Nothing has been read or written yet, so a validation failure leaves the
                // database untouched.
                return err;
            }

            // The cached row is taken before any write so its code and name can be compared with
            // the refreshed cache at the end. It is looked up by the ClientGUID member, not by the
            // GUID in the input row.
            TzDataRow oldClientRow = sqlHelper.ClientCache[ClientGUID];

            // With no cached row the null-conditional access leaves oldCode, oldName and
            // oldVatRequired null.
            string oldCode = oldClientRow?[TzClientFilter.Code].StringTrimValue;
            string oldName = oldClientRow?[TzClientFilter.Name].StringTrimValue;
            // Kept as a nullable bool so the VAT guard below can pass "no cached value" to
            // HasFalse.
            bool? oldVatRequired = oldClientRow?[TzClientFilter.VATRequired].BooleanValue;

            // Logs the values from before this save; the end of the method logs again only if they
            // differ.
            TzServer.LogMessage("bllSaveClient", $"Current Client - Code: '{oldCode}', Name: '{oldName}'");

            // Initialization
            DataTable clientTable = ds_in.Tables[COMMAND];
            // Only the first input row is used; the wrapper gives filter-based access for
            // comparing it with the stored row.
            TzDataRow clientRow = new(clientTable.Rows[0]);
            // Null when the request carries no MandaLink table, which triggers deletion of all
            // links below.
            DataTable mandaTable = ds_in.Tables["MandaLink"];

            // These direct unboxing casts throw if a cell is DBNull or holds another type, so they
            // depend on the values that passed the checks above.
            Guid clientGUID = (Guid)clientTable.Rows[0]["GUID"];
            // The country, currency and language IDs are compared with the stored foreign fields
            // and later written to IsDefault.
            int countryFID = (int)clientTable.Rows[0]["countryFID"];
            int currencyFID = (int)clientTable.Rows[0]["currencyFID"];
            int languageFID = (int)clientTable.Rows[0]["languageFID"];
            // The next eight flags feed change detection and the IsDefault row, except the two
            // inc*FreeNum flags, which drive the duplicate-number check.
            bool updateRate = (bool)clientTable.Rows[0]["updateRate"];
            bool controlMDISO = (bool)clientTable.Rows[0]["controlMDISO"];
            bool autoDiscount = (bool)clientTable.Rows[0]["autoDiscountCreditNote"];
            bool useDebtorFreePartyNum = (bool)clientTable.Rows[0]["useDebtorFreePartyNum"];
            bool useDebtorFreeInvoiceNum = (bool)clientTable.Rows[0]["useDebtorFreeInvoiceNum"];
            bool useCreditorFreePartyNum = (bool)clientTable.Rows[0]["useCreditorFreePartyNum"];
            bool useCreditorFreeInvoiceNum = (bool)clientTable.Rows[0]["useCreditorFreeInvoiceNum"];
            bool incSalInvFreeNum = (bool)clientTable.Rows[0]["incSalesInvFreeNum"];
            bool incPurInvFreeNum = (bool)clientTable.Rows[0]["incPurchaseInvFreeNum"];
            // The column is optional. When it is absent the short-circuit skips the cast and the
            // value counts as false, so the DMS and licence block runs.
            bool ignoreDmsSettings = clientTable.Columns.Contains("ignoreDmsSettings") 
                && (bool)clientTable.Rows[0]["ignoreDmsSettings"];
            // Used only for the DMS name-in-use check.
            string clientName = (string)clientTable.Rows[0]["name"];

            int clientDBID;
            // FindDB maps the GUID to its database and an integer ID. clientDBID is the key for
            // every later query on Client, VATRate, MandaLink, UserClient and Invoice.
            ObbenixDB clientDB = sqlHelper.FindDB(clientGUID, out clientDBID);

            if (clientDB == null)
            {
                // No database for the GUID stops the save before any SQL is set up.
                return TzCommandError.DatabaseDoesNotExist;
            }
            
            // InitSQL must succeed before sqlHelper.DBM is used, so DBM is fetched only
            // afterwards.
            if ((err = sqlHelper.InitSQL(clientDB)) != TzCommandError.None)
            {
                return err;
            }
            // This single manager is reused for every query below. Each step sets its table and
            // criteria on it before calling dbSelect, dbUpdate or dbDelete.
            TzDBManager dbm = sqlHelper.DBM;

            // **********************************************************************************
            // Check if Client Has VAT and VAT settings are going to be change
            //***********************************************************************************
            if (clientRow[TzClientFilter.VATRequired].BooleanValue && TzIxtaVikHelper.HasFalse(oldVatRequired))
            {
                // Runs only when the incoming row has VAT required and HasFalse holds for the
                // cached old value. It selects this client's VAT rates with BusinessFID -1,
                // ordered by period start and period.
                dbm.Table = TzTable.VATRate;
                dbm.SelFlt = dbm.SelFlt.Empty | TzVATRateFilter.VATPeriodStart | TzVATRateFilter.VATPeriodEnd;
                dbm.FrnFlt = dbm.FrnFlt.Empty | TzVATRateFrnFilter.VATPeriodStart | TzVATRateFrnFilter.VATPeriod;
                dbm.Criteria.Add(TzVATRateFrnFilter.ClientFID, TzSQLOperator.Equal, clientDBID);
                dbm.Criteria.Add(TzVATRateFilter.BusinessFID, TzSQLOperator.Equal, -1);
                dbm.Order.Add(TzVATRateFrnFilter.VATPeriodStart);
                dbm.Order.Add(TzVATRateFrnFilter.VATPeriod);

                // A select failure is returned as is.
                if ((err = dbm.dbSelect(out TzDataTable dataTable)) != TzCommandError.None)
                {
                    return err;
                }
                // Any existing rate blocks the save before any write. Each rate adds one line with
                // the localized label, the start date as a short date and the VAT period, so two
                // rates give a two-line message attached under VATToBeChangedInsert.
                if (dataTable.Rows.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (TzDataRow dRow in dataTable.Rows)
                    {
                        sb.Append($@"{TzLocalization.CreateText(533719, "VAT Period")}: '{dRow[TzVATRateFrnFilter.VATPeriodStart].DateValue.ToShortDateString()}', {TzLocalization.CreateText(533097, "VAT")}: '{dRow[TzVATRateFrnFilter.VATPeriod].StringTrimValue}'{Environment.NewLine}");
                    }
                    AddErrorMessage(TzLocalization.GetEnumText(TzCommandError.VATToBeChangedInsert), sb.ToString());
                    return TzCommandError.VATToBeChangedInsert;
                }
            }

            // **********************************************************************************
            // Mandant einfuegen / loeschen
            // **********************************************************************************
            if (mandaTable == null)
            {
                // Loeschen aller Mandanten
                dbm.Table = TzTable.MandaLink;
                // Without a MandaLink input table, every MandaLink row whose MandaFID is this
                // client's ID is deleted. With the table present, this method leaves MandaLink
                // alone.
                dbm.Criteria.Add(TzMandaLinkFilter.MandaFID, TzSQLOperator.Equal, clientDBID);
                if ((err = dbm.dbDelete()) != TzCommandError.None)
                {
                    return err;
                }
            }

            // **********************************************************************************
            // In DB speichern
            // **********************************************************************************
            clientRow[TzClientFilter.UpdatedUserFID].Value = UserID;
            
            // Loads the stored client with all primary fields plus the listed foreign fields,
            // which hold the old settings compared below.
            dbm.Table = TzTable.Client;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzClientFrnFilter.CurrencyFID | TzClientFrnFilter.CountryFID | TzClientFrnFilter.LanguageFID | TzClientFrnFilter.UseDebtorFreeInvoiceNumber |
                    TzClientFrnFilter.ControlMandaISOData | TzClientFrnFilter.UpdateRates |
                    TzClientFrnFilter.AutomaticCreditNoteDiscount | TzClientFrnFilter.UseCreditorFreePartyNumber |
                    TzClientFrnFilter.UseDebtorFreePartyNumber | TzClientFrnFilter.UseCreditorFreeInvoiceNumber;
            // The client is matched by its database ID, not its GUID.
            dbm.Criteria.Add(TzClientFilter.ID, TzSQLOperator.Equal, clientDBID);
            TzDataTable dbTable = null;
            if ((err = dbm.dbSelect(out dbTable)) != TzCommandError.None)
            {
                return err;
            }
            // FindDB can succeed while the Client row is missing; that case also yields
            // DatabaseDoesNotExist.
            if (dbTable.Rows.Count == 0)
            {
                return TzCommandError.DatabaseDoesNotExist;
            }
            // dbRow keeps the values from before this save. The duplicate-number check still reads
            // them after the update, to detect flags switched from off to on.
            TzDataRow dbRow = dbTable.Rows[0];

            // Changing ignoreDmsSettings is allowed only for administrators (the user's group is
            // the Administrator group, as everywhere in the server).
            if (dbRow[TzClientFilter.IgnoreDmsSettings].BooleanValue != clientRow[TzClientFilter.IgnoreDmsSettings].BooleanValue)
            {
                // A non-admin is rejected only when the value actually differs; resending an
                // unchanged value passes for any user.
                if (!IsAdminUser())
                {
                    return TzCommandError.OnlyAdministratorsCanChangeIgnoreDmsSettings;
                }
            }

            // Kept for SwitchCurrencies and as the IsDefault fallback when no new currency is
            // given.
            int oldCurrencyFID = dbRow[TzClientFrnFilter.CurrencyFID].IntValue;
            // True if any of these stored settings differ from the input (&& binds tighter than
            // ||). A currency counts only when the new ID is positive: stored 3 with input 0 is
            // not a change, while stored 3 with input 5 is.
            bool questionChangedData =
                oldCurrencyFID != currencyFID && currencyFID > 0
                || dbRow[TzClientFrnFilter.CountryFID].IntValue != countryFID
                || dbRow[TzClientFrnFilter.LanguageFID].IntValue != languageFID
                || dbRow[TzClientFrnFilter.UseDebtorFreeInvoiceNumber].BooleanValue != useDebtorFreeInvoiceNum
                || dbRow[TzClientFrnFilter.UseDebtorFreePartyNumber].BooleanValue != useDebtorFreePartyNum
                || dbRow[TzClientFrnFilter.UseCreditorFreeInvoiceNumber].BooleanValue != useCreditorFreeInvoiceNum
                || dbRow[TzClientFrnFilter.UseCreditorFreePartyNumber].BooleanValue != useCreditorFreePartyNum
                || dbRow[TzClientFrnFilter.UpdateRates].BooleanValue != updateRate
                || dbRow[TzClientFrnFilter.AutomaticCreditNoteDiscount].BooleanValue != autoDiscount
                || dbRow[TzClientFrnFilter.ControlMandaISOData].BooleanValue != controlMDISO;

            // The field-by-field comparison runs only if the settings above showed no change.
            if (!questionChangedData)
            {
                // Compares every primary field except GUID, UpdatedTimestamp and LastLogin.
                // UpdatedUserFID was already set to the current user, so a save by a different
                // user than the last updater counts as a change.
                foreach (TzClientFilter field in (new TzFilter(clientRow.TableInfo.FilterPrimary) ^ TzClientFilter.GUID ^ TzClientFilter.UpdatedTimestamp ^ TzClientFilter.LastLogin))
                {
                    // Value.Equals compares the boxed values, so the types as well as the contents
                    // must match.
                    if (!clientRow[field].Value.Equals(dbRow[field].Value))
                    {
                        // The first differing field is enough, so the loop stops there.
                        questionChangedData = true; break;
                    }
                }
            }

            if (questionChangedData)
            {
                // The name check happens only for changed data.
                string originalName = dbRow[TzClientFilter.Name].StringTrimValue;
                string newName = clientRow[TzClientFilter.Name].StringTrimValue;

                // A change of case alone, such as "Acme" to "acme", skips the uniqueness check.
                if (!newName.EqualNoCase(originalName))
                {
                    // If CheckName returns a name other than newName, ignoring case, the name
                    // counts as taken and the save is refused.
                    string nextNewName = sqlHelper.ClientCache.CheckName(newName);
                    if (!newName.EqualNoCase(nextNewName))
                    {
                        return TzCommandError.ClientCodeAlreadyUsed;
                    }
                }
            }

            // Stays true when ignoreDmsSettings skips the DMS block, so the no-licence error below
            // cannot arise then.
            bool isDmsSettingsValid = true;
            if (!ignoreDmsSettings)
            {
                // SaveClientConfig runs before any licence decision and reports the new DMS
                // configuration and whether its settings are valid; an error from it is returned
                // directly.
                if ((err = SaveClientConfig(clientDBID, true, out DMSManager old, out DMSManager @new, out isDmsSettingsValid)) != TzCommandError.None)
                {
                    return err;
                }
                
                // The requested feature switches come from the input row and are written to the
                // group's UserClient rows below.
                bool enableBarcode = (bool)clientTable.Rows[0]["useObbenixScan"];
                bool enableEInvoice = (bool)clientTable.Rows[0]["useEInvoice"];
                bool enableDocuWare = (bool)clientTable.Rows[0]["useDocuWare"];
                int dmsProvider = (int)clientTable.Rows[0]["dmsProvider"];
                // Logs the requested feature flags.
                TzServer.LogMessage(nameof(TzNetClient) + "." + nameof(bllSaveClient), $"Settings retreived for feature: useObbenixScan={enableBarcode}," +
                    $"useEInvoice={enableEInvoice},useDocuWare={enableDocuWare}," +
                    $"{nameof(dmsProvider)}={dmsProvider}");

                // All returns true for an empty provider list. That case never matters here,
                // because the licence choice below needs isDMSUsed, which requires at least one
                // provider.
                bool isOnlyObbenixArchive = @new is { } && @new.Providers.All(p => p.Type == DMSType.ObbenixArchive);
                TzServer.LogMessage(nameof(TzNetClient) + "." + nameof(bllSaveClient), $"{nameof(isOnlyObbenixArchive)}={isOnlyObbenixArchive}");

                bool isDMSUsed = @new is {  } && @new.Providers.Count > 0; // if no provider is available, it's considered as client is configured as not required DMS
                TzServer.LogMessage(nameof(TzNetClient) + "." + nameof(bllSaveClient), $"{nameof(isDMSUsed)}={isDMSUsed}");

                // do not allow saving if client name is already used by another client
                if (isDMSUsed)
                {
                    // The name-in-use check applies only to clients with a DMS provider.
                    if ((err = OnTransactionFileManager.CheckClientNameIsUsed(this, clientName, clientDBID)) != TzCommandError.None)
                        return err;
                }
                

                // Reads the Group of the current user (TZ_CI.UserID). The lowercased group from
                // the first row selects the licence file.
                dbm.Table = TzTable.UserAccount;
                dbm.SelFlt = dbm.SelFlt.Empty | TzUserAccountFilter.Group;
                dbm.Criteria.Add(TzUserAccountFilter.ID, TzSQLOperator.Equal, TZ_CI.UserID);
                if ((err = dbm.dbSelect(out TzDataTable email)) != TzCommandError.None)
                {
                    return err;
                }

                string groupFileName = TzLicenseManager.GetFileNameByGroup( email.Rows[0][TzUserAccountFilter.Group].StringTrimValue.ToLower() );

                // The licence instance supplies the four Licensed flags tested below and the
                // client-dependent items counted later.
                TzLicenseInstance licInst = new TzLicenseInstance(groupFileName);

                var useArchiveLicense = false;
                var usePrintLicense = false;
                ITzServerLicenseItem clientPrintLicense = licInst.AllLicenseItems[TzLicenseItemType.PelvaTorPrint] as ITzServerLicenseItem;
                ITzServerLicenseItem scanLicense = licInst.AllLicenseItems[TzLicenseItemType.ObbenixScan] as ITzServerLicenseItem;
                ITzServerLicenseItem eInvoiceLicense = licInst.AllLicenseItems[TzLicenseItemType.ObbenixIDP] as ITzServerLicenseItem;
                ITzServerLicenseItem dmsObbenixArchive = licInst.AllLicenseItems[TzLicenseItemType.DMSObbenixArchive] as ITzServerLicenseItem;
                // The first matching case wins. Scan or e-invoice licensed and enabled with
                // archive-only DMS takes neither licence. Otherwise an archive licence with
                // archive-only DMS takes the archive licence, else a print licence takes print.
                // With none of these and invalid settings the save fails. Without DMS both flags
                // stay false.
                if (isDMSUsed)
                {
                    if (((scanLicense.Licensed && enableBarcode) || (eInvoiceLicense.Licensed && enableEInvoice)) && isOnlyObbenixArchive)
                    {
                        useArchiveLicense = false;
                        usePrintLicense = false;
                    }
                    else if (dmsObbenixArchive.Licensed && isOnlyObbenixArchive)
                    {
                        // Example: archive-only DMS, scan licensed but disabled, e-invoice
                        // unlicensed and archive licensed ends here.
                        useArchiveLicense = true;
                        usePrintLicense = false;
                    }
                    else if (clientPrintLicense.Licensed)
                    {
                        useArchiveLicense = false;
                        usePrintLicense = true;
                    }
                    else if (!isDmsSettingsValid)
                    {
                        // With valid settings and no matching licence the save goes on with both
                        // licence flags false.
                        return TzCommandError.NoLicenseAvailableForDmsUsage;
                    }
                }

                // update last update
                clientRow[TzClientFilter.UpdatedTimestamp].Value = DateTime.Now;
                // Set only inside this block; when ignoreDmsSettings is set, both timestamps keep
                // the values sent in the input row.
                clientRow[TzClientFilter.LastLogin].Value = DateTime.Now;

                // Reads the current user's own UserClient row for this client before the group
                // update. Its flags are the "before" values for the admin and activation checks.
                dbm.Table = TzTable.UserClient;
                dbm.SelFlt = dbm.SelFlt.Empty | TzUserClientFilter.ID | 
                    TzUserClientFilter.ObbenixScan | TzUserClientFilter.ObbenixIDP | TzUserClientFilter.ObbenixDW | TzUserClientFilter.PelvaTorPrint | TzUserClientFilter.ObbenixObbenixArchive;
                dbm.Criteria.Add(TzUserClientFilter.ClientFID, TzSQLOperator.Equal, clientDBID);
                dbm.Criteria.Add(TzUserClientFilter.UserFID, TzSQLOperator.Equal, TZ_CI.UserID);
                if ((err = dbm.dbSelect(out TzDataTable userClients)) != TzCommandError.None)
                {
                    return err;
                }

                // First update the user client records of the group!
                TzDataRow updateRow = new TzDataRow(TzTable.UserClient);
                // updateRow carries only the five feature and licence flags that are written
                // group-wide.
                updateRow[TzUserClientFilter.ObbenixScan].Value = enableBarcode;
                updateRow[TzUserClientFilter.ObbenixIDP].Value = enableEInvoice;
                updateRow[TzUserClientFilter.ObbenixDW].Value = enableDocuWare;
                updateRow[TzUserClientFilter.PelvaTorPrint].Value = usePrintLicense;
                updateRow[TzUserClientFilter.ObbenixObbenixArchive].Value = useArchiveLicense;

                dbm.DataRow = updateRow;
                // Licence checking is switched off around this write and switched back on right
                // after it.
                dbm.CheckLicense = false;
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzUserClientFilter.ObbenixScan | TzUserClientFilter.ObbenixIDP | TzUserClientFilter.ObbenixDW | TzUserClientFilter.PelvaTorPrint | TzUserClientFilter.ObbenixObbenixArchive;
                dbm.Criteria.Add(TzUserClientFilter.ClientFID, TzSQLOperator.Equal, clientDBID);
                // Applies the flags to every user of the group on this client, not only to the
                // current user.
                dbm.Criteria.Add(TzUserClientFilter.UserFID, TzSQLOperator.In, TzCriteriaFilter.UserGroupUsers);
                dbm.SetParam(TzFieldParam.TimestampUser, TZ_CI.UserID);
                if ((err = dbm.dbUpdate()) != TzCommandError.None)
                {
                    return err;
                }
                dbm.CheckLicense = true;

                // Any flag that differs from the user's previous row needs AdministratorClient
                // access. The comparison uses userClients, which was read before the update above.
                if ((enableBarcode != userClients.Rows[0][TzUserClientFilter.ObbenixScan].BooleanValue
                    || enableEInvoice != userClients.Rows[0][TzUserClientFilter.ObbenixIDP].BooleanValue
                    || enableDocuWare != userClients.Rows[0][TzUserClientFilter.ObbenixDW].BooleanValue
                    || usePrintLicense != userClients.Rows[0][TzUserClientFilter.PelvaTorPrint].BooleanValue
                    || useArchiveLicense != userClients.Rows[0][TzUserClientFilter.ObbenixObbenixArchive].BooleanValue)
                    && !TZ_CI.Access(TzAccessArea.CLIENT, TzAccessMethod.AdministratorClient))
                {
                    return TzCommandError.OnlyAdministratorsCanChangeLicenses; 
                }

                // Now check the license for Other Users and see if there is any Error to perform.

                if ((enableBarcode && !userClients.Rows[0][TzUserClientFilter.ObbenixScan].BooleanValue)
                    || (enableEInvoice && !userClients.Rows[0][TzUserClientFilter.ObbenixIDP].BooleanValue)
                    || (enableDocuWare && !userClients.Rows[0][TzUserClientFilter.ObbenixDW].BooleanValue)
                    || (usePrintLicense && !userClients.Rows[0][TzUserClientFilter.PelvaTorPrint].BooleanValue)
                    || (useArchiveLicense && !userClients.Rows[0][TzUserClientFilter.ObbenixObbenixArchive].BooleanValue))
                {
                    // Activation is needed only for a flag switched from false to true; switching
                    // a feature off never activates anything.
                    if (email.Rows.Count > 0)
                    {
                        // metadata is shared by ref across the activation calls and is filled by a
                        // failing call for GenerateActivationError.
                        ActivationErrorMetadata metadata = null;
                        // Scan is activated only when the print licence was not chosen. Activation
                        // runs in the order Scan, DW, IDP, Print, Archive, and the first failure
                        // stops the rest.
                        if (!usePrintLicense && enableBarcode && !userClients.Rows[0][TzUserClientFilter.ObbenixScan].BooleanValue)
                        {
                            if ((err = EncryptedLicenseDataManager.ActivateFeatures(licenseService, licInst, TzLicenseItemType.ObbenixScan, ref metadata))
                                != TzCommandError.None)
                            {
                                return GenerateActivationError(this, err, metadata);
                            }
                        }
                        if (enableDocuWare && !userClients.Rows[0][TzUserClientFilter.ObbenixDW].BooleanValue)
                        {
                            if ((err = EncryptedLicenseDataManager.ActivateFeatures(licenseService, licInst, TzLicenseItemType.ObbenixDW, ref metadata)) 
                                != TzCommandError.None)
                            {
                                return GenerateActivationError(this, err, metadata);
                            }
                        }
                        if (enableEInvoice && !userClients.Rows[0][TzUserClientFilter.ObbenixIDP].BooleanValue)
                        {
                            if ((err = EncryptedLicenseDataManager.ActivateFeatures(licenseService, licInst, TzLicenseItemType.ObbenixIDP, ref metadata))
                                != TzCommandError.None)
                            {
                                return GenerateActivationError(this, err, metadata);
                            }
                        }
                        if (usePrintLicense && !userClients.Rows[0][TzUserClientFilter.PelvaTorPrint].BooleanValue)
                        {
                            if ((err = EncryptedLicenseDataManager.ActivateFeatures(licenseService, licInst, TzLicenseItemType.PelvaTorPrint, ref metadata))
                                != TzCommandError.None)
                            {
                                return GenerateActivationError(this, err, metadata);
                            }
                        }
                        if (useArchiveLicense && !userClients.Rows[0][TzUserClientFilter.ObbenixObbenixArchive].BooleanValue)
                        {
                            if ((err = EncryptedLicenseDataManager.ActivateFeatures(licenseService, licInst, TzLicenseItemType.DMSObbenixArchive, ref metadata))
                                != TzCommandError.None)
                            {
                                return GenerateActivationError(this, err, metadata);
                            }
                        }

                        // For each client-dependent item, counts the distinct other clients of the
                        // same group (case-insensitive) that have the item enabled in
                        // UserClientCache. That cache is refreshed only at the end, so the count
                        // reflects state from before this save, and this client is excluded to
                        // avoid counting its old flags.
                        foreach (ITzServerLicenseItem li in licInst.GetAllLicenseItemsValues())
                        {
                            if (li is TzClientDependentLicenseItem clientLicense)
                            {
                                int clientsActivated =
                                    (from uc in sqlHelper.UserClientCache.AsEnumerable()
                                     where String.Compare(uc[TzUserClientFrnFilter.GroupID].StringTrimValue, licInst.GroupName, StringComparison.OrdinalIgnoreCase) == 0
                                           && uc[clientLicense.FieldEnum].BooleanValue
                                           && uc[TzUserClientFrnFilter.ClientGUID].GuidValue != clientGUID
                                     select uc[TzUserClientFrnFilter.ClientGUID].GuidValue)
                                    .Distinct().Count();

                                // This client adds one if its new flags enable the item. Example:
                                // RestrictionCount 3 with three other clients active gives 4,
                                // which exceeds 3 and fails with Count 4.
                                if (updateRow[clientLicense.FieldEnum].BooleanValue) clientsActivated++;
                                if (clientsActivated > clientLicense.RestrictionCount)
                                {
                                    return GenerateActivationError(this, TzCommandError.NoAditionalClientsAvailable, new ActivationErrorMetadata { Count = clientsActivated, ItemType = clientLicense.Type });
                                }
                            }
                        }
                    }
                }
            }

            // perform update on client table
            // check for updated client data.
            if (questionChangedData)
            {
                // Client columns are written only when the change detection above found a
                // difference.
                dbm.DataRow = clientRow;
                dbm.UpdFlt = dbm.UpdFlt.All ^
                        TzClientFilter.ID ^ //cannot be updated / ID is part of WHERE clause
                        TzClientFilter.GUID ^ //cannot be updated
                        TzClientFilter.ControlMandaISOData ^ //cannot be updated / value is migrated to IsDefaults table
                        TzClientFilter.UpdateRates ^ //cannot be updated / value is migrated to IsDefaults table 
                        TzClientFilter.AutomaticCreditNoteDiscount ^ //cannot be updated / value is migrated to IsDefaults table 
                        TzClientFilter.CreatedTimestamp ^ //cannot be updated
                        TzClientFilter.CreatedUserFID; //cannot be updated
                dbm.Criteria.Add(TzClientFilter.ID, TzSQLOperator.Equal, clientDBID);
                // The current user is passed as the timestamp user for this update.
                dbm.SetParam(TzFieldParam.TimestampUser, TZ_CI.UserID);
                if ((err = dbm.dbUpdate()) != TzCommandError.None)
                {
                    return err;
                }

                // Called whenever a positive currency is given, even if it equals the stored one;
                // zero or negative skips the switch.
                if (currencyFID > 0 && (err = SwitchCurrencies(clientRow.ID, oldCurrencyFID, currencyFID)) != TzCommandError.None)
                {
                    return err;
                }

                // The IsDefault row receives the settings that the Client update excludes. A
                // non-positive input currency falls back to the stored one, so input 0 with stored
                // 7 writes 7.
                TzDataRow isDefaultRowData = new TzDataRow(TzTable.IsDefault);
                isDefaultRowData[TzIsDefaultFilter.CountryFID].Value = countryFID;
                isDefaultRowData[TzIsDefaultFilter.LanguageFID].Value = languageFID;
                isDefaultRowData[TzIsDefaultFilter.CurrencyFID].Value = currencyFID > 0 ? currencyFID : oldCurrencyFID;
                isDefaultRowData[TzIsDefaultFilter.UseDebtorFreePartyNumber].Value = useDebtorFreePartyNum;
                isDefaultRowData[TzIsDefaultFilter.UseDebtorFreeInvoiceNumber].Value = useDebtorFreeInvoiceNum;
                isDefaultRowData[TzIsDefaultFilter.UseCreditorFreePartyNumber].Value = useCreditorFreePartyNum;
                isDefaultRowData[TzIsDefaultFilter.UseCreditorFreeInvoiceNumber].Value = useCreditorFreeInvoiceNum;
                isDefaultRowData[TzIsDefaultFilter.DoUpdateRates].Value = updateRate;
                isDefaultRowData[TzIsDefaultFilter.ControlMandaISOData].Value = controlMDISO;
                isDefaultRowData[TzIsDefaultFilter.AutomaticCreditNoteDiscount].Value = autoDiscount;

                dbm.Table = TzTable.IsDefault;
                dbm.DataRow = isDefaultRowData;
                dbm.UpdFlt = dbm.UpdFlt.Empty |
                    TzIsDefaultFilter.CountryFID |
                    TzIsDefaultFilter.CurrencyFID |
                    TzIsDefaultFilter.LanguageFID |
                    TzIsDefaultFilter.UseDebtorFreeInvoiceNumber |
                    TzIsDefaultFilter.UseDebtorFreePartyNumber |
                    TzIsDefaultFilter.UseCreditorFreeInvoiceNumber |
                    TzIsDefaultFilter.UseCreditorFreePartyNumber |
                    TzIsDefaultFilter.DoUpdateRates |
                    TzIsDefaultFilter.ControlMandaISOData |
                    TzIsDefaultFilter.AutomaticCreditNoteDiscount;
                // This row is keyed by clientRow.PKey rather than clientDBID.
                dbm.Criteria.Add(TzIsDefaultFilter.ClientFID, TzSQLOperator.Equal, clientRow.PKey.IntValue);
                DataTable isDefaultTable = null;
                if ((err = dbm.dbUpdate(out isDefaultTable)) != TzCommandError.None)
                {
                    return err;
                }
            }

            // we have to reload the table again, otherwise bad values in specific columns are used!
            dbm.Table = TzTable.Client;
            // This reloaded table becomes the output row; dbRow still holds the pre-update values
            // used for the free-number flags.
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.All;
            dbm.Criteria.Add(TzClientFilter.ID, TzSQLOperator.Equal, clientDBID);
            dbTable = null;
            // The current user is passed as the timestamp user for this select.
            dbm.SetParam(TzFieldParam.TimestampUser, TZ_CI.UserID);
            if ((err = dbm.dbSelect(out dbTable)) != TzCommandError.None)
            {
                return err;
            }

            // **********************************************************************************
            // Check free invoice numbers for duplicates
            // **********************************************************************************
            const int SALES_INVOICE = 2;
            const int PURCHASE_INVOICE = 3;
            // The check runs only when a flag goes from off in the stored row to on in the input.
            // A flag that is already on is not rechecked.
            bool checkPurchaseInvoices = incPurInvFreeNum && !dbRow[TzClientFilter.IncPurchaseInvFreeNumber].BooleanValue;
            bool checkSalesInvoices = incSalInvFreeNum && !dbRow[TzClientFilter.IncSalesInvFreeNumber].BooleanValue;
            if (checkPurchaseInvoices || checkSalesInvoices)
            {
                TzDataTable invoiceTable = null;
                dbm.Table = TzTable.Invoice;
                dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.PartyFID | TzInvoiceFilter.InvoiceNumber;
                dbm.Criteria.Add(TzInvoiceFilter.ClientFID, TzSQLOperator.Equal, clientDBID);
                // A type criterion is added only when exactly one kind is checked. With both
                // checked, all non-deleted invoices of the client are read.
                if (checkPurchaseInvoices && !checkSalesInvoices)
                {
                    dbm.Criteria.Add(TzInvoiceFilter.InvoiceType, TzSQLOperator.Equal, PURCHASE_INVOICE);
                }
                else if (!checkPurchaseInvoices && checkSalesInvoices)
                {
                    dbm.Criteria.Add(TzInvoiceFilter.InvoiceType, TzSQLOperator.Equal, SALES_INVOICE);
                }
                dbm.Criteria.Add(TzInvoiceFilter.Deleted, TzSQLOperator.Equal, false);
                if ((err = dbm.dbSelect(out invoiceTable)) != TzCommandError.None)
                {
                    return err;
                }

                TzCharacterNumberArray salesNumbers = new TzCharacterNumberArray();
                TzCharacterNumberArray purchaseNumbers = new TzCharacterNumberArray();
                TzErrorProtocol errorProtocol = new TzErrorProtocol(TzTable.Invoice);
                foreach (TzDataRow invoiceRow in invoiceTable.Rows)
                {
                    // Any type other than PURCHASE_INVOICE is collected with the sales numbers,
                    // which matters when both kinds are read.
                    TzCharacterNumberArray numbers = invoiceRow[TzInvoiceFilter.InvoiceType].IntValue == PURCHASE_INVOICE ? purchaseNumbers : salesNumbers;
                    // Numbers are compared after trimming and only within the same kind. A repeat
                    // is logged against its row, while a first occurrence is recorded.
                    if (numbers.Contains(invoiceRow[TzInvoiceFilter.InvoiceNumber].StringTrimValue))
                    {
                        errorProtocol.Add(new TzErrorItem(TzCommandError.DuplicateInvoiceNumber, invoiceRow));
                    }
                    else
                    {
                        numbers.Add(invoiceRow[TzInvoiceFilter.InvoiceNumber].StringTrimValue);
                    }
                    // Scanning stops once the protocol holds more than 1000 entries, that is at
                    // 1001.
                    if (errorProtocol.Count > 1000)
                    {
                        break;
                    }
                }
                if (errorProtocol.Count > 0)
                {
                    // The duplicates go out as a table and the save is reported as failed,
                    // although the Client and IsDefault updates above have already run.
                    AddOutTable(errorProtocol.ToDataTable(), null, true);
                    return TzCommandError.InvoiceNumbersNotUnique;
                }
            }

            // Returns the client row as reloaded after the writes.
            AddOutTable(dbTable);

 
            // Selects all UserClient rows of this client GUID with AutoSetDBID on; they are used
            // to refresh the user-client cache.
            dbm.Table = TzTable.UserClient;
            dbm.AutoSetDBID = true;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.All;
            dbm.Criteria.Add(TzUserClientFrnFilter.ClientGUID, TzSQLOperator.Equal, clientGUID);
            TzDataTable dt;

            if ((err = dbm.dbSelect(out dt)) != TzCommandError.None)
            {
                return err;
            }

            // Any non-zero result counts as failure; a zero result carries on and is also what the
            // method finally returns.
            err = Utils.Helpers.ClientHelper.RefreshClientCache(this, clientGUID);
            if ((ushort)err != 0) return err;

            // Puts the UserClient rows just read into the cache that the licence count uses.
            sqlHelper.UserClientCache.Refresh(dt, false);
            

            // Reads the refreshed cache under the same key as at the start, so the two log entries
            // compare like with like.
            TzDataRow refreshedOldClientRow = sqlHelper.ClientCache[ClientGUID];

            string newCode = refreshedOldClientRow?[TzClientFilter.Code].StringTrimValue;
            string newClientName = refreshedOldClientRow?[TzClientFilter.Name].StringTrimValue;

            // The plain string comparison is case-sensitive and treats null as a value, so an
            // entry that appears after the refresh also logs.
            if (newCode != oldCode || newClientName != oldName)
            {
                TzServer.LogMessage(nameof(bllSaveClient), $"Code: '{newCode}', Name: '{newClientName}'");
            }

            // Send Notification to all connected clients!
            foreach (INetClient nc in Server.FindClientsByClientGUID(clientGUID))
            {
                nc.SendGlobalClients(this);
            }

            // err holds the zero result of the cache refresh at this point.
            return err;
        }
    }
}
