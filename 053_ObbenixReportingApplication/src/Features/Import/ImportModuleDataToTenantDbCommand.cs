/*
 * Command that carries an exported DataSet and the id of the tenant it should be imported into.
 */
using System.Data;

using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Import;

public record ImportModuleDataToTenantDbCommand(DataSet Ds, Guid TenantId) : TenantCommandBase(TenantId), IInitializationCommand;
