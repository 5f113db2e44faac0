/*
 * Stores a domain event notification as a row in the outbox table and arranges for the outbox to
 * be sent once per command execution. The row name comes from the notifications mapper, and the
 * content is JSON of the notification. The send is not started directly. A queued method on the
 * client checks a command-scope flag, so SendOutbox runs only for the first queued method in that
 * scope. If the insert fails, its error is returned and nothing is queued.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Reflection;
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using IxtaVik;

namespace JalraRex.Outbox
{
    public static class OutboxAccessor
    {
        private const string PARAMETER_NAME = "outbox-requested";

        static IDomainNotificationsMapper _domainNotificationsMapper = new DomainNotificationsMapper(new Assembly[] { typeof(JalraRex.Action.Transaction.DomainEvents.PostingsChangedDomainEvent).Assembly });

        public static TzCommandError Add(TzNetClient TZ_CI, int clientId, IDomainEventNotification<DomainEvent> notification)
        {
            var notificationName = _domainNotificationsMapper.GetName(notification.GetType());
            // Serializing with the runtime type writes the concrete notification's properties, not
            // only those of the declared interface type.
            var serializedContent = System.Text.Json.JsonSerializer.Serialize(notification, notification.GetType());

            var dbManager = new TzDBManager(TZ_CI, false, null)
            {
                Table = TzTable.Outbox
            };
            dbManager.DataRow[TzOutboxFilter.UID].Value = notification!.Id;
            dbManager.DataRow[TzOutboxFilter.ClientFID].Value = clientId;
            dbManager.DataRow[TzOutboxFilter.DateOccurred].Value = notification!.DomainEvent!.DateOccurred;
            // SqlDateTime.MinValue is the smallest value a SQL Server datetime column accepts;
            // DateTime.MinValue lies outside that range.
            dbManager.DataRow[TzOutboxFilter.DateReadByAll].Value = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            dbManager.DataRow[TzOutboxFilter.Name].Value = notificationName!;
            dbManager.DataRow[TzOutboxFilter.Content].Value = serializedContent!;
            var error = dbManager.dbInsertWithID();
            // Returning here keeps a send from being queued for a row that was never written.
            if(error != TzCommandError.None)
            {
                return error;
            }

            // queue a server command which will trigger sending the messages - do it only once per command execution
            TZ_CI.QueueMethod((TzCommandError err, object state) =>
            {
                // The flag is checked when the queued method runs, not when Add is called. Several
                // Add calls in one command each queue a method, but only the first to run finds
                // the key missing and sends.
                if (!TZ_CI.CommandScopeParameters.ContainsKey(PARAMETER_NAME))
                {
                    TZ_CI.CommandScopeParameters.Add(PARAMETER_NAME, true);
                    ServerServiceLocator.SendOutbox();
                }
            });

            return error;
        }
    }
}
