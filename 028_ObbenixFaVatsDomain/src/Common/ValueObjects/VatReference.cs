
/*
 * Bundles tenant, VAT id, account, date, amount type and acquisition into one immutable record
 * compared by value.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record VatReference(
    TenantId Tenant,
    VatId Vat,
    AccountId Account,
    Date Date,
    AmountType AmountType,
    Acquisition Acquisition);
