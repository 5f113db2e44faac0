/*
 * Answers a budget-details query for one tenant. It looks up that tenant's registration and opens
 * a connection from its connection string. It then runs one parameterized query over BudgetPeriod,
 * filtered by both the requested budget ids and account ids. The rows come back as dynamic
 * objects, newest period first, and are mapped into BudgetPeriod records returned as an immutable
 * list.
 */
using System.Collections.Immutable;
using System.Data;
using Dapper;
using MediatR;
using Microsoft.CSharp.RuntimeBinder;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Budgets
{
    internal sealed class GetBudgetDetailsQueryHandler : IRequestHandler<GetBudgetDetailsQuery,
        IReadOnlyList<BudgetPeriod>>
    {
        private readonly ITenantDbRegistry _tenantDbRegistry;
        private readonly ISqlConnectionFactory _sqlConnectionFactory;

        public GetBudgetDetailsQueryHandler(ITenantDbRegistry tenantDbRegistry, ISqlConnectionFactory sqlConnectionFactory)
        {
            _tenantDbRegistry = tenantDbRegistry;
            _sqlConnectionFactory = sqlConnectionFactory;
        }

        public async Task<IReadOnlyList<BudgetPeriod>> Handle(GetBudgetDetailsQuery request,
            CancellationToken cancellationToken)
        {
            /* Get related tenant settings */
            var tenant = _tenantDbRegistry.GetTenantRegistration(request.TenantId);
            // The null-forgiving operator where this is passed to CreateConnection only silences
            // the compiler; nothing here checks it for null.
            var connectionString = tenant.DbInfo.ConnectionString;

            /* Create connection */
            using (IDbConnection connection = _sqlConnectionFactory.CreateConnection(connectionString!))
            {
                // Dapper expands each IN parameter into one placeholder per element of the given
                // collection, so the values never enter the SQL text. Buffered reads every row
                // before the await completes.
                var result = await connection.QueryAsync<dynamic>(
                    new CommandDefinition($$"""
                                            SELECT 
                                            B.AccountFID,
                                            B.BudgetFID,
                                            B.CostCenterFID,
                                            B.PeriodDate,
                                            B.Amount
                                            FROM [dbo].BudgetPeriod AS B 
                                            WHERE B.BudgetFID IN @budgetIds AND B.AccountFID in @accountIds
                                            ORDER BY B.PeriodDate DESC
                                            """,
                        new
                        {
                            budgetIds = request.BudgetIds,
                            accountIds = request.AccountIds,
                        },
                        null,
                        null,
                        null,
                        CommandFlags.Buffered,
                        cancellationToken
                    )).ConfigureAwait(false);

                // Members of the dynamic rows are bound at runtime, so their values must fit the
                // BudgetPeriod constructor and DateOnly.FromDateTime, or the call fails at
                // runtime. FromDateTime drops the time of day, and ToImmutableList finishes
                // mapping before the connection is disposed.
                return result.Select(x => new BudgetPeriod(
                    x.AccountFID,
                    x.BudgetFID,
                    x.CostCenterFID,
                    DateOnly.FromDateTime(x.PeriodDate),
                    x.Amount
                )).ToImmutableList();
            }
        }
    }
}
