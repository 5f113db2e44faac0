/*
 * Reads legacy party rows from a tenant's SQL database for a list of party ids through MediatR.
 * The query carries the tenant id and the ids. The handler looks up that tenant's connection
 * string in the registry and opens a connection through the factory. It runs one Dapper query and
 * returns the matching rows as a list.
 */
using System.Data;
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

internal class PartiesSourceService
{
    public PartiesSourceService()
    {
    }



    /// <summary>
    /// The SQL column aliases match these parameter names, which is how Dapper maps each row onto
    /// this record.
    /// </summary>
    public record PartyDto(
        int PartyId,
        string Name,
        int Number,
        string ShortName,
        string FreeNumber,
        string Notes);

    /// <summary>
    /// Returns legacy parties by identifiers using direct Dapper reads from tenant SQL database.
    /// </summary>
    public record GetPartiesByIdsQuery : TenantQueryBase<IReadOnlyList<PartyDto>>
    {
        public GetPartiesByIdsQuery(Guid tenantId, IReadOnlyCollection<int> partyIds)
            : base(tenantId)
        {
            // The collection is kept as passed; the handler reads it only when Handle runs.
            PartyIds = partyIds;
        }

        public IReadOnlyCollection<int> PartyIds { get; }
    }

    internal sealed class GetPartiesByIdsQueryHandler : IRequestHandler<GetPartiesByIdsQuery, IReadOnlyList<PartyDto>>
    {
        private readonly ITenantDbRegistry _tenantDbRegistry;
        private readonly ISqlConnectionFactory _sqlConnectionFactory;

        public GetPartiesByIdsQueryHandler(ITenantDbRegistry tenantDbRegistry, ISqlConnectionFactory sqlConnectionFactory)
        {
            _tenantDbRegistry = tenantDbRegistry;
            _sqlConnectionFactory = sqlConnectionFactory;
        }

        public async Task<IReadOnlyList<PartyDto>> Handle(GetPartiesByIdsQuery request, CancellationToken cancellationToken)
        {
            // An empty id list returns at once, with no registry lookup or database round trip.
            if (request.PartyIds.Count == 0)
            {
                return Array.Empty<PartyDto>();
            }

            var dbInfo = _tenantDbRegistry.GetTenantRegistration(request.TenantId).DbInfo;
            using IDbConnection connection = _sqlConnectionFactory.CreateConnection(dbInfo.ConnectionString);

            var parameters = new DynamicParameters();
            // Dapper expands an enumerable used as IN @partyIds into one parameter per element, so
            // ids {3, 7} become a two-item IN list.
            parameters.Add("@partyIds", request.PartyIds);
            // IsNull turns a null name into '' and a null partyNum into -1. Ids with no row are
            // simply absent from the result, and repeated ids still give one row each.
            var command = new CommandDefinition(
                commandText: """
                    SELECT PA.partyID as PartyId,
                           IsNull(PA.name, '') as Name,
                           IsNull(PA.partyNum, -1) as Number,
                           IsNull(PA.shortName, '') as ShortName,
                           IsNull(PA.freePartyNum, '') as FreeNumber,
                           IsNull(PA.remarks, '') as Notes
                    FROM [Party] PA
                    WHERE PA.partyID IN @partyIds
                    """,
                parameters: parameters,
                flags: CommandFlags.Buffered,
                cancellationToken: cancellationToken);

            // With the Buffered flag, every row is read before the connection is disposed at the
            // end of the method.
            var parties = await connection.QueryAsync<PartyDto>(command).ConfigureAwait(false);
            return parties.ToList();
        }
    }
}
