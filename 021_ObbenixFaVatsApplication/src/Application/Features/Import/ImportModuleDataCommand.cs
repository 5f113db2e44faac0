/*
 * Carries a DataSet and a dictionary of imported ids as an initialization command with no result
 * value.
 */
using System.Data;
using MediatR;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.BuildingBlocks.Application.Import;

namespace Obbenix.Fa.Vats.Application.Application.Features.Import;

public record ImportModuleDataCommand(DataSet ds, ImportedIdsDictionary ImportedIds)
    : CommandBase<Unit>, IInitializationCommand;
