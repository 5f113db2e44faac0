/*
 * Declares a command request with no result whose only payload is the Guid of the cockpit it
 * targets.
 */
using FluentValidation;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features.Queries;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Utilities.Helpers;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.CustomColumn;

public sealed record DeleteDefaultCustomColumnCommand(Guid CockpitId) : ICommandRequest;
