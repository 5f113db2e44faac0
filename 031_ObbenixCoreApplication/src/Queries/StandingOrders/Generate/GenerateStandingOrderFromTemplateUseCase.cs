/*
 * Builds a standing order proposal from an existing invoice used as a template. The invoice is
 * loaded by id. Its fields are copied into a domain StandingOrderInvoice, with the text built by
 * InvoiceText.WithPlaceHolder from the invoice's text and number.
 * StandingOrder.GenerateFromTemplate then combines that invoice with the fiscal date range, order
 * type, periodicity and recurrence count. The domain result is mapped to a DTO with the localizer.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Providers.FiscalYears;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.StandingOrders;
using Obbenix.Core.Common.DTO.StandingOrders;
using Obbenix.Core.Common.Localization;
using Obbenix.Core.Domain.StandingOrders;

namespace Obbenix.Core.Application.Queries.StandingOrders.Generate
{
  public class GenerateStandingOrderFromTemplateUseCase : IGenerateStandingOrderFromTemplateUseCase
  {
    IInvoiceRepository _repository;
    IFiscalYearsProvider _fiscalYearsProvider;
    private readonly ITextLocalizer _localizer;

    public GenerateStandingOrderFromTemplateUseCase(IInvoiceRepository repository, IFiscalYearsProvider fiscalYearsProvider, ITextLocalizer localizer)
    {
      _repository = repository;
      _fiscalYearsProvider = fiscalYearsProvider;
      _localizer = localizer ?? throw new ArgumentNullException(nameof(localizer));
    }

    public async Task<Common.DTO.StandingOrders.StandingOrder?> Generate(Guid templateInvoiceId, Common.DTO.StandingOrders.OrderType orderType, Common.DTO.StandingOrders.Periodicity periodicity, int invoiceCount, CancellationToken cancellationToken)
    {
      var invoices = await _repository.Get(new Guid[] { templateInvoiceId }, cancellationToken); // template invoice can be in bank account soll account, but may be in personAccount as well, so search whole document
      // SingleOrDefault throws if the repository returns more than one invoice. If it returns
      // none, the result is null, which leads to the ArgumentException below.
      var invoice = invoices.SingleOrDefault();

      if (invoice == null)
      {
        throw new ArgumentException($"Can't find invoice {templateInvoiceId}");
      }

      var dateRange = await DateRangeProvider.GetDataRange(_fiscalYearsProvider, cancellationToken);

      Domain.StandingOrders.StandingOrderInvoice templateInvoice = new Domain.StandingOrders.StandingOrderInvoice
      (
        invoice.Id,
        invoice.PersonRole,
        invoice.ReferenceNumber,
        invoice.Date,
        InvoiceText.WithPlaceHolder(invoice.Text, invoice.InvoiceNum),
        invoice.TotalAmount,
        invoice.Paid
      );

      // The DTO enum values are cast to int and looked up by id in the domain OrderType and
      // Periodicity. This lookup works only while both enums share numeric ids with the domain
      // types.
      return StandingOrderMapper.Map(Domain.StandingOrders.StandingOrder.GenerateFromTemplate
      (
        dateRange,
        templateInvoice,
        Domain.StandingOrders.OrderType.OfId((int)orderType!),
        Domain.StandingOrders.Periodicity.OfId((int)periodicity!),
        Recurrences.Of(invoiceCount!)
      ), _localizer);
    }
  }
}
