/// <summary>
/// The Obbenix product.
/// </summary>
namespace Obbenix.Core.Application
{
    using System;

    /// <summary>
    /// An accessor for accessing the client execution context.
    /// </summary>
    public interface IClientContextAccessor
    {
        /// <summary>
        /// Gets the client identifier.
        /// </summary>
        /// <value>The client identifier.</value>
        int ClientId { get; }

        /// <summary>
        /// Gets the client GUID.
        /// </summary>
        /// <value>The client GUID.</value>
        Guid ClientGuid { get; }

        /// <summary>
        /// Gets the fiscal year identifier.
        /// </summary>
        /// <value>The fiscal year identifier.</value>
        int FiscalYearId { get; }

        /// <summary>
        /// Gets the report language identifier.
        /// </summary>
        /// <value>The report language identifier.</value>
        int ReportLanguageId { get; }
    }
}
