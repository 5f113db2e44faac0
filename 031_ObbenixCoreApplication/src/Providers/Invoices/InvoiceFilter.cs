/*
 * Carries the criteria for finding invoices. Value date, person role and both amounts are
 * non-nullable, so they always have a value. Reference, party and invoice identifiers are nullable
 * and can be left unset.
 */
using System;
using Obbenix.Core.Domain.Shared.ValueObjects;

namespace Obbenix.Core.Application.Providers.Invoices;

public class InvoiceFilter
{
    public DateTime ValueDate { get; set; }
    public PersonRole PersonRole { get; set; }
    public string? ReferenceNumber { get; set; }
    public string? PartyName { get; set; }
    public int? PartyNumber { get; set; }
    public string? FreePartyNumber { get; set; }
    public int? InvoiceNumber { get; set; }
    public string? FreeInvoiceNumber { get; set; }
    public decimal Amount { get; set; }
    public decimal AmountFc { get; set; }
}
