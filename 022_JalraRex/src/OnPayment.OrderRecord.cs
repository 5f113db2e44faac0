#if WINDOWS
#pragma warning disable IDE0044
#endif

using System;
using System.Collections;
using System.Collections.Generic;
using OBBENIX_ISO20022;
using Obbenix.Core.ISO20022.ISO20022;
using ObbenixBCL.ISO11649;
using ObbenixCommon.PaymentOrder;
using IxtaVik;
using IxtaVik.IBAN;
using IxtaVik.PaymentOrder;
using IxtaVik.Shared.Helpers;
using System.Data;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DirectDebit;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR;
using ObbenixDateHelper = IxtaVik.DateHelper;
using ObbenixPain008Settings = IxtaVik.PaymentOrder.Pain008Settings;
namespace JalraRex
{
    internal partial class OnPayment : SQLTransaction
    {
        private static List<TzCommandError> CreateOrderRecord(TzNetClient TZ_CI, decimal amount, string currencyCode, IPaymentOrderSettings orderSettings, DataRow drInvoice, MessageLine messageLine,
            TzPaymentOrderType orderType, ref int intSequenceNumber, TzDataRow drPaymentOrder, TzDataRow drPaymentOrderDetail, TzDataRow drPaymentOrderTransaction, ArrayList alPaymentList, DataTable dtPaymentRun,
            DataTable dtDefault, TzDataTable dtClient, TzDataTable dtClientBank, TzDataTable dtBankAccount, DataTable dtCHFCurrency, out TzPaymentType paymentType, bool isPF, bool isInstant)
        {
            ReceivablesOrderSettings_LSV orderSettingsLSV = orderSettings as ReceivablesOrderSettings_LSV;
            IPain001Settings pain001Settings = orderSettings as IPain001Settings;
            IPain008Settings pain008Settings = orderSettings as IPain008Settings;

            paymentType = 0;

            List<TzCommandError> errorReturn = new List<TzCommandError>();

            TzCommandError commandError = 0;

            int paymethodFID = (int)drInvoice["payMethodFID"];

            DataTable dtPaymethod = null;
            TzDBManager dbManager = new TzDBManager(TZ_CI, false, null);

            // Read the paymethod
            dbManager.Table = TzTable.PAYMETHOD;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzPayMethodFilter.Flt_paymeth_PKeyInt, TzSQLOperator.opEqual, paymethodFID, true);
            commandError = dbManager.dbSelect(out dtPaymethod);
            if (commandError != TzCommandError.NoError)
            {
                return new List<TzCommandError>() { commandError };
            }
            if (dtPaymethod.Rows.Count == 0)
            {
                return new List<TzCommandError>() { TzCommandError.ERR_invalidKey };
            }

            // Get the type of payment
            paymentType = (TzPaymentType)(int)dtPaymethod.Rows[0]["payTypeFID"];

            // check if the paymentType supported
            if (!PaymentTypeHelper.IsPaymethodSupported(paymentType))
            {
                return new List<TzCommandError>() { TzCommandError.PaymethodNotSupported };
            }

            // Check the debtor bank
            if (dtClientBank == null || dtClientBank.Rows.Count == 0)
            {
                return new List<TzCommandError>() { TzCommandError.ERR_bankMissing };
            }

            DataTable dtPayerBank = null;
            dbManager.Table = TzTable.BANK;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.FrnFlt = dbManager.FrnFlt.Empty | TzBankFrnFilter.Flt_bank_Potal;
            dbManager.Criteria.Add(TzBankFilter.Flt_bank_PKeyInt, TzSQLOperator.opEqual, (int)dtPaymethod.Rows[0]["bankFID"], true);
            commandError = dbManager.dbSelect(out dtPayerBank);
            if (commandError != TzCommandError.NoError)
            {
                return new List<TzCommandError>() { commandError };
            }
            if (dtPayerBank == null || dtPayerBank.Rows.Count == 0)
            {
                return new List<TzCommandError>() { TzCommandError.ERR_bankMissing };
            }

            // Check the Debtor
            DataTable dtDebtor = null;
            dbManager.Reset();
            dbManager.Table = TzTable.PARTY;
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzPartyFilter.Flt_party_CountryFIDKey | TzPartyFilter.Flt_party_Email | TzPartyFilter.Flt_party_City | TzPartyFilter.Flt_party_Address1 | TzPartyFilter.Flt_party_Address2 | TzPartyFilter.Flt_party_Zip | TzPartyFilter.Flt_party_Address3;
            dbManager.FrnFlt = dbManager.FrnFlt.Empty | TzPartyFrnFilter.Flt_party_MUserName | TzPartyFrnFilter.Flt_party_MPassword;
            dbManager.Criteria.Add(TzPartyFilter.Flt_party_PKeyInt, TzSQLOperator.opEqual, (int)drInvoice["partyFID"], true);
            commandError = dbManager.dbSelect(out dtDebtor);
            if (commandError != TzCommandError.NoError)
            {
                return new List<TzCommandError>() { commandError };
            }

            bool isEURoSwiss = true;
            string countryCode = string.Empty;
            if (dtPayerBank != null && dtPayerBank.Rows.Count > 0)
            {
                dbManager.Table = TzTable.COUNTRY;
                dbManager.SelFlt = dbManager.SelFlt.Empty | TzCountryFilter.Flt_country_CountryCode | TzCountryFilter.Flt_country_PKeyInt;
                dbManager.Criteria.Add(TzCountryFilter.Flt_country_PKeyInt, TzSQLOperator.opEqual, (int)dtDebtor.Rows[0]["countryFID"], true);
                DataTable dtCountry = null;
                commandError = dbManager.dbSelect(out dtCountry);
                if (commandError != TzCommandError.NoError)
                {
                    return new List<TzCommandError>() { commandError };
                }
                if ((int)dtPayerBank.Rows[0]["countryFID"] == -1)
                {
                    return new List<TzCommandError>() { TzCommandError.NoCountryAvailable };
                }

                countryCode = dtPayerBank.Rows[0]["countryCode"].ToString().Trim().ToUpper();

                if (!countryCode.Equals("CH", StringComparison.OrdinalIgnoreCase)
                    && !countryCode.Equals("LI", StringComparison.OrdinalIgnoreCase))
                {
                    isEURoSwiss = false;
                }
            }

            bool productionFlag = (bool)dtDefault.Rows[0]["useDebtorFreeInvoiceNum"];

            ISpecification specification = SpecificationHelper.GetSpecification(PublicSettingsSerializer.Deserialize(dtBankAccount.Rows[0][TzBankAccountFilter.Flt_bankacco_PubPayInstructions].StringTrimValue).Pain001Settings.SpecificationVersion);

            switch (orderType)
            {
                case TzPaymentOrderType.DTA:
                    if (dtBankAccount.Rows[0][TzBankAccountFilter.Flt_bankacco_DTAEntity].IntValue != 1)
                    {
                        return new List<TzCommandError>() { TzCommandError.ERR_businessDTAwanted };
                    }

                    if (paymentType == TzPaymentType.LSV)
                    {
                        TzLSVPlus875Record lsvRecord = new TzLSVPlus875Record(orderSettingsLSV.SenderID, orderSettingsLSV.CreatorID,
                            DateTime.Now, intSequenceNumber++, orderSettingsLSV.IsTest);

                        lsvRecord.DebtorAccount = (string)dtPaymethod.Rows[0]["accountNum"];
                        lsvRecord.DebtorAddress.Name = (string)dtDebtor.Rows[0]["name"];
                        lsvRecord.DebtorAddress.Street = (string)dtDebtor.Rows[0]["address1"];
                        lsvRecord.DebtorAddress.City = (string)dtDebtor.Rows[0]["city"];
                        lsvRecord.DebtorAddress.PostalCode = (string)dtDebtor.Rows[0]["zip"];
                        lsvRecord.DebtorBankCode = (string)dtPayerBank.Rows[0]["code"];
                        if (dtBankAccount.Rows[0][TzBankAccountFilter.Flt_bankacco_IBAN].StringTrimValue == string.Empty)
                        {
                            errorReturn.Add(TzCommandError.ERR_emptyIBAN);
                        }
                        lsvRecord.CreditorIBAN = dtBankAccount.Rows[0][TzBankAccountFilter.Flt_bankacco_IBAN].StringTrimValue;
                        lsvRecord.CreditorAddress.Name = dtClient.Rows[0][TzClientFilter.Flt_entity_Name1].StringTrimValue;
                        lsvRecord.CreditorAddress.PostalCode = dtClient.Rows[0][TzClientFilter.Flt_entity_Zip].StringTrimValue;
                        lsvRecord.CreditorAddress.City = dtClient.Rows[0][TzClientFilter.Flt_entity_City].StringTrimValue;
                        lsvRecord.CreditorAddress.Street = dtClient.Rows[0][TzClientFilter.Flt_entity_Address1].StringTrimValue;
                        lsvRecord.CreditorBankCode = dtClientBank.Rows[0][TzBankFilter.Flt_bank_Code].StringTrimValue;
                        if (orderSettingsLSV.PaymentType == TzLSVPPaymentType.LSVPlus && drInvoice["payslipCode"].ToString().Trim().Length != 27)
                        {
                            errorReturn.Add(TzCommandError.ERR_bank_esrWrongLength);
                        }
                        lsvRecord.PaymentType = orderSettingsLSV.PaymentType;
                        lsvRecord.ReferenceNum = drInvoice["payslipCode"].ToString();

                        if (productionFlag && drInvoice["freeInvoiceNum"].ToString().Trim() != string.Empty)
                        {
                            lsvRecord.InvoiceNum = drInvoice["freeInvoiceNum"].ToString().Trim();
                        }
                        else
                        {
                            lsvRecord.InvoiceNum = drInvoice["invoiceNum"].ToString().Trim();
                        }

                        string esrSubscriber = dtBankAccount.Rows[0][TzBankAccountFilter.Flt_bankacco_strPartyNum].StringTrimValue.ToString();
                        if (esrSubscriber == string.Empty && orderSettingsLSV.PaymentType == TzLSVPPaymentType.LSVPlus)
                        {
                            errorReturn.Add(TzCommandError.ERR_bankacco_esrAccountMissing);
                        }
                        lsvRecord.EsrPartyNum = esrSubscriber;

                        ((TzLSVPlusRecord)lsvRecord).Currency = currencyCode;
                        ((TzLSVPlusRecord)lsvRecord).Amount = amount;
                        lsvRecord.DueDate = (DateTime)dtPaymentRun.Rows[0]["docDate"];
                        lsvRecord.Message.Message1 = messageLine.Line1;
                        lsvRecord.Message.Message2 = messageLine.Line2;
                        lsvRecord.Message.Message3 = messageLine.Line3;
                        lsvRecord.Message.Message4 = messageLine.Line4;

                        if (errorReturn.Count > 0)
                        {
                            return errorReturn;
                        }
                        else
                        {
                            alPaymentList.Add(lsvRecord);
                        }

                    }
                    else
                    {
                        return new List<TzCommandError>() { TzCommandError.PayTypeIncorrect };
                    }
                    break;

                case TzPaymentOrderType.DTAPostal:
                    if (paymentType == TzPaymentType.LSV)
                    {
                        TzDirectDebitPostalRecord ddp = new TzDirectDebitPostalRecord();
                        ddp.Amount = amount;
                        ddp.Currency = currencyCode;
                        ddp.DebtorAddress.LastFirstName = (string)dtDebtor.Rows[0]["name"];
                        ddp.DebtorAddress.Street = (string)dtDebtor.Rows[0]["address1"];
                        ddp.DebtorAddress.City = (string)dtDebtor.Rows[0]["city"];
                        ddp.DebtorAddress.PostalCode = (string)dtDebtor.Rows[0]["zip"];
                        ddp.DebtorPostalAccount = PrepareAccountNum((string)dtPaymethod.Rows[0]["accountNum"], 9, "0");
                        ddp.Message.Message1 = messageLine.Line1;
                        ddp.Message.Message2 = messageLine.Line2;
                        ddp.Message.Message3 = messageLine.Line3;
                        ddp.Message.Message4 = messageLine.Line4;
                        ddp.OrdererAddress.LastFirstName = dtClient.Rows[0][TzClientFilter.Flt_entity_Name1].StringTrimValue;
                        ddp.OrdererAddress.PostalCode = dtClient.Rows[0][TzClientFilter.Flt_entity_Zip].StringTrimValue;
                        ddp.OrdererAddress.City = dtClient.Rows[0][TzClientFilter.Flt_entity_City].StringTrimValue;
                        ddp.OrdererAddress.Street = dtClient.Rows[0][TzClientFilter.Flt_entity_Address1].StringTrimValue;
                        ddp.ReferenceNumber = drInvoice["payslipCode"].ToString().Trim();

                        alPaymentList.Add(ddp);
                    }
                    else
                    {
                        return new List<TzCommandError>() { TzCommandError.PayTypeIncorrect };
                    }
                    break;


                case TzPaymentOrderType.Pain001:
                    intSequenceNumber++;

                    ICreditorPaymentDetail detail = new CreditorPaymentDetail();
                    detail.InstrId = TzPaymentOrderHelper.GetOrderTransactionID(drPaymentOrder, drPaymentOrderDetail, drPaymentOrderTransaction);
                    detail.EndToEndId = TzPaymentOrderHelper.GetOrderTransactionID(drPaymentOrder, drPaymentOrderDetail, drPaymentOrderTransaction);
                    detail.UETR = UuidHelper.GenerateString();
                    detail.Amount = amount;
                    detail.CurrencyCode = currencyCode;

                    bool isEURcurr = drInvoice["currencyCode"].ToString().Trim().ToUpper() == "EUR";
                    bool isCHFcurr = drInvoice["currencyCode"].ToString().Trim().ToUpper() == "CHF";

                    detail.ChrgBr = pain001Settings.ChargeBearer;

                    if (!isCHFcurr && isInstant)
                    {
                        return new List<TzCommandError>() { TzCommandError.PaymentInstantNotAllowed };
                    }

                    detail.PurposeType = ItemType.Code;
                    detail.Purpose = ((decimal)drInvoice["totalAmount"] >= 0) ? "CINV" : "CREN";

                    TzISOPaymentTypeAttribute localInstrument = TzAttributProvider.GetAttribute<TzISOPaymentTypeAttribute>(paymentType);
                    if (localInstrument != null)
                    {
                        detail.LclInstrm = localInstrument.Text;
                    }

                    detail.Cdtr.Nm = (string)dtDebtor.Rows[0]["name"];
                    List<TzCommandError> cdtrAdressErrors = FillPostalAddress(detail.Cdtr.PstlAdr, (string)dtDebtor.Rows[0]["address1"], (string)dtDebtor.Rows[0]["zip"], (string)dtDebtor.Rows[0]["city"], (string)dtDebtor.Rows[0]["countryCode"]);
                    if (cdtrAdressErrors.Count > 0)
                    {
                        return cdtrAdressErrors;
                    }

                    string bankAccount = (string)dtPaymethod.Rows[0]["accountNum"];

                    if (IBANNumber.CheckIBAN(bankAccount) == TzCommandError.OK)
                    {
                        bankAccount = bankAccount.Replace(" ", string.Empty);
                    }

                    switch (paymentType)
                    {
                        case TzPaymentType.Wire:
                            if (isInstant)
                            {
                                return new List<TzCommandError>() { TzCommandError.EURInstantPaymentSchemeUnsupported };
                            }
                            bool isIBANCreditor = FillBankAccount(detail.CdtrAcct, bankAccount);
                            if (!isEURoSwiss && !string.IsNullOrWhiteSpace(dtPayerBank.Rows[0]["swift"].ToString()))
                            {
                                // swift
                                detail.Bank.BICFI = dtPayerBank.Rows[0]["swift"].ToString();
                                // check SEPA
                                if (isEURcurr && isIBANCreditor && ServerServiceLocator.SepaCountryInfoHelper.IsSepaSupported(countryCode))
                                {
                                    detail.SvcLvl = "SEPA";
                                }
                            }
                            else
                            {
                                // clear number
                                detail.Bank.BC = (string)dtPayerBank.Rows[0]["code"];
                                // CH Code
                                detail.Bank.ClrSysId = "CHBCC";

                                if (isEURoSwiss && !isCHFcurr && !isEURcurr)
                                {
                                    detail.Bank.Nm = (string)dtPayerBank.Rows[0]["name"];
                                    List<TzCommandError> errorsBank = FillPostalAddress(detail.Bank.PstlAdr, (string)dtPayerBank.Rows[0]["address"], (string)dtPayerBank.Rows[0]["zipCode"], (string)dtPayerBank.Rows[0]["city"], (string)dtPayerBank.Rows[0]["countryCode"]);
                                    if (errorsBank.Count > 0)
                                    {
                                        return errorsBank;
                                    }
                                }
                            }

                            break;

                        case TzPaymentType.PaymentSlipQR:
                            if (!FillBankAccount(detail.CdtrAcct, bankAccount))
                            {   // must be iban for QR type
                                return new List<TzCommandError>() { TzCommandError.ERR_accoundIncorrect };
                            }
                            string payslipRef = drInvoice["payslipCode"].ToString().ToUpper().Trim();
                            decimal totalAmount = DataRowHelper.GetSafeValue(drInvoice, "totalAmount", 0m);
                            TzCommandError validationError = QrHelper.ValidateQrReference(bankAccount, payslipRef, totalAmount);
                            if (validationError != TzCommandError.NoError)
                            {
                                return new List<TzCommandError>() { validationError };
                            }
                            if (!string.IsNullOrEmpty(payslipRef))
                            {
                                // reference type and partry issuer to default
                                IStandartRemittanceInformation cstRemitList = new StandartRemittanceInformation();
                                cstRemitList.CdtrRefInf = new CreditorReferenceInformation();
                                specification.SetCreditorReferenceInformationType(cstRemitList.CdtrRefInf, payslipRef);
                                cstRemitList.CdtrRefInf.Ref = payslipRef;
                                detail.RmtInf.Strd.Add(cstRemitList);
                            }

                            detail.Bank.ClrSysId = "CHBCC";
                            detail.Bank.BC = (string)dtPayerBank.Rows[0]["code"];

                            break;

                        case TzPaymentType.WireEurope:
                            if (!FillBankAccount(detail.CdtrAcct, bankAccount))
                            {   // must be IBAN 
                                return new List<TzCommandError>() { TzCommandError.ERR_accoundIncorrect };
                            }
                            if (!isEURoSwiss && !string.IsNullOrWhiteSpace(dtPayerBank.Rows[0]["swift"].ToString()))
                            {
                                // check SEPA
                                if (isEURcurr && ServerServiceLocator.SepaCountryInfoHelper.IsSepaSupported(countryCode))
                                {
                                    detail.SvcLvl = "SEPA";
                                }
                                // swift
                                detail.Bank.BICFI = dtPayerBank.Rows[0]["swift"].ToString();
                            }
                            else
                            {
                                // clear number
                                detail.Bank.ClrSysId = "CHBCC";
                                detail.Bank.BC = (string)dtPayerBank.Rows[0]["code"];
                                if (isEURoSwiss && !isCHFcurr && !isEURcurr)
                                {
                                    detail.Bank.Nm = (string)dtPayerBank.Rows[0]["name"];
                                    List<TzCommandError> errorsSepaBank = FillPostalAddress(detail.Bank.PstlAdr, (string)dtPayerBank.Rows[0]["address"], (string)dtPayerBank.Rows[0]["zipCode"], (string)dtPayerBank.Rows[0]["city"], (string)dtPayerBank.Rows[0]["countryCode"]);
                                    if (errorsSepaBank.Count > 0)
                                    {
                                        return errorsSepaBank;
                                    }
                                }
                            }
                            break;

                        default:
                            return new List<TzCommandError>() { TzCommandError.PayTypeIncorrect };
                    }
                    if (detail.SvcLvl == "SEPA")
                    {
                        detail.ChrgBr = ChargeBearerTypeCode.SLEV;
                    }
                    if (detail.RmtInf.Strd.Count == 0)
                    {
                        detail.RmtInf.Ustrd.Add(messageLine.Line1);
                    }

                    alPaymentList.Add(detail);

                    break;

                case TzPaymentOrderType.Pain008:
                    switch (paymentType)
                    {
                        case TzPaymentType.LSV:
                        case TzPaymentType.ESR:
                            {
                                intSequenceNumber++;

                                IDebtorPaymentDetail detailDD = new DebtorPaymentDetail();

                                detailDD.InstrId = TzPaymentOrderHelper.GetOrderTransactionID(drPaymentOrder, drPaymentOrderDetail, drPaymentOrderTransaction);

                                if (isPF && paymentType == TzPaymentType.ESR)
                                {
                                    detailDD.EndToEndId = CreditorReference.CreateInvoiceRfReference((int)drInvoice["invoiceNum"], (int)drInvoice["partyNum"], 1);
                                }
                                else
                                {
                                    detailDD.EndToEndId = TzPaymentOrderHelper.GetOrderTransactionID(drPaymentOrder, drPaymentOrderDetail, drPaymentOrderTransaction);
                                }

                                detailDD.Amount = amount;
                                detailDD.CurrencyCode = currencyCode;
                                detailDD.MndtId = dtPaymethod.Rows[0]["mandanteID"].ToString();
                                detailDD.DtOfSgntr = (DateTime)dtPaymethod.Rows[0]["dateOfSigning"];

                                string invoiceCcy = drInvoice["currencyCode"].ToString().Trim().ToUpper();
                                string bankCcy = dtBankAccount.Rows[0][TzBankAccountFrnFilter.Flt_bankacco_PubCurrency].StringTrimValue;
                                DDPaymentOrderType ddType = paymentType == TzPaymentType.ESR ? (isPF ? DDPaymentOrderType.ProFormaESR : DDPaymentOrderType.ESR) : DDPaymentOrderType.Lsv;
                                commandError = TzPaymentOrderHelper.CheckDDPayment(bankCcy, invoiceCcy, ddType);
                                if (commandError != TzCommandError.NoError)
                                {
                                    return new List<TzCommandError>() { commandError };
                                }

                                detailDD.Dbtr.Nm = (string)dtDebtor.Rows[0]["name"];
                                List<TzCommandError> dbtrAdressErrors = FillPostalAddress(detailDD.Dbtr.PstlAdr, (string)dtDebtor.Rows[0]["address1"], (string)dtDebtor.Rows[0]["zip"], (string)dtDebtor.Rows[0]["city"], (string)dtDebtor.Rows[0]["countryCode"]);
                                if (dbtrAdressErrors.Count > 0)
                                {
                                    return dbtrAdressErrors;
                                }

                                detailDD.DbtrAgt.BC = dtPayerBank.Rows[0]["code"].ToString();
                                detailDD.DbtrAgt.BICFI = dtPayerBank.Rows[0]["swift"].ToString();

                                string debtorAccNum = (string)dtPaymethod.Rows[0]["accountNum"];
                                IBANNumber ibanDebtor = new IBANNumber(debtorAccNum);
                                if (IBANNumber.CheckIBAN(debtorAccNum) == TzCommandError.OK)
                                {
                                    debtorAccNum = debtorAccNum.Replace(" ", string.Empty);
                                }
                                if (!ibanDebtor.IsCorrect)
                                {
                                    if (paymentType != TzPaymentType.ESR)
                                    {
                                        detailDD.DbtrAcct.Id = debtorAccNum;
                                    }
                                    else
                                    {
                                        return new List<TzCommandError>() { TzCommandError.ACC_AccountcIsIncorrect };
                                    }
                                }
                                else
                                {
                                    detailDD.DbtrAcct.IBAN = debtorAccNum;
                                }

                                detailDD.RmtInf.Ustrd.Add(messageLine.Line1);
                                string docRefInvoiceNr = drInvoice["payslipCode"].ToString().Trim();
                                if (!string.IsNullOrWhiteSpace(docRefInvoiceNr) || (isPF && paymentType != TzPaymentType.LSV))
                                {
                                    if (docRefInvoiceNr != string.Empty ||
                                        (isPF && paymentType == TzPaymentType.ESR) ||
                                        (paymentType == TzPaymentType.LSV && !isPF && pain008Settings.DebtorInstrument == DebtorInstrument.None))
                                    {
                                        IDocumentInformation rfrdDocInf = new DocumentInformation();
                                        IStandartRemittanceInformation strd = new StandartRemittanceInformation();
                                        strd.RfrdDocInf.Add(rfrdDocInf);
                                        detailDD.RmtInf.Strd.Add(strd);
                                        if (isPF && paymentType == TzPaymentType.ESR)
                                        {
                                            if (!docRefInvoiceNr.StartsWith("RF", StringComparison.OrdinalIgnoreCase) || !CreditorReference.ValidateRfReference(docRefInvoiceNr))
                                            {
                                                return new List<TzCommandError>() { TzCommandError.ERR_invalidSSTRF };
                                            }
                                            else
                                            {
                                                rfrdDocInf.Ref = docRefInvoiceNr;
                                            }
                                        }
                                        else
                                        {
                                            if (!isPF)
                                            {
                                                if (docRefInvoiceNr.StartsWith("RF", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    if (!CreditorReference.ValidateRfReference(docRefInvoiceNr))
                                                    {
                                                        return new List<TzCommandError>() { TzCommandError.ERR_invalidSSTRF };
                                                    }
                                                    else
                                                    {
                                                        rfrdDocInf.Ref = docRefInvoiceNr;
                                                    }
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        ESRNumber esrNumber = new ESRNumber(docRefInvoiceNr, false);
                                                        rfrdDocInf.Ref = esrNumber.ReferenceNum;
                                                        rfrdDocInf.Prtry = "ESR";
                                                    }
                                                    catch (ESRException exC)
                                                    {
                                                        return new List<TzCommandError>() { exC.CommandError };
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                alPaymentList.Add(detailDD);
                            }
                            break;

                        default:
                            return new List<TzCommandError>() { TzCommandError.PayTypeIncorrect };
                    }

                    break;

                default:
                    return new List<TzCommandError>() { TzCommandError.PayTypeIncorrect };
            }

            return new List<TzCommandError>() { TzCommandError.NoError };
        }

        private static bool FillBankAccount(IAccount account, string bankAccount)
        {
            IBANNumber ibanDebtor = new IBANNumber(bankAccount);

            if (ibanDebtor.IsCorrect)
            {
                account.IBAN = bankAccount;
                return true;
            }
            else
            {
                account.Id = bankAccount;
                return false;
            }
        }

        private static List<TzCommandError> FillPostalAddress(IPostalAddress postalAssdess, string street, string zip, string city, string country)
        {
            List<TzCommandError> returnErrors = new List<TzCommandError>();
            if (string.IsNullOrWhiteSpace(country))
            {
                returnErrors.Add(TzCommandError.ERR_invalidCountryCode);
            }
            if (string.IsNullOrWhiteSpace(city))
            {
                returnErrors.Add(TzCommandError.ERR_cityMissing);
            }
            postalAssdess.Ctry = country;
            postalAssdess.PstCd = zip;
            postalAssdess.TwnNm = city;

            string strtNm = null;
            string bldgNb = null;
            if (AddressHelper.GetStreetNameAndNumber(street, out strtNm, out bldgNb))
            {
                postalAssdess.StrtNm = strtNm;
                postalAssdess.BldgNb = bldgNb;
            }
            else
            {
                postalAssdess.StrtNm = street;
            }
            return returnErrors;
        }
    }
}
