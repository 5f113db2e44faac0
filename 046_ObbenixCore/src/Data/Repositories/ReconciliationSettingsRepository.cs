/*
 * Builds InvoicePaymentSettings for the current client from the client's stored configuration XML
 * and its Client row. Get looks up both rows by the id from IClientContextAccessor and extracts
 * the ESR settings node. It passes that node with the client to ParseSettings, which turns each
 * child element's value attribute into a typed field. When the node is absent, a default
 * InvoicePaymentSettings is returned.
 */
using System.Globalization;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Obbenix.Core.Application;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.Invoices.Dto;
using Obbenix.Core.Data.Model;
using Obbenix.Core.Infrastructure;
using Obbenix.Core.Infrastructure.Helpers;

namespace Obbenix.Core.Data.Repositories
{
    internal class ReconciliationSettingsRepository(ObbenixContext context, IClientContextAccessor clientContext) : IReconciliationSettingsRepository
    {
        private readonly ObbenixContext _context = context ?? throw new ArgumentNullException(nameof(context));
        private readonly IClientContextAccessor _clientContext = clientContext ?? throw new ArgumentNullException(nameof(clientContext));

        public async Task<InvoicePaymentSettings> Get(CancellationToken cancellationToken)
        {
            // SingleAsync throws when no row or more than one matches, so a missing IsDefault or
            // Client record fails here rather than yielding defaults.
            var isDefault = await _context.IsDefault.SingleAsync(d => d.ClientFID == _clientContext.ClientId, cancellationToken);
            var client = await _context.Clients.SingleAsync(c => c.ClientID == _clientContext.ClientId, cancellationToken);
            var Config = ConfigHelper.ExtractXml(isDefault.ClientConfig);
            // If ExtractXml yields null, the null-conditional call also yields null, which leads
            // to the default settings below.
            var pmtSettingsNode = Config?.SelectSingleNode("/ObbenixConfig/PelvaTor.TzClientConfig/ESRSettings/IxtaVik.ESR.ESRSettings");

            if (pmtSettingsNode != null)
            {
                return ParseSettings(client, pmtSettingsNode);
            }

            return new InvoicePaymentSettings();
        }

        private InvoicePaymentSettings ParseSettings(Client client, System.Xml.XmlNode node)
        {
            // Only TrimInvoiceFreeNumber tolerates a missing element or attribute; any other
            // missing one throws NullReferenceException. Numbers use the invariant culture, so
            // "0.05" parses whatever the thread culture, and malformed text throws
            // FormatException.
            return new InvoicePaymentSettings
            {
                UseReferenceNumber = ParseBool(node["UseReferenceNumber"].Attributes["value"].Value),

                InvoiceNumLength = Int32.Parse(node["InvoiceNumLength"].Attributes["value"].Value, CultureInfo.InvariantCulture),
                InvoiceNumIndex = Int32.Parse(node["InvoiceNumIndex"].Attributes["value"].Value, CultureInfo.InvariantCulture),

                TrimInvoiceFreeNumber = ParseBool(node["TrimInvoiceFreeNumber"]?.Attributes["value"]?.Value),

                UseInvoiceFreeNumber = ParseBool(node["UseInvoiceFreeNumber"].Attributes["value"].Value),

                PartyNumIndex = Int32.Parse(node["PartyNumIndex"].Attributes["value"].Value, CultureInfo.InvariantCulture),
                PartyNumLength = Int32.Parse(node["PartyNumLength"].Attributes["value"].Value, CultureInfo.InvariantCulture),

                TrimPartyFreeNumber = ParseBool(node["TrimPartyFreeNumber"].Attributes["value"].Value),
                UsePartyFreeNumber = ParseBool(node["UsePartyFreeNumber"].Attributes["value"].Value),

                ToleranceDays = Int32.Parse(node["ToleranceDays"].Attributes["value"].Value, CultureInfo.InvariantCulture),

                ToleranceDiscount = Decimal.Parse(node["DiscountToleranceAmount"].Attributes["value"].Value, CultureInfo.InvariantCulture),

                ToleranceWriteOff = Decimal.Parse(node["WriteOffToleranceAmount"].Attributes["value"].Value, CultureInfo.InvariantCulture),

                DiscountSwissRounded = client.isDiscountSwissRounded
            };
        }

        /// <summary>
        /// Exact, case-sensitive match with "True": "True" gives true, while "true", "1" or null
        /// give false.
        /// </summary>
        private bool ParseBool(string? value) { return value == Boolean.TrueString; }
    }
}
