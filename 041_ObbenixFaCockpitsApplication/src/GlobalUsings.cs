// Usings that several files of the module lean on without writing them.
global using Dapper;
global using MediatR;
global using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
global using Obbenix.Fa.Cockpits.Application.Contracts;
global using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
global using LocalizedString = Obbenix.Fa.Cockpits.Utilities.Localization.LocalizedString;
