/*
 * Applies one bulk edit to a set of general-ledger postings through the legacy client. A validator
 * requires a tenant, at least one posting ID and at least one new value. The handler reuses one
 * TzDBManager, re-pointing its Table, column filters and criteria before each dbSelect. It loads
 * the requested postings, every posting of their transactions, the transactions with their
 * invoices, payments and payment runs, and account and VAT lookups. It edits rows in memory and
 * imports the five loaded tables through TzDataManager.Import.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JalraRex.Action.Reports.VAT;
using JalraRex.Action.Reports.VAT.VatCalulators;
using JalraRex.Action.Reports.VAT.VatCalulators.Model;
using JalraRex.Action.Transaction;
using IxtaVik;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using JalraRex;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;
public sealed class MassChangeCommandValidator : AbstractValidator<MassChangeCommand>
{
  public MassChangeCommandValidator(IStringLocalizer<MassChangeCommandValidator> localizer)
  {
    RuleFor(query => query.TenantId).NotEmpty().WithMessage(localizer["TenantId is mandatory"]);
    RuleFor(query => query.PostingIds).NotEmpty().WithMessage(localizer["Postings Ids should not be empty"]);
    // NewDate counts as a change only when it has a value, and the other four properties count
    // whenever they are non-null, so a request carrying only a tenant and posting IDs is rejected.
    RuleFor(query => query)
      .Must(query => query.NewDate.HasValue || query.NewVatCode != null || query.NewAccountCode != null || query.NewDocGroup != null || query.NewText != null)
      .WithMessage(localizer["At least one property should be to change."]);
  }
}

/// <summary>
/// Implementation of <see cref="IRequestHandler{TRequest, TResponse}"/> for <see cref="MassChangeCommand"/>.
/// </summary>
internal sealed class MassChangeCommandHandler : IRequestHandler<MassChangeCommand, Unit>
{
  /// <summary>
  /// Legacy connection that supplies the client ID used to scope the queries, and the client cache.
  /// </summary>
  private readonly TzNetClient _netClient;

  /// <summary>
  /// Initializes a new instance of the <see cref="MassChangeCommandHandler"/> class.
  /// </summary>
  /// <param name="netClient"> Information about legacy service.</param>
  public MassChangeCommandHandler(TzNetClient netClient)
  {
    _netClient = netClient;
  }

  /// <summary>
  /// Handler method for <see cref="MassChangeCommand"/>.
  /// Applies the requested changes to the selected postings and their transactions.
  /// </summary>
  /// <param name="request">Instance of <see cref="MassChangeCommand"/> class.</param>
  /// <param name="cancellationToken">Cancellation token.</param>
  /// <returns><see cref="Unit"/>.</returns>
  public Task<Unit> Handle(
    MassChangeCommand request,
    CancellationToken cancellationToken)
  {
    TzDBManager postingMan = new(_netClient, false, null);
    // The client row supplies the two VAT-calculation flags that are later passed to
    // SetPostingVatRate.
    TzDataRow clientRow = _netClient.sqlHelper.ClientCache[_netClient.ClientGUID];

    postingMan.Table = TzTable.POSTING;
    // The first pass reads only the transaction reference of the requested postings, restricted to
    // the current client and to rows whose IsPRO flag is false; duplicate IDs are removed before
    // the IN list is built.
    postingMan.SelFlt = postingMan.SelFlt.Empty | TzPostingFilter.postingDocTransID;
    postingMan.Criteria.Add(TzPostingFilter.postingID, TzSQLOperator.opInGuidList,
      request.PostingIds.Distinct().ToArray());
    postingMan.Criteria.Add(TzPostingFrnFilter.postingFrnClientRef, TzSQLOperator.opEqint, _netClient.ClientID);
    postingMan.Criteria.Add(TzPostingFrnFilter.postingFrnIsPRO, TzSQLOperator.opEqbool, false);
    postingMan.dbSelect(out TzDataTable? postings).ThrowExceptionIfError();

    if (postings.Rows.Count == 0)
      throw new NotFoundException("Posting", string.Join(", ", request.PostingIds));

    // Several requested postings can share a transaction, so the IDs are de-duplicated; for
    // example, two requested postings of one four-posting transaction give one ID here.
    var transIds = postings!.Rows.Cast<TzDataRow>().Select(x => x[TzPostingFilter.postingDocTransID].GuidValue).Distinct().ToArray();

    postingMan.Table = TzTable.POSTING;
    postingMan.SelFlt = postingMan.SelFlt.All;
    // This reloads every posting of those transactions with all columns, not only the requested
    // ones, so whole transactions go to the import; in the example it yields four rows, and only
    // the two requested rows are edited below.
    postingMan.Criteria.Add(TzPostingFilter.postingDocTransID, TzSQLOperator.opInGuidList, transIds);
    postingMan.dbSelect(out postings).ThrowExceptionIfError();

    // The transactions and their invoices, payments and payment runs are loaded for the same IDs
    // so that they travel in the DataSet together with the edited postings.
    postingMan.Table = TzTable.TRANSACTION;
    postingMan.SelFlt = postingMan.SelFlt.All;
    postingMan.FrnFlt = postingMan.FrnFlt.Empty;
    postingMan.Criteria.Add(TzTransactionFilter.transactionID, TzSQLOperator.opInGuidList, transIds);
    postingMan.Criteria.Add(TzTransactionFrnFilter.transactionFrnClientRef, TzSQLOperator.opEqint, _netClient.ClientID);
    postingMan.Criteria.Add(TzTransactionFilter.transactionIsPRO, TzSQLOperator.opEqbool, false);
    postingMan.dbSelect(out TzDataTable? trans).ThrowExceptionIfError();

    postingMan.Table = TzTable.INVOICE;
    postingMan.SelFlt = postingMan.SelFlt.All;
    postingMan.FrnFlt = postingMan.FrnFlt.Empty;
    postingMan.Criteria.Add(TzInvoiceFilter.invoiceTransactionID, TzSQLOperator.opInGuidList, transIds);
    postingMan.Criteria.Add(TzInvoiceFilter.invoiceClientRef, TzSQLOperator.opEqint, _netClient.ClientID);
    postingMan.Criteria.Add(TzInvoiceFilter.invoiceIsPRO, TzSQLOperator.opEqbool, false);
    postingMan.dbSelect(out TzDataTable? invoices).ThrowExceptionIfError();

    postingMan.Table = TzTable.PAYMENT;
    postingMan.SelFlt = postingMan.SelFlt.All;
    postingMan.FrnFlt = postingMan.FrnFlt.Empty;
    postingMan.Criteria.Add(TzPaymentFilter.paymentTransactionID, TzSQLOperator.opInGuidList, transIds);
    postingMan.Criteria.Add(TzPaymentFrnFilter.paymentFrnClientRef, TzSQLOperator.opEqint, _netClient.ClientID);
    postingMan.Criteria.Add(TzPaymentFrnFilter.paymentFrnIsPRO, TzSQLOperator.opEqbool, false);
    postingMan.dbSelect(out TzDataTable? payments).ThrowExceptionIfError();

    postingMan.Table = TzTable.PAYMENTRUN;
    postingMan.SelFlt = postingMan.SelFlt.All;
    postingMan.FrnFlt = postingMan.FrnFlt.Empty;
    postingMan.Criteria.Add(TzPaymentRunFilter.paymentrunTransactionID, TzSQLOperator.opInGuidList, transIds);
    postingMan.Criteria.Add(TzPaymentRunFrnFilter.paymentrunFrnClientRef, TzSQLOperator.opEqint, _netClient.ClientID);
    postingMan.Criteria.Add(TzPaymentRunFrnFilter.paymentrunFrnIsPRO, TzSQLOperator.opEqbool, false);
    postingMan.dbSelect(out TzDataTable? paymentRuns).ThrowExceptionIfError();

    postingMan.Table = TzTable.ACCOUNT;
    postingMan.SelFlt = postingMan.SelFlt.Empty | TzAccountFilter.accountID;
    postingMan.FrnFlt = postingMan.FrnFlt.Empty | TzAccountFrnFilter.accountFrnCode;
    postingMan.Criteria.Add(TzAccountFrnFilter.accountFrnClientRef, TzSQLOperator.opEqint, _netClient.ClientID);

    postingMan.dbSelect(out TzDataTable? accounts).ThrowExceptionIfError();
    // Accounts are looked up by trimmed code, ignoring case, so a requested "a100" matches a
    // stored "A100 "; ToDictionary throws if two codes collide under that comparison.
    var accountCodeDict = accounts!.Rows.Cast<TzDataRow>().ToDictionary(x => x[TzAccountFrnFilter.accountFrnCode].StringTrimValue, StringComparer.OrdinalIgnoreCase);

    postingMan.Table = TzTable.VAT;
    postingMan.SelFlt = postingMan.SelFlt.Empty | TzVATFilter.vatID | TzVATFilter.vatRate;
    postingMan.Criteria.Add(TzVATFilter.vatClientRef, TzSQLOperator.opEqint, _netClient.ClientID);
    postingMan.dbSelect(out TzDataTable? vats).ThrowExceptionIfError();

    // The VAT lookup is keyed by the trimmed vatRate column, and NewVatCode is matched against
    // that value.
    var vatCodeDict = vats!.Rows.Cast<TzDataRow>().ToDictionary(x => x[TzVATFilter.vatRate].StringTrimValue, StringComparer.OrdinalIgnoreCase);

    VatPeriodsCollection vatCollection = new(new VatPeriodsFinder(postingMan, _netClient.ClientID));

    // Date and document group are written on each loaded transaction, which means every
    // transaction owning a requested posting; the date is stored as midnight of the requested day.
    if (request.NewDate.HasValue || request.NewDocGroup != null)
    {
      foreach (TzDataRow row in trans!.Rows)
      {
        if (request.NewDate.HasValue)
        {
          row[TzTransactionFilter.transactionDate].Value = request.NewDate.Value.ToDateTime(TimeOnly.MinValue);
        }
        if (request.NewDocGroup != null)
        {
          row[TzTransactionFilter.transactionDocGrID].Value = request.NewDocGroup;
        }
      }
    }

    // Only the requested postings are edited; the other postings of the same transactions pass
    // through unchanged.
    HashSet<Guid> postingIdsSet = new(request.PostingIds);

    foreach (TzDataRow row in postings!.Rows)
    {
      if (postingIdsSet.Contains(row.Guid))
      {

        if (request.NewVatCode != null)
        {
          if (vatCodeDict.TryGetValue(request.NewVatCode, out var vatRow))
          {
            // The rate is resolved per posting because it depends on that posting's type, date and
            // entry date, looked up through the VAT periods.
            var vatRate = PostingHelper.GetVatRate(vatCollection, (TzPostingType)row[TzPostingFilter.postingType].IntValue, row[TzPostingFrnFilter.postingFrnDate].DateValue,
              row[TzPostingFrnFilter.postingFrnEntryDate].DateValue,
              vatRow[TzVATFilter.vatID].IntValue, vatRow[TzVATFilter.vatRate].StringTrimValue);

            // How the rate is stored depends on the client's VAT-calculation and without-sign
            // flags.
            PostingHelper.SetPostingVatRate(clientRow[TzClientFilter.clientIsVatCalculation].BooleanValue, clientRow[TzClientFilter.clientIsVatCalcWithoutSign].BooleanValue, row, vatRate);
            row[TzPostingFilter.postingVatClassRef].Value = vatRow.ID;
          }
          else
            TzCommandErrorExtensions.ThrowException(TzCommandError.erCmdVAT_NotFound);

        }
        if (request.NewAccountCode != null)
        {
          // On a match, the posting takes the ID of the account with that code; an unknown code
          // leads to erCmdACC_NotFound.
          if (accountCodeDict.TryGetValue(request.NewAccountCode, out TzDataRow? account))
          {
            row[TzPostingFilter.postingAccountID].Value = account.ID;
          }
          else
            TzCommandErrorExtensions.ThrowException(TzCommandError.erCmdACC_NotFound);
        }

        if (request.NewText != null)
        {
          row[TzPostingFilter.postingText].Value = request.NewText;
        }
      }
    }

    using DataSet ds = new();
    // All five loaded tables, edited or not, go into one DataSet for a single partial import whose
    // filter names the TRANSACTION table.
    postings.ExportToDataSet(ds);
    trans.ExportToDataSet(ds);
    invoices.ExportToDataSet(ds);
    payments.ExportToDataSet(ds);
    paymentRuns.ExportToDataSet(ds);

    new TzDataManager(_netClient, true).Import(TzImportKind.ikPartialSpecifiedByDsImport,
       TzFilter.EmptyFilter | TzTable.TRANSACTION, ds, false).ThrowExceptionIfError();
    // The work runs synchronously, so an already completed task is returned.
    return Task.FromResult(Unit.Value);
  }
}
