/*
 * Query for one tenant's VAT group periods, up to a required end date, with an optional start date
 * that may be null.
 */
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Vats;

public record GetAllVatGroupsQuery : TenantQueryBase<IReadOnlyList<VatGroupPeriodDto>>
{
  public GetAllVatGroupsQuery(Guid tenantId, DateOnly? dateFrom, DateOnly dateUntil)
    : base(tenantId)
  {
    DateFrom = dateFrom;
    DateUntil = dateUntil;
  }

  public DateOnly? DateFrom { get; }

  public DateOnly DateUntil { get; }
}
