/*
 * Relays each pushed ClientPendingInfo to every logged-in connection whose user-client list
 * contains the info's ClientId. Each such connection gets one execute-type NotifyTenantPendingInfo
 * query. Completion and error signals are ignored.
 */
using Obbenix.Core.Common.DTO.Documents;

using IxtaVik;

namespace JalraRex.Core
{
    public class ClientPendingInfoObserver : IObserver<ClientPendingInfo>
    {
        /// <summary>
        /// sends ClientPendingInfo to all logged-in netClients that have access to the client
        /// </summary>
        public void OnNext(ClientPendingInfo value)
        {
            // A connection matches when any of its user-client GUIDs equals value.ClientId; if
            // none match, nothing is sent.
            var TZ_CIs = TzServer.Instance.GetLoginedClients(x => x.UserClients.Any(uc => uc[TzUserClientFrnFilter.UserClientID].GuidValue==value.ClientId));

            foreach (var TZ_CI in TZ_CIs)
            {

                using (TzQuery query = new TzQuery(TzCommand.NotifyTenantPendingInfo))
                {
                    query.AddObject(value);
                    query.QueryType = TzQueryType.Execute;
                    TZ_CI.PrepareQuery(query);
                    TZ_CI.SendQuery(query);
                }


            }
        }
        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }
    }
}
