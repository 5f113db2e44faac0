/*
 * MediatR request that carries a Guid Id; the covariant TResult is its response type.
 */
using MediatR;

namespace Obbenix.Reporting.Application.Contracts;

public interface ICommand<out TResult> : IRequest<TResult> {
	Guid Id { get; }
}
