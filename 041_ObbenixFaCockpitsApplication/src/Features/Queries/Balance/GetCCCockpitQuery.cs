/*
 * Defines the request for a cost-center cockpit over a date range. The response holds rows with
 * per-column string values and the list of column names. A validator requires the cockpit's CoaId.
 */
using FluentValidation;
using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Balance;

public record GetCCCockpitQuery(CostCenterCockpitDto Cockpit, DateTime DateFrom, DateTime DateUntil) : IQueryRequest<CCAccountResponse>;
public record CCAccountResponse(IReadOnlyList<CCAccountResponseItem> CCAccountItems, IReadOnlyList<string> ColumnNames);
public record CCAccountResponseItem(int Id, string Code, string Name, IDictionary<string, string> ColumnValues);

public class GetCCCockpitQueryValidator : AbstractValidator<GetCCCockpitQuery>
{
    public GetCCCockpitQueryValidator()
    {
        // Only the cockpit's CoaId has a rule here; DateFrom and DateUntil are not validated, so
        // their order is not checked.
        RuleFor(v => v.Cockpit.CoaId)
            .NotNull()
            .WithMessage(x => "The Coa Id can't be null");
    }
}
