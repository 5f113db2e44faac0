using FluentValidation;
using MediatR;
using ValidationException = Obbenix.Fa.BuildingBlocks.Application.Exceptions.ValidationException;

namespace Obbenix.UserAccess.Application.Behaviour;

/// <summary>
/// Runs every validator of the request and throws one exception with all failures before the
/// handler runs.
/// </summary>
public class ValidationBehaviour<TRequest, TResponse>(IEnumerable<IValidator<TRequest>> validators) : IPipelineBehavior<TRequest, TResponse>
{
    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        if (validators.Any())
        {
            var context = new ValidationContext<TRequest>(request);
            var failures = (await Task.WhenAll(validators.Select(v => v.ValidateAsync(context, cancellationToken))))
                .SelectMany(r => r.Errors)
                .ToList();
            if (failures.Count != 0)
                throw new ValidationException(failures);
        }
        return await next(cancellationToken);
    }
}
