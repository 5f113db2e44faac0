/*
 * Answers SyncPreviewQuery by running the validate query over the request's money account code and
 * postings and returning the list of synchronization postings it yields. The handler calls only
 * Validate.
 */
using MediatR;
using Obbenix.Core.Application.Queries.AccountSynchronization.Validate;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;
using Obbenix.Core.Messages.Accounting.Synchronization;

namespace Obbenix.Core.Server.Features.AccountSynchronization
{
    public class SyncPreviewQueryHandler : IRequestHandler<SyncPreviewQuery, IList<SynchronizationPosting>>
    {
        private readonly IValidateQuery _validateQuery;

        public SyncPreviewQueryHandler(IValidateQuery validateQuery)
        {
            _validateQuery = validateQuery ?? throw new ArgumentNullException(nameof(validateQuery));
        }

        public Task<IList<SynchronizationPosting>> Handle(SyncPreviewQuery request, CancellationToken cancellationToken)
        {
            return _validateQuery.Validate(request.MoneyAccountCode, request.Postings, cancellationToken);
        }
    }
}
