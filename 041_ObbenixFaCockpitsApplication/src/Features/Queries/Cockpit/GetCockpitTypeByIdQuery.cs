/*
 * Looks up the cockpit type stored for one cockpit id within the current tenant, using a single
 * Dapper query. The handler reads the tenant from the execution context accessor and opens a
 * connection from the factory. If no row matches, it returns the default value of CockpitTypes.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit
{
    public record GetCockpitTypeByIdQuery(Guid Id) : IQueryRequest<CockpitTypes>;

    public class GetCockpitTypeByIdQueryHandler :
        IRequestHandler<GetCockpitTypeByIdQuery, CockpitTypes>
    {
        private readonly ISqlConnectionFactory _sqlConnectionFactory;
        private readonly IExecutionContextAccessor _executionContextAccessor;

        public GetCockpitTypeByIdQueryHandler(ISqlConnectionFactory sqlConnectionFactory, IExecutionContextAccessor executionContextAccessor)
        {
            _sqlConnectionFactory = sqlConnectionFactory;
            _executionContextAccessor = executionContextAccessor;
        }

        public async Task<CockpitTypes> Handle(
            GetCockpitTypeByIdQuery request,
            CancellationToken cancellationToken)
        {
            var connection = _sqlConnectionFactory.GetOpenConnection();

            // Filtering on the tenant as well as the id means a cockpit that belongs to another
            // tenant is not found, even if its id is known.
            var p = new DynamicParameters(new { tenantId = _executionContextAccessor.TenantId, cockpitId = request.Id });
            string sql = @"SELECT CockpitType
FROM [cockpit].Cockpit
WHERE id = @cockpitId AND tenantId = @tenantId";

            var cmd = new CommandDefinition(
                    sql,
                    p,
                    flags: CommandFlags.Buffered,
                    cancellationToken: cancellationToken);
          // Throws if more than one row matches the id and tenant pair.
          return await connection.QuerySingleOrDefaultAsync<CockpitTypes>(cmd);
        }
    }
}
