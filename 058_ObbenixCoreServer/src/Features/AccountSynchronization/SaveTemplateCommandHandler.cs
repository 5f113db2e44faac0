/*
 * Handles SaveTemplateCommand, which has no result, by passing its account code and template to
 * the save-template use case and awaiting it.
 */
using MediatR;
using Obbenix.Core.Application.Commands.AccountSynchronization.SaveTemplate;
using Obbenix.Core.Messages.Accounting.Synchronization;

namespace Obbenix.Core.Server.Features.AccountSynchronization
{
    internal class SaveTemplateCommandHandler : IRequestHandler<SaveTemplateCommand>
    {
        private readonly ISaveTemplateUseCase _saveTemplateUseCase;

        public SaveTemplateCommandHandler(ISaveTemplateUseCase saveTemplateUseCase)
        {
            _saveTemplateUseCase = saveTemplateUseCase ?? throw new ArgumentNullException(nameof(saveTemplateUseCase));
        }

        public async Task Handle(SaveTemplateCommand request, CancellationToken cancellationToken)
        {
            // Awaiting lets any exception from the use case reach the sender, and completion here
            // signals that the save finished.
            await _saveTemplateUseCase.Exceute(request.AccountCode, request.Template, cancellationToken);
        }
    }
}
