using System;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient
    {
        /// <summary>
        /// Runs an Obbenix.Core message (query or command) through the mediator of a service scope of
        /// this session and hands back its reply; an ObbenixException gives its command error, any
        /// other failure SERVER_EXCEPTION with the message added to the session's errors.
        /// </summary>
        internal (TzCommandError error, object data) Send(object message)
        {
            try
            {
                using IServiceScope scope = GetServiceScope();
                IMediator mediator = scope.ServiceProvider.GetRequiredService<IMediator>();
                object data = mediator.Send(message).GetAwaiter().GetResult();
                return (TzCommandError.NONE, data);
            }
            catch (Exception ex)
            {
                Exception baseException = ex.GetBaseException();
                TzServer.LogException(nameof(Send), baseException);
                if (baseException is ObbenixException obbenixException)
                    return (obbenixException.CommandError, null);
                AddErrorMessage(baseException.Message, string.Empty);
                return (TzCommandError.SERVER_EXCEPTION, null);
            }
        }

        /// <summary>The query item of a request that a child session answers (ProcessQuery's child path).</summary>
        private sealed class gq
        {
            internal TzQueryItem qi;

            /// <summary>The child's reply is copied into the item's reply query.</summary>
            internal void awo(TzQuery reply) => qi?.GetResultFrom(reply);
        }

        /// <summary>Send with the reply typed (default when the reply is of another type).</summary>
        internal (TzCommandError error, T data) Send<T>(object message)
        {
            var (error, data) = Send(message);
            return (error, data is T typed ? typed : default);
        }
    }
}
