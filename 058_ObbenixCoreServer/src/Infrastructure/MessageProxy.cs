using MediatR;
using Obbenix.Core.Common.Infrastructure;

namespace Obbenix.Core.Server.Infrastructure
{
    /// <summary>
    /// Turns a message from the client (its type name and serialized body) into the request it names,
    /// sends it through the mediator and returns the serialized reply; a command without a reply
    /// answers MediatR's Unit.
    /// </summary>
    public class MessageProxy : IMessageProxy
    {
        private readonly IMediator _mediator;
        private readonly IObjectSerializer _serializer;
        private readonly ITypeNameProvider _typeNameProvider;

        public MessageProxy(IMediator mediator, IObjectSerializer serializer, ITypeNameProvider typeNameProvider)
        {
            _mediator = mediator ?? throw new ArgumentNullException(nameof(mediator));
            _serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
            _typeNameProvider = typeNameProvider ?? throw new ArgumentNullException(nameof(typeNameProvider));
        }

        public async Task<string> Send(string messageType, string message, CancellationToken cancellationToken)
        {
            var type = _typeNameProvider.GetType(messageType);
            if (!typeof(IBaseRequest).IsAssignableFrom(type))
                throw new ArgumentException($"Type '{messageType}' is not a request.", nameof(messageType));
            var request = _serializer.Deserialize(message, type);
            var result = await _mediator.Send(request, cancellationToken);
            return _serializer.Serialize(result);
        }
    }
}
