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
            var (error, failure, data) = SendMessage(message);
            if (failure != null && failure is not ObbenixException)
                AddErrorMessage(failure.Message, string.Empty);
            return (error, data);
        }

        /// <summary>The mediator's reply, or the command error and the exception that stopped it.</summary>
        private (TzCommandError error, Exception failure, object data) SendMessage(object message)
        {
            try
            {
                using IServiceScope scope = GetServiceScope();
                IMediator mediator = scope.ServiceProvider.GetRequiredService<IMediator>();
                object data = mediator.Send(message).GetAwaiter().GetResult();
                return (TzCommandError.NONE, null, data);
            }
            catch (Exception ex)
            {
                Exception baseException = ex.GetBaseException();
                TzServer.LogException(nameof(Send), baseException);
                return (baseException is ObbenixException obbenixException ? obbenixException.CommandError : TzCommandError.SERVER_EXCEPTION, baseException, null);
            }
        }

        /// <summary>The query item of a request that a child session answers (ProcessQuery's child path).</summary>
        private sealed class ChildReply
        {
            internal TzQueryItem queryItem;

            /// <summary>The child's reply is copied into the item's reply query.</summary>
            internal void CopyReply(TzQuery reply) => queryItem?.GetResultFrom(reply);
        }

        /// <summary>Send with the reply typed (default when the reply is of another type).</summary>
        internal (TzCommandError error, T data) Send<T>(object message)
        {
            var (error, data) = Send(message);
            return (error, data is T typed ? typed : default);
        }

        /// <summary>
        /// Send for the client, fiscal year and VAT period given: the session takes them for the
        /// call and gets its own back after it. The reply is typed as in Send&lt;T&gt;; a failure's
        /// message is handed back, not added to the session's errors.
        /// </summary>
        internal (TzCommandError err, string message, T result) Send<T>(object message, Guid clientGuid, int clientId, int fiscalYearId, int vatPeriodId)
        {
            Guid ownClientGuid = ClientGUID;
            int ownClientId = ClientID, ownFiscalYearId = FiscalYearID, ownVatPeriodId = VatPeriodID;
            ClientGUID = clientGuid;
            ClientID = clientId;
            FiscalYearID = fiscalYearId;
            VatPeriodID = vatPeriodId;
            try
            {
                var (error, failure, data) = SendMessage(message);
                return (error, failure?.Message, data is T typed ? typed : default);
            }
            finally
            {
                ClientGUID = ownClientGuid;
                ClientID = ownClientId;
                FiscalYearID = ownFiscalYearId;
                VatPeriodID = ownVatPeriodId;
            }
        }
    }
}
