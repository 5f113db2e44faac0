/*
 * Imports a tenant from serialized XML through a net client, or merges it into an existing tenant
 * when `TargetTenantId` is set. The handler picks a database, loads the XML into a `DataSet`, runs
 * the import, and returns the resulting tenant id, database id, connection string and client id.
 */
using MediatR;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Import;

public record ImportTenantCommand(
    Guid NewTenantId,
    byte[] TenantXml,
    string? DbId = null,
    string? UserId = null,
    Guid? TargetTenantId = null,
    bool Mandalink = false
) : CommandBase<TenantInfo>;

public record TenantInfo(Guid TenantId, string DbId, string ConnectionString, int ClientId);

internal sealed class ImportTenantCommandHandler(INetClientFactory netClientFactory) : IRequestHandler<ImportTenantCommand, TenantInfo>
{
    public async Task<TenantInfo> Handle(ImportTenantCommand request, CancellationToken cancellationToken)
    {
        var isMerge = request.TargetTenantId.HasValue;
        // When merging, the client is opened for the target tenant; otherwise it is opened with
        // `Guid.Empty`.
        using var netClient = await netClientFactory.CreateNetClient(request.Id, isMerge ? request.TargetTenantId!.Value : Guid.Empty, cancellationToken);

        IxtaVik.ObbenixDB db;

        // In merge mode the client's current database is used. If not merging, a given `DbId` is
        // resolved through `GetDB`; without one, `FromID` is used and `Database` is cleared.
        if (isMerge)
        {
            db = netClient.sqlHelper.GetDB();
        }
        else if (!string.IsNullOrEmpty(request.DbId))
        {
            db = netClient.sqlHelper.GetDB(request.DbId, true, false, false);
        }
        else
        {
            db = IxtaVik.ObbenixDB.FromID(request.DbId!, false);
            db.Database = string.Empty;
        }

        // An explicit `UserId` takes precedence over the client's `UserName`. If neither is set,
        // the list stays empty.
        var users = new List<string>();
        if (!string.IsNullOrWhiteSpace(request.UserId))
        {
            users.Add(request.UserId);
        }
        else if (!string.IsNullOrWhiteSpace(netClient.UserName))
        {
            users.Add(netClient.UserName);
        }

        // `Mandalink` selects the `TrackBack` import kind. Confirmation is off and errors are
        // ignored.
        var importSettings = new TelbeNix.TzImportSettings()
        {
            ImportKind = request.Mandalink ? IxtaVik.TzImportKind.TrackBack : IxtaVik.TzImportKind.Client,
            withConfirmation = false,
            ignoreErrors = true
        };
        using var ds = new System.Data.DataSet();

        using (var ms = new MemoryStream(request.TenantXml, writable: false))
        {
            var xmlReaderSettings = new System.Xml.XmlReaderSettings { IgnoreComments = true };
            using var xmlReader = System.Xml.XmlReader.Create(ms, xmlReaderSettings);
            // `ReadSchema` builds tables from the schema inlined in the XML.
            ds.ReadXml(xmlReader, System.Data.XmlReadMode.ReadSchema);
        }

        if (!isMerge)
        {
            // A new tenant takes `NewTenantId` as its GUID, so the XML must contain a `Client`
            // table with at least one row.
            ds.Tables["Client"]!.Rows[0]["GUID"] = request.NewTenantId;
        }

        IxtaVik.TzCommandError res = await netClient.ImportClientAsync(ds, db, importSettings, users);
        // A failed import throws here, before any output is read.
        res.ThrowExceptionIfError();

        // On merge, the ids come from the request and the client. Otherwise they come from the
        // first `Client` row of `ds_out`, with the GUID parsed from its string form.
        var tenantId = isMerge ? request.TargetTenantId!.Value : Guid.Parse(netClient.ds_out.Tables["Client"]!.Rows[0]["GUID"]!.ToString()!);
        var clientId = isMerge ? netClient.ClientID : (int)netClient.ds_out.Tables["Client"]!.Rows[0]["clientID"]!;
        var connectionString = JalraRex.TzSQLHelper.GetConnectionString(db);
        var tenantInfo = new TenantInfo(tenantId, netClient.sqlHelper.DBID, connectionString, clientId);

        netClient.sqlHelper.DoneSQL(res, false);
        return tenantInfo;
    }
}
