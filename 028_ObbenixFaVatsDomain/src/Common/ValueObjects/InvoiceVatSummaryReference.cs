namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

/// <summary>
/// Pairs a tenant with an invoice, and equality compares both parts.
/// </summary>
public record InvoiceVatSummaryReference(TenantId Tenant, InvoiceId Invoice);
