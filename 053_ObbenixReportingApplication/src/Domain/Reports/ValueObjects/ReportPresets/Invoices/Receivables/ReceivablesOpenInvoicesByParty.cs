/*
 * By-party variant of the receivables open-invoices preset.
 */
namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Receivables;

/// <summary>
/// Inherits every setting and hook unchanged from ReceivablesOpenInvoices.
/// </summary>
internal class ReceivablesOpenInvoicesByParty : ReceivablesOpenInvoices;
