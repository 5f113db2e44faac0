/*
 * Reads a tenant's posting events from its database in chunks ordered by position, for a caller
 * that reads forward from a given position. A MediatR request carrying the tenant id and a start
 * position reaches the nested handler. The handler looks up the tenant's connection string and
 * runs one SQL query that merges transaction creations and deletions after that position. It then
 * maps each joined posting row into a DTO. The returned chunk carries the position of its last
 * row, so passing that value back as the next start position resumes right after it.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

internal class PostingsSourceService
{
    /// <summary>
    /// Serves as the TOP limit for each event branch and for the final posting rows. Doubled, it is
    /// the width of the scanned window, so one call looks only at positions up to start plus 10000.
    /// </summary>
    private const int MIN_CHUNK_SIZE = 5000;

    public PostingsSourceService()
    {
    }

    /// <summary>
    /// StartPosition is exclusive: only events with a greater position come back, and zero or a
    /// negative value reads from the first position.
    /// </summary>
    public record GetPostingsSinceQuery : TenantQueryBase<PostingChunk>
    {
        public GetPostingsSinceQuery(Guid tenantId, int startPosition) : base(tenantId)
        {
            StartPosition = startPosition;
        }

        public int StartPosition { get; }
    }

    /// <summary>
    /// StartPosition echoes the request. LastPosition is the position of the final row, or the
    /// start position when no rows were found.
    /// </summary>
    public record PostingChunk(int StartPosition, int LastPosition, IReadOnlyList<PostingDto> Postings);

    /// <summary>
    /// A transaction's postings are reported once at its creation position and again, with
    /// IsDeleted set, at its deletion position when that falls in the window. Without an invoice,
    /// InvoiceNum is -1, PersonRole 1, InvoiceVatId -1, totals 0, FreeInvoiceNumber empty and
    /// PartyId 0.
    /// </summary>
    public record PostingDto(
        Guid Id,
        int Position,
        DateTime DocumentDate,
        DateTime EventDate,
        bool IsDeleted,
        int PostingType,

        int AccountId,
        int AccountType,
        int VatId,
        int VatAccountId,
        int VatAccountType,
        int VatAcquisitionAccountId,
        int VatAcquisitionAccountType,
        int CostCenterId,
        int FiscalYearId,
        string? Text,
        bool IsDebit,
        bool IsConfirmed,
        decimal Amount,
        decimal FcAmount,
        decimal VatAmount,
        decimal VatFcAmount,
        decimal VatRate,
        decimal VatQuote,
        Guid TransactionId,
        int DocumentNumber,
        int InvoiceNum,
        int PersonRole,
        int InvoiceVatId,
        decimal InvoiceTotalAmount,
        decimal InvoiceTotalFcAmount,
        bool HasDocument,
        string? FreeInvoiceNumber,
        int PartyId
    );
    internal sealed class GetPostingsSinceQueryHandler
        : IRequestHandler<GetPostingsSinceQuery, PostingChunk>
    {
        private readonly ITenantDbRegistry _tenantDbRegistry;
        private readonly ISqlConnectionFactory _sqlConnectionFactory;

        public GetPostingsSinceQueryHandler(
            ITenantDbRegistry tenantDbRegistry,
            ISqlConnectionFactory sqlConnectionFactory)
        {
            _tenantDbRegistry = tenantDbRegistry;
            _sqlConnectionFactory = sqlConnectionFactory;
        }

        public async Task<PostingChunk> Handle(GetPostingsSinceQuery request, CancellationToken cancellationToken)
        {
            int startPosition = request.StartPosition;

            var tenant = _tenantDbRegistry.GetTenantRegistration(request.TenantId);
            var connectionString = tenant.DbInfo.ConnectionString;

            using var conn = _sqlConnectionFactory.CreateConnection(connectionString);

            var parameters = new DynamicParameters();
            // A negative start is clamped to 0 only for the lower bound, while the upper bound
            // adds to the raw value: start -5 scans positions 1 to 9995.
            parameters.Add("@position", startPosition);
            parameters.Add("@tenantId", request.TenantId);
            parameters.Add("@minChunkSize", MIN_CHUNK_SIZE);

            // The CTE takes up to 5000 created and up to 5000 deleted transactions in the window,
            // each tagged with its own position and event date. The outer TOP WITH TIES keeps 5000
            // posting rows plus every further row sharing the last row's position, so one
            // transaction's postings are not split between chunks. For example, if rows 5000 to
            // 5003 all have position 120, all four are returned, and a next call starting at 120
            // skips none of them.
            var sql = @"WITH MergedTransactions AS
(
   SELECT TOP(@MinChunkSize)  
   T.transactionID, 
   T.creationPosition as position,
   T.docDate,
   T.docNum,
   T.fiscalYearFID,
   T.isConfirmed,
   'created' AS [action],
   T.creationDate as eventDate,
   0 as isDeleted

   FROM Client C
   INNER JOIN FiscalYear F ON C.clientID = F.clientFID
   INNER JOIN [Transaction] T ON F.fiscalYearID = T.fiscalYearFID

   WHERE C.GUID = @TenantId AND T.creationPosition > IIF(@Position>0, @Position, 0) AND T.creationPosition <= @Position + @MinChunkSize * 2
   ORDER BY position

UNION ALL

   SELECT TOP(@MinChunkSize) 
   T.transactionID, 
   T.deletionPosition as position,
   T.docDate,
   T.docNum,
   T.fiscalYearFID,
   T.isConfirmed,
   'deleted' AS [action],
   T.modifyDate as eventDate,
   1 as isDeleted

   FROM Client C
   INNER JOIN FiscalYear F ON C.clientID = F.clientFID
   INNER JOIN [Transaction] T ON F.fiscalYearID = T.fiscalYearFID

   WHERE C.GUID = @TenantId AND T.deletionPosition > IIF(@Position>0, @Position, 0) AND T.deletionPosition <= @Position + @MinChunkSize * 2
   ORDER BY position
)

SELECT TOP(@MinChunkSize) WITH TIES  
       M.position,
	      P.postingID as Id,
       M.transactionID,
       M.docDate,
       M.docNum,
   	  M.fiscalYearFID,
   	  M.eventDate,
   	  M.isDeleted,
   	  M.[action],
   	  P.postingTypeFID as postingType,
   	  P.accountFID,
       A.accTypeFID as accountType,
   	  P.vatFID,
   	  P.costCenterFID,
   	  P.[text],
   	  P.isDebit,
       M.isConfirmed,
   	  P.amount ,
   	  P.fcAmount ,
   	  P.vatAmount ,
   	  P.vatFcAmount,
   	  P.vatPercent,
   	  P.vatQuote,
       P.vatAccountFID,
       P.vatAcquisitionAccountFID,
       IsNull(VA.accTypeFID, 0) as vatAccountType, 
       IsNull(VAA.accTypeFID, 0) as vatAcquisitionAccountType,
   	  IsNull(PI.invoiceNum, -1) as invoiceNum, 
   	  IsNull(PI.personRoleFID, 1) as personRole,
   	  IsNull(PI.vatFID, -1) as invoiceVatFID,
   	  IsNull(TI.totalAmount, 0) as totalAmount,
     IsNull(TI.totalAmountFc, 0) as totalAmountFc,
       IsNull(PI.freeInvoiceNum, '') as freeInvoiceNumber,
       IsNull(PI.partyFID, 0) as partyId,
       CAST(CASE
                WHEN IsNull(T.hasDocument, 0) = 1 THEN 1
                WHEN P.invoiceFID = M.transactionID AND IsNull(PI.hasDocument, 0) = 1 THEN 1
                ELSE 0
            END AS bit) as hasDocument
FROM MergedTransactions  M
 INNER JOIN [Transaction] T ON M.transactionID = T.transactionID
LEFT JOIN [Invoice] TI ON M.transactionID = TI.invoiceID
INNER JOIN Posting P ON M.transactionID = P.transactionFID
INNER JOIN [Account] A ON P.accountFID = A.accountID
LEFT JOIN [Invoice] PI ON P.invoiceFID = PI.invoiceID
LEFT JOIN [Account] VA ON P.vatAccountFID = VA.accountID
LEFT JOIN [Account] VAA ON P.vatAcquisitionAccountFID = VAA.accountID 
ORDER BY M.position";
            // Buffered loads the whole result before the loop, and the connection is disposed when
            // Handle returns.
            var cmd = new CommandDefinition(sql, parameters, flags: CommandFlags.Buffered, cancellationToken: cancellationToken);
            var results = await conn.QueryAsync(cmd).ConfigureAwait(false);

            var postings = new List<PostingDto>();
            // Stays at the start position when no rows come back, so an empty chunk has
            // LastPosition equal to StartPosition, and resuming from it scans the same window
            // again.
            int lastPos = startPosition;

            foreach (var row in results)
            {
                // HasDocument is true when the transaction itself has a document, or when the
                // posting's invoice is the transaction and that invoice has one.
                postings.Add(new PostingDto(
                    Id: (Guid)row.Id,
                    Position: (int)row.position,
                    DocumentDate: (DateTime)row.docDate,
                    EventDate: (DateTime)row.eventDate,
                    IsDeleted: row.isDeleted == 1,
                    PostingType: (int)row.postingType,

                    AccountId: (int)row.accountFID,
                    AccountType: (int)row.accountType,
                    VatId: (int)row.vatFID,
                    VatAccountId: (int)row.vatAccountFID,
                    VatAccountType: (int)row.vatAccountType,
                    VatAcquisitionAccountId: (int)row.vatAcquisitionAccountFID,
                    VatAcquisitionAccountType: (int)row.vatAcquisitionAccountType,
                    CostCenterId: (int)row.costCenterFID,
                    FiscalYearId: (int)row.fiscalYearFID,
                    Text: (string)row.text,
                    IsDebit: row.isDebit,
                    IsConfirmed: row.isConfirmed,
                    Amount: (decimal)row.amount,
                    FcAmount: (decimal)row.fcAmount,
                    VatAmount: (decimal)row.vatAmount,
                    VatFcAmount: (decimal)row.vatFcAmount,
                    VatRate: (decimal)row.vatPercent,
                    VatQuote: (decimal)row.vatQuote,
                    TransactionId: (Guid)row.transactionID,
                    DocumentNumber: (int)row.docNum,
                    InvoiceNum: (int)row.invoiceNum,
                    PersonRole: (int)row.personRole,
                    InvoiceVatId: (int)row.invoiceVatFID,
                    InvoiceTotalAmount: (decimal)row.totalAmount,
                    InvoiceTotalFcAmount: (decimal)row.totalAmountFc,
                    HasDocument: row.hasDocument,
                    FreeInvoiceNumber: (string)row.freeInvoiceNumber,
                    PartyId: (int)row.partyId
                ));
                // Rows arrive ordered by position, so the final assignment leaves the chunk's
                // highest position.
                lastPos = row.position;
            }

            return new PostingChunk(startPosition, lastPos, postings);
        }
    }
}
