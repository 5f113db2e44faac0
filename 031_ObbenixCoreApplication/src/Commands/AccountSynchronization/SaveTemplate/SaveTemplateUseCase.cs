/*
 * Saves an account synchronization template by handing the account code, template and cancellation
 * token unchanged to the account repository.
 */
namespace Obbenix.Core.Application.Commands.AccountSynchronization.SaveTemplate
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Obbenix.Core.Application.Repositories;
    using Obbenix.Core.Common.DTO.Accounting.Syncronization;

    public class SaveTemplateUseCase : ISaveTemplateUseCase
    {
        private readonly IAccountRepository _accountRepository;

        public SaveTemplateUseCase(IAccountRepository accountRepository)
        {
            // A null repository fails here, at construction, with ArgumentNullException instead of
            // on the first Exceute call.
            _accountRepository = accountRepository ?? throw new ArgumentNullException(nameof(accountRepository));
        }

        public async Task Exceute(
            string accoutnCode,
            Template template,
            CancellationToken cancellationToken)
        {
            // The repository call is awaited, so its failures and cancellation reach the caller of
            // Exceute.
            await _accountRepository.SaveTemplate(accoutnCode, template, cancellationToken);
        }
    }
}
