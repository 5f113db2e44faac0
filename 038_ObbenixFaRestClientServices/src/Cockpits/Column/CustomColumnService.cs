/*
 * Wraps the custom-column REST endpoints so that callers work with typed tasks instead of raw
 * requests. Each method builds a relative route, often with a column or cockpit id embedded in it,
 * and hands that route and the cancellation token to the shared RestApiClient. The method returns
 * the client's task directly, without awaiting it. The class keeps no state beyond that client, so
 * its calls can be made in any order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Column
{
    internal class CustomColumnService : ICustomColumnService
    {
        private readonly RestApiClient _restClient;

        /// <summary>
        /// Only code in this assembly can create an instance, and it supplies the client that every
        /// method uses.
        /// </summary>
        internal CustomColumnService(RestApiClient restClient)
        {
            _restClient = restClient;
        }

        public Task<IReadOnlyList<CustomColumnDto>> GetCustomColumns(CancellationToken cancellationToken = default)
        {
            return _restClient.GetAsync<IReadOnlyList<CustomColumnDto>>("custom-columns/all", cancellationToken);
        }

        public Task<CustomColumnDto> GetCustomColumn(Guid customColumnId, CancellationToken cancellationToken = default)
        {
            return _restClient.GetAsync<CustomColumnDto>($"custom-columns/{customColumnId}", cancellationToken);
        }

        /// <summary>
        /// This fixed route returns a list rather than a single column.
        /// </summary>
        public Task<IList<CustomColumnDto>> GetDefaultCustomColumn(CancellationToken cancellationToken = default)
        {
            return _restClient.GetAsync<IList<CustomColumnDto>>("custom-columns/default", cancellationToken);
        }

        /// <summary>
        /// Posts the column and returns the Guid read from the server's reply.
        /// </summary>
        public Task<Guid> CreateCustomColumn(CustomColumnDto customColumn, CancellationToken cancellationToken = default)
        {
            return _restClient.PostWithResultAsync<CustomColumnDto, Guid>("custom-columns", customColumn, cancellationToken);
        }

        public Task UpdateCustomColumn(CustomColumnDto customColumn, CancellationToken cancellationToken = default)
        {
            return _restClient.PutAsync("custom-columns", customColumn, cancellationToken);
        }

        public Task Delete(Guid id, CancellationToken cancellationToken = default)
        {
            return _restClient.DeleteAsync($"custom-columns/{id}", cancellationToken);
        }

        /// <summary>
        /// Unlike the other routes, this one starts with default/ and not with custom-columns.
        /// </summary>
        public Task DeleteDefaultCustomColumns(Guid id, CancellationToken cancellationToken = default)
        {
            return _restClient.DeleteAsync($"default/custom-columns/{id}", cancellationToken);
        }

        /// <summary>
        /// Sends the whole list in one POST to the cockpit's route, so cockpit id X gives
        /// custom-columns/X.
        /// </summary>
        public Task UpdateCustomColumns(Guid cockpitId, IList<CustomColumnDto> customColumns, CancellationToken cancellationToken = default)
        {
            return _restClient.PostAsync($"custom-columns/{cockpitId}", customColumns, cancellationToken);
        }

        /// <summary>
        /// Sends a GET, not a POST, to custom-columns/default/{cockpitId} and returns the list the
        /// server sends back.
        /// </summary>
        public Task<IList<CustomColumnDto>> CreateDefaultCustomColumn(Guid cockpitId, CancellationToken cancellationToken = default)
        {
            return _restClient.GetAsync<IList<CustomColumnDto>>($"custom-columns/default/{cockpitId}", cancellationToken);
        }
    }
}
