/*
 * Runs every registered FluentValidation validator for a MediatR request before its handler.
 * Failures from all validators are gathered into one ValidationException, and only a request with
 * none reaches the next step of the pipeline.
 */
using FluentValidation;
using FluentValidation.Results;
using MediatR;

namespace Obbenix.Core.Server.Infrastructure
{
    public class ValidationPipelineBehavior<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
    {
        private readonly List<IValidator<TRequest>> _validators;

        public ValidationPipelineBehavior(IEnumerable<IValidator<TRequest>> validators)
        {
            // The validators are copied into a list once, at construction. If none are registered,
            // every request passes.
            _validators = validators.ToList();
        }

        public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
        {
            var context = new ValidationContext<TRequest>(request);
            var failures = _validators
                .Select(v => v.Validate(context))
                .SelectMany(result => result.Errors)
                .Where(f => f != null)
                .ToList();

            if (failures.Count != 0)
            {
                // Throwing here means the handler never runs. For example, two validators yielding
                // one and two errors give one exception carrying three failures.
                throw new ValidationException(failures);
            }

            return await next(cancellationToken);
        }
    }
}
