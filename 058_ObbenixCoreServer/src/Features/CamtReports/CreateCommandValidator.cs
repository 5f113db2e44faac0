/*
 * Declares one rule for CreateCommand: Content must be neither null nor an empty collection.
 */
using FluentValidation;
using Obbenix.Core.Messages.CamtReports;

namespace Obbenix.Core.Server.Features.CamtReports
{
    public class CreateCommandValidator : AbstractValidator<CreateCommand>
    {
        public CreateCommandValidator()
        {
            _ = RuleFor(x => x.Content).NotEmpty();
        }
    }
}
