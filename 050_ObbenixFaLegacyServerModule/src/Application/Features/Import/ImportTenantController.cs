using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Import;

/// <summary>
/// HTTP-Importendpunkt für TZ-Mandantendaten (XML-Format).
/// Optionaler Query-Parameter <c>dbId</c> wählt die Ziel-Datenbank.
/// </summary>
[Authorize]
[ApiExplorerSettings(GroupName = "Tenants")]
public class ImportTenantController : ApiControllerBase
{
    /// <summary>
    /// With targetTenantId the file is merged into that tenant and the call waits for the result;
    /// without it a new tenant is queued and the call returns at once.
    /// </summary>
    [HttpPost("/api/finance/v1/tenants/import-data")]
    public Task<ActionResult<Guid>> Post(IFormFile formFile, [FromQuery] string? dbId = null, [FromQuery] Guid? targetTenantId = null, [FromQuery] bool mandalink = false, CancellationToken cancellationToken = default)
        => targetTenantId.HasValue
            ? ImportIntoExistingAsync(formFile, dbId, targetTenantId.Value, mandalink, cancellationToken)
            : ImportAsNewAsync(formFile, dbId, cancellationToken);

    /// <summary>
    /// Standardimport: anlegen eines neuen Mandanten und Hochladen des Backups.
    /// Reihenfolge: Datei und Benutzer-ID werden im Request-Scope gelesen,
    /// erst danach wird der Import in die globale Warteschlange gestellt.
    /// Kann er nicht eingereiht werden, wird eine Ausnahme geworfen;
    /// HTTP 200 bedeutet "accepted".
    /// </summary>
    private async Task<ActionResult<Guid>> ImportAsNewAsync(IFormFile formFile, string? dbId, CancellationToken cancellationToken)
    {
        // IO & Request-scoped work first — the buffer and principal do not
        // outlive the request, so nothing below may reach for them.
        using var stream = formFile.OpenReadStream();
        using var ms = new MemoryStream();
        await stream.CopyToAsync(ms, cancellationToken);
        // The upload is copied whole into memory; the queued job holds only this byte array.
        var xmlBytes = ms.ToArray();
        var userId = ExecutionContextAccessor.UserId;

        // The new tenant id is made here so it can be returned before the import has run.
        var tenantId = Guid.NewGuid();
        var module = Module;
        var provisioningFailures = HttpContext.RequestServices.GetRequiredService<ITenantProvisioningFailures>();
        // The job runs after the request ends, so it captures only locals and never HttpContext.
        var result = await GlobalWorkQueue.EnqueueAsync($"Import-Tenant-{tenantId}", async ct =>
        {
            try
            {
                await module.Send(new ImportTenantCommand(tenantId, xmlBytes, dbId, userId, null, false), ct);
                // Earlier failure entries are no longer relevant.
                provisioningFailures.Clear(tenantId);
            }
            catch (OperationCanceledException) when (ct.IsCancellationRequested)
            {
                // A cancelled job is rethrown without recording a failure entry for the tenant.
                throw;
            }
            catch (Exception ex)
            {
                // The message is recorded so a later query can show why provisioning failed, then
                // rethrown for the queue.
                provisioningFailures.Record(tenantId, ex.Message);
                throw;
            }
        }, cancellationToken);
        // Anything other than Enqueued ends as an exception, so a 200 with an id means the job is
        // queued, not finished.
        if (result != EnqueueResult.Enqueued)
            throw new InvalidOperationException($"Import for tenant {tenantId} could not be queued ({result}).");

        return Ok(tenantId);
    }

    /// <summary>
    /// Mandantenimport: laden von Daten in einen bestehenden Mandanten (Merge).
    /// Der Import läuft in der Warteschlange des Zielmandanten; auf sein Ergebnis wird gewartet.
    /// </summary>
    private async Task<ActionResult<Guid>> ImportIntoExistingAsync(IFormFile formFile, string? dbId, Guid targetTenantId, bool mandalink, CancellationToken cancellationToken)
    {
        // IO & Request-scoped work first — the buffer and principal do not
        // outlive the request, so nothing below may reach for them.
        using var stream = formFile.OpenReadStream();
        using var ms = new MemoryStream();
        await stream.CopyToAsync(ms, cancellationToken);
        var xmlBytes = ms.ToArray();
        var userId = ExecutionContextAccessor.UserId;

        var module = Module;
        var workQueue = HttpContext.RequestServices.GetRequiredService<ITenantWorkQueue>();
        // Continuations run asynchronously so setting the result does not resume the request
        // inside the queue worker.
        var completion = new TaskCompletionSource<TenantInfo>(TaskCreationOptions.RunContinuationsAsynchronously);
        var result = await workQueue.EnqueueAsync(targetTenantId, $"Import-Tenant-Merge-{Guid.NewGuid()}", async ct =>
        {
            try
            {
                // Guid.Empty is passed as the new-tenant id because the merge targets
                // targetTenantId.
                var info = await module.Send(new ImportTenantCommand(Guid.Empty, xmlBytes, dbId, userId, targetTenantId, mandalink), ct);
                completion.TrySetResult(info);
            }
            catch (Exception ex)
            {
                // Every failure, cancellation included, is handed to the waiting request instead
                // of escaping into the queue.
                completion.TrySetException(ex);
            }
        }, cancellationToken);
        // Without this the request would wait forever on a job that will never run.
        if (result != EnqueueResult.Enqueued)
            // Fail fast when the job could not be queued.
            completion.TrySetException(new InvalidOperationException($"Import merge for tenant {targetTenantId} could not be queued ({result})."));

        // Waits for the merge itself; the request's cancellation token does not end this wait.
        var tenantInfo = await completion.Task;
        return Ok(tenantInfo.TenantId);
    }
}
