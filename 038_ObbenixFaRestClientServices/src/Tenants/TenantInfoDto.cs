/*
 * Tenant details returned by the id-based tenant endpoint: name, address, VAT settings and a
 * read-only list of fiscal years.
 */
global using System.Collections.Generic;

namespace Obbenix.Fa.Rest.Client.Services.Tenants;

public record TenantInfoDto(
	string Name,
	string Zip,
	string City,
	string Street,
	bool VatSimplified,
	bool VatPaymentBased,
	string VatNumber,
	bool VatSwissRounded,
	IReadOnlyList<FiscalYear> FiscalYears);
