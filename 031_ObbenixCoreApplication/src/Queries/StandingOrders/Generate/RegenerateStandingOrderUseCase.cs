/*
 * Recomputes a standing order from edited values and the invoices it already has, without reading
 * any repository. The nullable inputs become domain values: an accounting amount built from
 * amount, foreign amount, exchange rate and currency, plus order type, periodicity and recurrence
 * count. StandingOrder.Regenerate combines these with the fiscal date range and the existing
 * invoices mapped to domain form. The result is mapped back to a DTO.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Providers.FiscalYears;
using Obbenix.Core.Application.Services.StandingOrders;
using Obbenix.Core.Common.DTO.StandingOrders;
using Obbenix.Core.Common.Localization;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Domain.StandingOrders;

namespace Obbenix.Core.Application.Queries.StandingOrders.Generate
{
  public class RegenerateStandingOrderUseCase : IRegenerateStandingOrderUseCase
  {
    IFiscalYearsProvider _fiscalYearsProvider;
    private readonly ITextLocalizer _localizer;

    public RegenerateStandingOrderUseCase(IFiscalYearsProvider fiscalYearsProvider, ITextLocalizer localizer)
    {
      _fiscalYearsProvider = fiscalYearsProvider;
      _localizer = localizer ?? throw new ArgumentNullException(nameof(localizer));
    }

    public async Task<Common.DTO.StandingOrders.StandingOrder?> Generate(Common.DTO.StandingOrders.OrderType? orderType, Common.DTO.StandingOrders.Periodicity? periodicity, int? invoiceCount, DateTime? startDate, decimal? amount, decimal? foreignAmount, 
      decimal? exchangeRate, string? currencycode, Common.DTO.StandingOrders.StandingOrderInvoice[] existingInvoices, CancellationToken cancellationToken)
    {
      // amount, invoiceCount, orderType and periodicity must have values, since unwrapping a null
      // nullable throws InvalidOperationException. foreignAmount and exchangeRate may be null and
      // are passed along as they are.
      var accAmount = AccountingAmountBuilder.Create().WithAmount(amount!.Value).WithForeignAmount(foreignAmount).WithExchangeRate(exchangeRate, null).OfCurrency(currencycode!).Build();
      DateRange dateRange = await DateRangeProvider.GetDataRange(_fiscalYearsProvider, cancellationToken);
      Domain.StandingOrders.OrderType domainOrderType = Domain.StandingOrders.OrderType.OfId((int)orderType!);
      Domain.StandingOrders.Periodicity domainPeriodicity = Domain.StandingOrders.Periodicity.OfId((int)periodicity!);
      Recurrences recurrences = Recurrences.Of(invoiceCount!.Value);

      // A missing startDate is passed as null rather than replaced by a default Date.
      return StandingOrderMapper.Map(Domain.StandingOrders.StandingOrder.Regenerate(dateRange, domainOrderType, domainPeriodicity, recurrences, startDate.HasValue ? (Date)startDate.Value : null, accAmount!,
        existingInvoices.Select(i => StandingOrderMapper.Map(i, _localizer)).ToArray()), _localizer);
    }
  }
}
