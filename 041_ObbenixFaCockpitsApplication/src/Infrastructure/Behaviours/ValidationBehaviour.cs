using FluentValidation;
using MediatR;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Behaviours;

/// <summary>
/// Runs all validators for the request and throws one exception with every failure, before the
/// handler runs.
/// </summary>
public class ValidationBehaviour<TRequest, TResponse>(IEnumerable<IValidator<TRequest>> validators) : IPipelineBehavior<TRequest, TResponse>
{
    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        var context = new ValidationContext<TRequest>(request);
        var failures = new List<FluentValidation.Results.ValidationFailure>();
        foreach (var validator in validators)
        {
            failures.AddRange((await validator.ValidateAsync(context, cancellationToken)).Errors);
        }

        if (failures.Count != 0)
            throw new Obbenix.Fa.BuildingBlocks.Application.Exceptions.ValidationException(failures);

        return await next(cancellationToken);
    }
}
