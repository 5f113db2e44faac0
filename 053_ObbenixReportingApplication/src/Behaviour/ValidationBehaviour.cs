/*
 * Runs every registered FluentValidation validator for the request concurrently before the
 * handler. If any validator reports errors, it throws the application's ValidationException with
 * all collected failures. With no validators registered, the request goes straight to the handler.
 */
using FluentValidation;
using FluentValidation.Results;
using MediatR;
using ValidationException = Obbenix.Fa.BuildingBlocks.Application.Exceptions.ValidationException;

namespace Obbenix.Reporting.Application.Behaviour;

public class ValidationBehaviour<TRequest, TResponse>(IEnumerable<IValidator<TRequest>> validators) : IPipelineBehavior<TRequest, TResponse> {
	public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken) {
		if(validators.Any()) {
			var context = new ValidationContext<TRequest>(request);
			// All validators share one context, and the failures from all results are flattened
			// into a single list.
			IList<ValidationFailure> errors = (await Task.WhenAll(validators.Select(v => v.ValidateAsync(context, cancellationToken)))).Where(r => r.Errors.Any())
			                                                                                                              .SelectMany(r => r.Errors)
			                                                                                                              .ToList();
			if(errors.Any()) {
				throw new ValidationException(errors);
			}
		}
		return await next.Invoke(cancellationToken);
	}
}
