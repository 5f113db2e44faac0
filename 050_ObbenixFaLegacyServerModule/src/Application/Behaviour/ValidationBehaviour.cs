using FluentValidation;

namespace Obbenix.Fa.LegacyServer.Module.Application.Behaviour;

/// <summary>
/// Runs all validators of the request and throws one exception with every failure, before the
/// handler runs.
/// </summary>
public class ValidationBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
{
    private readonly IEnumerable<IValidator<TRequest>> _validators;

    public ValidationBehaviour(IEnumerable<IValidator<TRequest>> validators)
    {
        _validators = validators;
    }

    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        // With no validators, the request goes straight to the handler.
        if (_validators.Any())
        {
            var context = new ValidationContext<TRequest>(request);
            // All validators run concurrently on one shared context. Their failures are gathered,
            // so the caller sees every error, not only the first.
            var validationResults = await Task.WhenAll(_validators.Select(v => v.ValidateAsync(context, cancellationToken)));
            var failures = validationResults.Where(r => r.Errors.Count != 0).SelectMany(r => r.Errors).ToList();
            if (failures.Count != 0)
                throw new Obbenix.Fa.BuildingBlocks.Application.Exceptions.ValidationException(failures);
        }
        // This is reached only when no validator reported a failure.
        return await next(cancellationToken);
    }
}
