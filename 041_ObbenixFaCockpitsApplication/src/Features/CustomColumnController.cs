/*
 * Exposes HTTP endpoints under /api/finance/v1 for reading, creating, updating and deleting custom
 * columns, including default columns and the column set of one cockpit. Each action builds one
 * query or command record from its route values or request body. It passes that record, with the
 * request's cancellation token, to Module.Send and returns whatever comes back. The controller
 * keeps no state of its own, and the records at the end define the column shape carried in
 * requests and responses.
 */
using FluentValidation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Mapster;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features.Base;
using Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;
using Obbenix.Fa.Cockpits.Application.Features.Commands.CustomColumn;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Column;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features;

/// <summary>
/// Placed on the class, so every action below requires an authenticated caller.
/// </summary>
[Authorize]
public class CustomColumnController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/custom-columns/all")]
    public async Task<IReadOnlyList<CustomColumnDto>> GetCustomColumns(CancellationToken cancellationToken)
    {
        var query = new GetCustomColumnListQuery();

        return await Module.Send(query, cancellationToken);
    }
    
    /// <summary>
    /// The guid constraint lets only a well-formed GUID match here, so the literal /all and
    /// /default paths never reach this action.
    /// </summary>
    [HttpGet("/api/finance/v1/custom-columns/{id:guid}")]
    public async Task<ActionResult<CustomColumnDto>> GetCustomColumn([FromRoute] Guid id,
        CancellationToken cancellationToken)
    {
        var query = new GetCustomColumnQuery(id);

        // The awaited DTO converts implicitly to ActionResult<CustomColumnDto>, so no explicit Ok
        // wrapper is needed.
        return await Module.Send(query, cancellationToken);
    }
    
    [HttpGet("/api/finance/v1/custom-columns/default")]
    public async Task<IReadOnlyList<CustomColumnDto>> GetDefaultCustomColumn(
        CancellationToken cancellationToken)
    {
        var query = new GetDefaultCustomColumnQuery();

        return await Module.Send(query, cancellationToken);
    }

    [HttpPost("/api/finance/v1/custom-columns")]
    public async Task<ActionResult<Guid>> Create(CustomColumnDto customColumnDto, CancellationToken cancellationToken)
    {
        var command = new AddCustomColumnCommand(customColumnDto);

        // Returns the identifier that the command yields for the new column.
        return await Module.Send(command, cancellationToken);
    }
    
    /// <summary>
    /// The column to change is identified by the Id inside the body, not by the route.
    /// </summary>
    [HttpPut("/api/finance/v1/custom-columns")]
    public async Task Update(CustomColumnDto customColumnDto, CancellationToken cancellationToken)
    {
        var command = new UpdateCustomColumnCommand(customColumnDto);

        await Module.Send(command, cancellationToken);
    }
    
    /// <summary>
    /// Shares the POST verb with Create but is told apart by the trailing GUID segment, and the
    /// whole list for one cockpit travels in a single command.
    /// </summary>
    [HttpPost("/api/finance/v1/custom-columns/{cockpitId:guid}")]
    public async Task UpdateColumns(Guid cockpitId, [FromBody] List<CustomColumnDto> customColumnDtos, CancellationToken cancellationToken)
    {
        var command = new UpdateCustomColumnsCommand(cockpitId, customColumnDtos);

        await Module.Send(command, cancellationToken);
    }
    
    [HttpDelete("/api/finance/v1/custom-columns/{id:guid}")]
    public async Task Delete(Guid id, CancellationToken cancellationToken)
    {
        var command = new DeleteCustomColumnCommand(id);

        await Module.Send(command, cancellationToken);
    }
    
    /// <summary>
    /// Same id shape as Delete, but a different route prefix and command send it to a different
    /// handler.
    /// </summary>
    [HttpDelete("/api/finance/v1/default/custom-columns/{id:guid}")]
    public async Task DeleteDefaultCustomColumns(Guid id, CancellationToken cancellationToken)
    {
        var command = new DeleteDefaultCustomColumnCommand(id);

        await Module.Send(command, cancellationToken);
    }
    
    /// <summary>
    /// Overloads GetDefaultCustomColumn through its extra id parameter, and routing picks it by the
    /// trailing GUID segment.
    /// </summary>
    [HttpGet("/api/finance/v1/custom-columns/default/{id:guid}")]
    public async Task<IReadOnlyList<CustomColumnDto>> GetDefaultCustomColumn(
        [FromRoute] Guid id,
        CancellationToken cancellationToken)
    {
        var query = new GetDefaultCustomColumns(id);

        return await Module.Send(query, cancellationToken);
    
    }
}

/// <summary>
/// A lighter shape than CustomColumnDto, holding only id, title and default flag.
/// </summary>
public record CustomColumnInfoDto(Guid Id, string Title, bool IsDefault);

/// <summary>
/// Title, DisplayOrder, IsStatic, Formula, IsSelected and ColumnId have public setters and can
/// change after construction, while the other members are init-only.
/// </summary>
public record CustomColumnDto
    {
        public Guid Id { get; init; }
        public Guid CockpitId { get; init; }
        public string? Title { get; set; }
        public LocalizedStringDto Name { get; init; }
        public int? BudgetId { get; init; }
        public int? CostCenterId { get; init; }
        public ColumnTypes ColumnType { get; init; }
        public bool IsDefault { get; init; }
        public int DisplayOrder { get; set; }
        /// <summary>
        /// FiscalYear, FromDate and ToDate are all nullable, so a column can exist without any
        /// period.
        /// </summary>
        public int? FiscalYear { get; init; }
        public  DateTime? FromDate { get; init; }
        public DateTime? ToDate { get; init; }
        public bool IsStatic { get; set; }
        public string? Formula { get; set; }
        public bool IsSelected { get; set; }
        public Guid ColumnId { get; set; }
    }
