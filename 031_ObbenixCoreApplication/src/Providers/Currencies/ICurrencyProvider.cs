namespace Obbenix.Core.Application.Providers.Currencies
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using DTO;

    /// <summary>
    /// Provides on currencies.
    /// </summary>
    public interface ICurrencyProvider
    {
        /// <summary>
        /// Gets the currency rates.
        /// </summary>
        /// <param name="currencyCode">The currency code.</param>
        /// <param name="dateUntil">The date until.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task<IReadOnlyList<CurrencyRate>> GetCurrencyRates(string currencyCode, DateTime dateUntil, CancellationToken cancellationToken);
    }
}
