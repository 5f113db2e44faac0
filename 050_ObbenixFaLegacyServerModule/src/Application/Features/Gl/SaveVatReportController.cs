/*
 * Exposes five authorized POST endpoints, each applying one kind of bulk edit to a list of posting
 * ids. Every action turns its DTO into the same MassChangeCommand, fills only the matching
 * optional field, and takes the tenant from the execution context rather than the request body.
 * The command is sent through the module, and the action returns no content of its own.
 */
using global::Obbenix.Fa.LegacyServer.Module.Application.Common;
using global::Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

[ApiExplorerSettings(GroupName = "General Ledger")]
public class SaveVatReportController : ApiControllerBase
{
    [Authorize]
    [HttpPost("/api/finance/v1/postings/mutation/date")]
    public async Task Post(MassChangeDateDto massChangeDate, CancellationToken cancellationToken)
    {
        // NewDate is the third positional parameter, so it can be passed without a name; the other
        // four change fields keep their null defaults.
        await Module.Send(new MassChangeCommand(ExecutionContextAccessor.TenantId, massChangeDate.PostingIds, massChangeDate.NewDate), cancellationToken);
    }

    [Authorize]
    [HttpPost("/api/finance/v1/postings/mutation/vat")]
    public async Task Post(MassChangeVatDto massChangeVat, CancellationToken cancellationToken)
    {
        // The named argument skips NewDate, leaving it null, so NewVatCode is the only change
        // field set on this command.
        await Module.Send(new MassChangeCommand(ExecutionContextAccessor.TenantId, massChangeVat.PostingIds, NewVatCode: massChangeVat.NewVatCode), cancellationToken);
    }

    [Authorize]
    [HttpPost("/api/finance/v1/postings/mutation/account")]
    public async Task Post(MassChangeAccountDto massChangeAccount, CancellationToken cancellationToken)
    {
        await Module.Send(new MassChangeCommand(ExecutionContextAccessor.TenantId, massChangeAccount.PostingIds, NewAccountCode: massChangeAccount.NewAccountCode), cancellationToken);
    }

    [Authorize]
    [HttpPost("/api/finance/v1/postings/mutation/doc-group")]
    public async Task Post(MassChangeDocGroupDto massChangeDocGroup, CancellationToken cancellationToken)
    {
        await Module.Send(new MassChangeCommand(ExecutionContextAccessor.TenantId, massChangeDocGroup.PostingIds, NewDocGroup: massChangeDocGroup.NewDocGroup), cancellationToken);
    }

    [Authorize]
    [HttpPost("/api/finance/v1/postings/mutation/text")]
    public async Task Post(MassChangeTextDto massChangeText, CancellationToken cancellationToken)
    {
        await Module.Send(new MassChangeCommand(ExecutionContextAccessor.TenantId, massChangeText.PostingIds, NewText: massChangeText.NewText), cancellationToken);
    }
}

/// <summary>
/// The date is a non-nullable DateOnly here, while the command declares it nullable so that the
/// other endpoints can leave it unset.
/// </summary>
public record MassChangeDateDto(
  IReadOnlyList<Guid> PostingIds,
  DateOnly NewDate
);

public record MassChangeVatDto(
  IReadOnlyList<Guid> PostingIds,
  string NewVatCode
);

public record MassChangeAccountDto(
  IReadOnlyList<Guid> PostingIds,
  string NewAccountCode
);

public record MassChangeDocGroupDto(
  IReadOnlyList<Guid> PostingIds,
  string NewDocGroup
);

public record MassChangeTextDto(
  IReadOnlyList<Guid> PostingIds,
  string NewText
);

/// <summary>
/// The change fields all default to null, which lets one record serve all five endpoints; for
/// example, the text endpoint builds a command with NewText set and the other four fields null.
/// </summary>
public record MassChangeCommand(Guid TenantId, IReadOnlyList<Guid> PostingIds, DateOnly? NewDate = null, string? NewVatCode = null, string? NewAccountCode = null, string? NewDocGroup = null, string? NewText = null) : TenantCommandBase<Unit>(TenantId), INetClientCommand;
