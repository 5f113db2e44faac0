using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Obbenix.Core.Common.DTO.Documents;

namespace Obbenix.Core.Common.DTO.Documents
{
    /// <summary>The DMS stores whose pending (not yet booked) documents are watched.</summary>
    public enum DmsStorageType
    {
        Invoice,
        Journal,
    }

    /// <summary>The pending-document state of one client, as the sessions of its users are told.</summary>
    [Serializable]
    public class ClientPendingInfo
    {
        public Guid ClientId { get; set; }

        public bool HasPendingInvoices { get; set; }

        public bool HasPendingJournal { get; set; }
    }
}

namespace Obbenix.Core.Application.Services.PendingDocuments
{
    /// <summary>Keeps which clients have pending DMS documents and tells its observers when that changes.</summary>
    public interface IPendingDocumentService
    {
        void SetPendingState(Guid clientId, DmsStorageType storageType, bool hasPending);

        ClientPendingInfo GetPendingInfo(Guid clientId);
    }

    public class PendingDocumentService : IPendingDocumentService, IObservable<ClientPendingInfo>
    {
        readonly ConcurrentDictionary<Guid, ClientPendingInfo> states = new ConcurrentDictionary<Guid, ClientPendingInfo>();
        readonly List<IObserver<ClientPendingInfo>> observers = new List<IObserver<ClientPendingInfo>>();

        public ClientPendingInfo GetPendingInfo(Guid clientId) => states.GetOrAdd(clientId, id => new ClientPendingInfo { ClientId = id });

        /// <summary>Records the state; the observers hear of it only when it changed.</summary>
        public void SetPendingState(Guid clientId, DmsStorageType storageType, bool hasPending)
        {
            ClientPendingInfo info = GetPendingInfo(clientId);
            ClientPendingInfo changed;
            lock (info)
            {
                bool old = storageType == DmsStorageType.Invoice ? info.HasPendingInvoices : info.HasPendingJournal;
                if (old == hasPending)
                    return;
                if (storageType == DmsStorageType.Invoice)
                    info.HasPendingInvoices = hasPending;
                else
                    info.HasPendingJournal = hasPending;
                changed = new ClientPendingInfo { ClientId = clientId, HasPendingInvoices = info.HasPendingInvoices, HasPendingJournal = info.HasPendingJournal };
            }
            IObserver<ClientPendingInfo>[] current;
            lock (observers)
                current = observers.ToArray();
            foreach (IObserver<ClientPendingInfo> observer in current)
                observer.OnNext(changed);
        }

        public IDisposable Subscribe(IObserver<ClientPendingInfo> observer)
        {
            lock (observers)
                observers.Add(observer);
            return new Unsubscriber(() => { lock (observers) observers.Remove(observer); });
        }

        sealed class Unsubscriber(Action dispose) : IDisposable
        {
            public void Dispose() => dispose();
        }
    }
}
