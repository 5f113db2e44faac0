/*
 * Handles SyncCommand by running the synchronize use case for the command's money account with its
 * postings and its commit and ignore-errors flags, returning the use case's boolean result.
 */
using MediatR;
using Obbenix.Core.Application.Commands.AccountSynchronization.Synchronize;
using Obbenix.Core.Messages.Accounting.Synchronization;

namespace Obbenix.Core.Server.Features.AccountSynchronization
{
    public class SyncCommandHandler : IRequestHandler<SyncCommand, bool>
    {
        private readonly ISyncronizeUseCase _syncronizeUseCase;

        public SyncCommandHandler(ISyncronizeUseCase syncronizeUseCase)
        {
            _syncronizeUseCase = syncronizeUseCase ?? throw new ArgumentNullException(nameof(syncronizeUseCase));
        }

        public Task<bool> Handle(SyncCommand request, CancellationToken cancellationToken)
        {
            // The second argument is always false here, whatever the request holds.
            return _syncronizeUseCase.Execute(request.MoneyAccountCode, false, request.CommitTransactions, request.Postings, request.IgnoreErrors, cancellationToken);
        }
    }
}
