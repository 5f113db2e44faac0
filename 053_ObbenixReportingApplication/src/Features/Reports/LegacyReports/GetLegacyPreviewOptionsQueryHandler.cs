using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;

namespace Obbenix.Reporting.Application.Features.Reports.LegacyReports;
