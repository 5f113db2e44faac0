/*
 * Defines the request and response shapes for a chart-of-accounts cockpit query. The query carries
 * the cockpit, the current fiscal year and the account-area ids. The response carries the rows,
 * the column names, and the column errors with the names of the columns they affect.
 */
using Microsoft.Extensions.Localization;

using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Balance.Services;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Utilities.Exceptions;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Balance;

#region Query
public record GetCoaCockpitQuery(
    BalanceCockpitDto Cockpit,
    int CurrentFiscalYear,
    IList<int> accountAreasIds) : IQueryRequest<CoaResponse>;
#endregion

#region Response

public record CoaResponse(
    IReadOnlyList<CoaResponseItem> CoaItems,
    IReadOnlyList<string> ColumnNames,
    List<ColumnError> Errors,
    IReadOnlyList<string> ErrorColumnNames);

public record CoaResponseItem
{
    /// <summary>
    /// The constructor keeps the caller's dictionary by reference, so later changes to it show
    /// through GetValue.
    /// </summary>
    private readonly IDictionary<string, string> _values;
    public CoaResponseItem(int id, string? code, string name, bool isGroup, int groupId, int level,
        IDictionary<string, string> values)
    {
        Id = id;
        Code = code;
        Name = name;
        IsGroup = isGroup;
        GroupId = groupId;
        Level = level;
        _values = values;
    }

    public int Id { get; init; }
    public string? Code { get; init; }
    public string Name { get; init; }
    public bool IsGroup { get; init; }
    public int GroupId { get; init; }
    public int Level { get; init; }

    /// <summary>
    /// Throws KeyNotFoundException when the column name is not among the row's values.
    /// </summary>
    public string GetValue(string columnName)
    {
        return _values[columnName];
    }
}
#endregion
