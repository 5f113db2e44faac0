// The usings that many files of the module rely on without writing them.
global using System.Data;
global using MediatR;
global using Microsoft.AspNetCore.Authorization;
global using Microsoft.AspNetCore.Mvc;
global using JalraRex;
global using IxtaVik;
global using Obbenix.Fa.LegacyServer.Module.Application.Common;
global using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
global using Obbenix.Fa.LegacyServer.Module.Application.Interfaces;
