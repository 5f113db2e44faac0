/*
 * Builds export and import requests for tenant data on top of the shared RestApiClient. The export
 * overloads lead into one method that takes its route from ObbenixRoutes, can append a date
 * filter, and returns the response as a stream. The import overloads fill in null or false
 * defaults and end in the four-argument version. That version assembles optional query parameters,
 * wraps the caller's stream in multipart form content, posts it, and returns a Guid read from the
 * reply.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Obbenix.Fa.Shared.Routes;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.Rest.Client.Services.Import
{
    public class ImportExportService : IImportService, IExportService
    {
        private readonly RestApiClient _restClient;

        internal ImportExportService(RestApiClient restClient)
        {
            _restClient = restClient;
        }

        public Task<Stream> Export(Guid tenantId, CancellationToken cancellationToken = default)
        {
            // A null date means no filter is appended.
            return Export(tenantId, null, cancellationToken);
        }

        public Task<Stream> Export(Guid tenantId, DateTime? mandalinkDateUntil, CancellationToken cancellationToken = default)
        {
            var requestUri = ObbenixRoutes.Legacy.Tenants.Import.Client(tenantId);
            if (mandalinkDateUntil != null)
            {
                // The O format gives a round-trip ISO 8601 string, and escaping turns its colons
                // and any plus sign into percent codes so the query stays intact.
                requestUri += "?mandalinkDateUntil=" + Uri.EscapeDataString(mandalinkDateUntil.Value.ToString("O", CultureInfo.InvariantCulture));
            }
            return _restClient.GetStreamAsync(requestUri, cancellationToken);
        }

        public Task<Guid> Import(Stream stream, CancellationToken cancellationToken = default)
        {
            return Import(stream, null, cancellationToken);
        }

        public Task<Guid> Import(Stream stream, string dbId, CancellationToken cancellationToken = default)
        {
            return Import(stream, dbId, null, false, cancellationToken);
        }

        public async Task<Guid> Import(Stream stream, string dbId, Guid? targetTenantId, bool mandalink, CancellationToken cancellationToken = default)
        {
            var parameters = new List<string>();
            // Each value is escaped and only supplied options are added, so a call that uses every
            // default sends no query string at all.
            if (dbId != null) parameters.Add("dbId=" + Uri.EscapeDataString(dbId));
            if (targetTenantId != null) parameters.Add("targetTenantId=" + Uri.EscapeDataString(targetTenantId.Value.ToString()));
            if (mandalink) parameters.Add("mandalink=true");

            string requestUri = parameters.Count > 0
                ? "/api/finance/v1/tenants/import-data?" + string.Join("&", parameters)
                : "/api/finance/v1/tenants/import-data";
            // The part is named FormFile and has the file name importData, while the boundary text
            // changes with the local time.
            using var content = new MultipartFormDataContent("ImportData----" + DateTime.Now.ToString(CultureInfo.InvariantCulture))
            {
                {new StreamContent(stream), "FormFile", "importData"}
            };
            // Awaiting here keeps the using-scoped content alive until the post has finished.
            return await _restClient.PostContentWithResultAsync<Guid>(requestUri, content, cancellationToken);
        }
    }
}
