/*
 * Keeps an in-memory list of client rows and, per client GUID, a ClientDataCache holding that
 * client's fiscal years and VAT periods. Every read or change of the client list happens under
 * TzSQLHelper.syncListClients. Readers get new TzDataRow instances built from the stored rows,
 * except through the GUID indexer and FindClient. A client is admitted only with a non-empty GUID,
 * a trimmed name not yet listed and a GUID not yet listed. Per-database loads group table rows by
 * client GUID and hand each group to that client's data cache. Refresh, Reset and Delete keep the
 * list in step and raise ClientAdded and ClientRemoved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxtaVik;

namespace JalraRex {
    public class ClientCache {
        /// <summary>
        /// Stored client rows in insertion order; a client whose database changes is moved to the
        /// end. Touched only while syncListClients is held.
        /// </summary>
        private readonly List<TzDataRow> _listClients = new();

        /// <summary>
        /// One ClientDataCache per client GUID. It is a concurrent dictionary, so it is read and
        /// filled outside the list lock. GetData creates entries on first use and Delete(Guid)
        /// drops them.
        /// </summary>
        private readonly System.Collections.Concurrent.ConcurrentDictionary<Guid, ClientDataCache>  dictClientData = new();

        /// <summary>
        /// Raised only from AddClientToCache, which runs while syncListClients is held, so handlers
        /// run inside that lock; each handler gets its own TzDataRow instance rather than the
        /// stored row.
        /// </summary>
        public event Action<TzDataRow> ClientAdded;
        /// <summary>
        /// Raised inside the list lock when Refresh moves a client to another database, and after
        /// the lock is released when Delete(Guid) removes one.
        /// </summary>
        public event Action<TzDataRow> ClientRemoved;

        public ClientCache() {}

        /// <summary>
        /// Builds a new list of new TzDataRow instances, so sorting never reorders _listClients.
        /// Order is by trimmed client name using culture-sensitive String.Compare.
        /// </summary>
        public IReadOnlyList<TzDataRow> Clients {
            get {
                lock (TzSQLHelper.syncListClients) {
                    var result = new List<TzDataRow>(_listClients.Count);
                    foreach (var item in _listClients) {
                        result.Add(new TzDataRow(item, false));
                    }

                    result.Sort((x, y) => String.Compare(
                        x[TzClientFilter.Client].StringTrimValue,
                        y[TzClientFilter.Client].StringTrimValue));
                    return result;
                }
            }
        }

        /// <summary>
        /// Concatenates every listed client's fiscal years in list order; GetData creates an empty
        /// cache for a client that has none yet. syncListClients stays held while each client's
        /// syncClientDataCache lock is taken, so the two locks nest in that order.
        /// </summary>
        public IReadOnlyList<TzDataRow> FiscalYears {
            get {
                lock (TzSQLHelper.syncListClients) {
                    var fyear = new List<TzDataRow>();
                    foreach (var drClient in _listClients) {
                        var clientGUID = drClient[TzClientFilter.ClientGUID].GuidValue;
                        var dataCache  = GetData(clientGUID);
                        fyear.AddRange(dataCache.FiscalYears);
                    }

                    return fyear;
                }
            }
        }

        /// <summary>
        /// Same walk as FiscalYears, collecting VAT periods instead.
        /// </summary>
        public IReadOnlyList<TzDataRow> VATPeriods {
            get {
                lock (TzSQLHelper.syncListClients) {
                    var vatPeriods = new List<TzDataRow>();
                    foreach (var drClient in _listClients) {
                        var clientGUID = drClient[TzClientFilter.ClientGUID].GuidValue;
                        var dataCache  = GetData(clientGUID);
                        vatPeriods.AddRange(dataCache.VATPeriods);
                    }

                    return vatPeriods;
                }
            }
        }

        /// <summary>
        /// Returns the stored row itself, not a copy; Refresh relies on this when it imports new
        /// values into that row. Guid.Empty returns null without a search, and when several rows
        /// share a GUID, Find gives the first.
        /// </summary>
        public TzDataRow this[Guid index] {
            get {
                if (index == Guid.Empty) {
                    return null;
                }

                lock (TzSQLHelper.syncListClients) {
                    return _listClients.Find(x => x[TzClientFilter.ClientGUID].GuidValue == index);
                }
            }
        }

        /// <summary>
        /// Returns the cache for clientGUID, creating it on first use. Another thread may insert
        /// between the ContainsKey check and AddOrUpdate. In that case the update delegate stores
        /// the existing instance back and points cache at it, so both callers share one
        /// ClientDataCache.
        /// </summary>
        public ClientDataCache GetData(Guid clientGUID) {
            if (dictClientData.ContainsKey(clientGUID))
                return dictClientData[clientGUID];

            ClientDataCache cache = new ClientDataCache();
            dictClientData.AddOrUpdate(clientGUID, cache,
                (key, oldValue) => cache = dictClientData[clientGUID]);
            return cache;
        }

        public TzDataRow FindClient(Guid clientGUID) {
            if (clientGUID == Guid.Empty) {
                return null;
            }

            return this[clientGUID];
        }

        /// <summary>
        /// Check and insert share one lock hold, so two threads cannot both pass the check for the
        /// same name or GUID. A refused client returns false; CanAddClient logs the reason, which
        /// is not passed back.
        /// </summary>
        public bool Add(TzDataRow dr_Client) {
            lock (TzSQLHelper.syncListClients) {
                string msg;
                if (!CanAddClient(dr_Client, out msg)) {
                    return false;
                }

                AddClientToCache(dr_Client);
            }

            return true;
        }

        /// <summary>
        /// Loads fiscal years for every listed client of database dbID. Rows are first grouped by
        /// client GUID, e.g. rows for A, A, B give A two rows and B one. Every matching client must
        /// have a group: with clients A, B and C in dbID, A and B receive their rows and C throws,
        /// leaving A and B already filled. Groups for GUIDs not in the list are ignored.
        /// </summary>
        public void AddFiscalYears(string dbID, TzDataTable dt) {
            Dictionary<Guid, List<TzDataRow>> dict = new();
            foreach (TzDataRow dr in dt.Rows) {
                var clientGUID = dr[TzFiscalYearFrnFilter.ClientGUID].GuidValue;
                List<TzDataRow> temp = null;
                if (dict.ContainsKey(clientGUID)) {
                    temp = dict[clientGUID];
                }
                else {
                    temp = new List<TzDataRow>();
                    dict.Add(clientGUID, temp);
                }

                temp.Add(dr);
            }

            Guid[] guids = null;
            // Only the GUID snapshot is taken under the list lock; the per-client caches are
            // filled after the lock is released.
            lock (TzSQLHelper.syncListClients) {
                guids
                    = _listClients.Where(item =>
                            item[TzClientFrnFilter.Database].StringTrimValue.EqualNoCase(dbID, false))
                        .Select(item => item[TzClientFilter.ClientGUID].GuidValue).ToArray();
            }

            foreach (var guid in guids) {
                var cache = GetData(guid);
                if (!dict.ContainsKey(guid)) {
                    throw new Exception("ClientCache.AddFiscalYears: FiscalYears not exists for client: "
                                        + guid);
                }

                cache.AddFiscalYears(dict[guid]);
            }
        }

        /// <summary>
        /// Same steps as AddFiscalYears, for VAT periods; each ClientDataCache.AddVATPeriods also
        /// recomputes the period end dates.
        /// </summary>
        public void AddVATPeriods(string dbID, TzDataTable dt) {
            Dictionary<Guid, List<TzDataRow>> dict = new();
            foreach (TzDataRow dr in dt.Rows) {
                var clientGUID = dr[TzVATPeriodFrnFilter.ClientGUID].GuidValue;
                List<TzDataRow> temp = null;
                if (dict.ContainsKey(clientGUID)) {
                    temp = dict[clientGUID];
                }
                else {
                    temp = new List<TzDataRow>();
                    dict.Add(clientGUID, temp);
                }

                temp.Add(dr);
            }

            Guid[] guids = null;
            lock (TzSQLHelper.syncListClients) {
                guids = _listClients.Where(item =>
                        item[TzClientFrnFilter.Database].StringTrimValue.EqualNoCase(dbID, false))
                    .Select(item => item[TzClientFilter.ClientGUID].GuidValue).ToArray();
            }

            foreach (var guid in guids) {
                var cache = GetData(guid);
                if (!dict.ContainsKey(guid)) {
                    throw new Exception("ClientCache.AddVATPeriods: VATPeriods not exists for client: " + guid);
                }

                cache.AddVATPeriods(dict[guid]);
            }
        }

        /// <summary>
        /// Brings the stored row for dr_Client's GUID in line with dr_Client. An unknown GUID is
        /// added whatever delete says; with delete the row is removed; otherwise new values are
        /// imported into the stored row. Everything runs under syncListClients; Delete takes that
        /// lock again on the same thread, which Monitor allows.
        /// </summary>
        private void Refresh(TzDataRow dr_Client, bool delete = false) {
            lock (TzSQLHelper.syncListClients) {
                var clientGUID = dr_Client[TzClientFilter.ClientGUID].GuidValue;
                var dr         = this[clientGUID];
                if (dr == null) // add new or delete non-exist for Dispatcher
                {
                    string msg;
                    // A refused add throws with the same message CanAddClient has already logged.
                    if (!CanAddClient(dr_Client, out msg)) {
                        throw new Exception(msg);
                    }

                    AddClientToCache(new TzDataRow(dr_Client, false));
                }
                else {
                    if (delete)
                    {
                        Delete(clientGUID);
                    }
                    else {
                        var oldClientName = dr[TzClientFilter.Client].StringTrimValue;
                        var newClientName = dr_Client[TzClientFilter.Client].StringTrimValue;
                        var oldDatabase = dr[TzClientFrnFilter.Database].StringTrimValue
                            .ToLower(); //нужно сравнивать без учета регистра, т.к. в SQL сравнение идет без учета
                        var newDatabase
                            = dr_Client[TzClientFrnFilter.Database].StringTrimValue
                                .ToLower(); //регистра, а в памяти сравниваем чувствительно к регистру, поэтому переделал чтобы сравнение происходило одинаково в обеих местах

                        if (oldClientName !=
                            newClientName) //если клиент поменял имя, то необходимо проверить, чтобы в других базах небыло такого клиента
                        {
                            // Only names are compared here, not GUIDs. The client's own row still
                            // carries the old name, so only another client can match the new one.
                            var existClients
                                = _listClients.ToDictionary(i => i[TzClientFilter.Client].StringTrimValue,
                                    i => i[TzClientFrnFilter.Database].StringTrimValue);
                            if (existClients.ContainsKey(newClientName)) {
                                var msg
                                    = $"Database '{dr_Client[TzClientFrnFilter.Database].StringTrimValue}' and database '{dr[TzClientFrnFilter.Database].StringTrimValue}' contains the same client '{newClientName}'";
                                TzServer.LogMessage("ClientCache.Refresh", msg);
                                throw new Exception(msg);
                            }
                        }

                        // Import overwrites the stored row in place, so its list position stays
                        // unchanged unless the database changes below.
                        dr.Import(dr_Client);

                        // A database change raises ClientRemoved then ClientAdded; the updated row
                        // is taken out of the list and AddClientToCache appends a fresh copy.
                        if (oldDatabase
                            != newDatabase) //если клиент поменял базу данных то его позиция в массиве должна поменяться на его место в новой базе
                        {
                            // Removed before AddClientToCache so the list never holds two rows
                            // with this GUID; ClientRemoved receives an instance built from the
                            // already updated row.
                            _listClients.Remove(dr);
                            DeleteClientFromCache(dr);
                            AddClientToCache(dr_Client);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refresh runs first so the client row exists or is updated before its data is replaced.
        /// Data is reset only when both tables are given; with either one null, the client's fiscal
        /// years and VAT periods are left untouched.
        /// </summary>
        public void Reset(TzDataRow drClient, TzDataTable dtFiscalYear = null, TzDataTable dtVatPeriods = null) {
            Refresh(drClient); // Обновляем запись в ClientCache
            if (dtFiscalYear != null && dtVatPeriods != null) {
                GetData(drClient[TzClientFilter.ClientGUID].GuidValue).ResetCache(dtFiscalYear, dtVatPeriods);
            }
        }

        /// <summary>
        /// Removes every row with this GUID and its data cache. ClientRemoved fires once, after the
        /// lock is released, with the last row removed. If no row matched, no event fires, but any
        /// data cache for the GUID is still dropped.
        /// </summary>
        public void Delete(Guid clientGUID) {
            TzDataRow drClientInList = null;
            lock (TzSQLHelper.syncListClients) {
                var list = _listClients.FindAll(x => x[TzClientFilter.ClientGUID].GuidValue == clientGUID);
                while (list.Count > 0) {
                    drClientInList
                        = list[0]; // для новых версий файлов зацепляющихся за OBBENIX NG, когда у них клиент приходит пустой
                    list.RemoveAt(0);
                    _listClients.Remove(drClientInList);
                }
            }

            ClientDataCache tempClientDataCache;
            dictClientData.TryRemove(clientGUID, out tempClientDataCache);

            if (drClientInList != null)
                DeleteClientFromCache(drClientInList);
        }

        /// <summary>
        /// GUIDs are collected up front and each goes through Delete(Guid), so the list lock is
        /// taken and released once per client.
        /// </summary>
        internal void Delete(List<TzDataRow> clients) {
            //очищаем клиентов и их кэш
            if (clients.Count == 0)
                return;

            List<Guid> clientsToRemove = clients.Select(c => c[TzClientFilter.ClientGUID].GuidValue).ToList();
            foreach (var guid in clientsToRemove) {
                Delete(guid);
            }
        }

        /// <summary>
        /// Splits a trailing '#n' suffix off a name. 'Acme#3' gives 'Acme' and 3. 'Acme', 'Acme#0',
        /// 'Acme#-2' and 'Acme#x' come back unchanged with 1. Because LastIndexOf is used, 'A#B#2'
        /// gives 'A#B' and 2.
        /// </summary>
        internal string GetClientNum(string clientName, out int num) {
            num = 1;

            int pos = clientName.LastIndexOf('#');
            if (pos >= 0) {
                int number;
                if (int.TryParse(clientName.Substring(pos + 1), out number) && number > 0) {
                    num        = number;
                    clientName = clientName.Substring(0, pos);
                }
            }

            return clientName;
        }

        /// <summary>
        /// The whole check runs under syncListClients, and the dictionary is rebuilt from
        /// _listClients on each call.
        /// </summary>
        internal string CheckName(string clientName, bool add = true) {
            lock (TzSQLHelper.syncListClients) {
                int num;
                // Base names match case-insensitively, and a name without a suffix counts as 1, so
                // 'Acme' and 'acme#1' both add 1 under 'Acme'.
                var clientPowers = new Dictionary<string, TzNumberArray>(StringComparer.OrdinalIgnoreCase);
                foreach (var client in _listClients.Select(c => c[TzClientFilter.Client].StringTrimValue).ToList()) {
                    string clientNameWithoutPower = GetClientNum(client, out num);

                    TzNumberArray powerArray = new TzNumberArray();
                    if (clientPowers.ContainsKey(clientNameWithoutPower)) {
                        powerArray = clientPowers[clientNameWithoutPower];
                    }
                    else {
                        clientPowers[clientNameWithoutPower] = powerArray;
                    }

                    powerArray.Add(num);
                }

                string clientWithoutPower = GetClientNum(clientName, out num);
                var    powerArray2        = new TzNumberArray();
                if (clientPowers.ContainsKey(clientWithoutPower)) {
                    powerArray2 = clientPowers[clientWithoutPower];
                }
                else {
                    clientPowers[clientWithoutPower] = powerArray2;
                }

                // When the number returned by the array differs from the requested one, the name
                // is rebuilt as 'base#number'. For example, 'Acme' with num 1 and a returned 2
                // gives 'Acme#2'; an equal number returns clientName as given.
                int power = add
                    ? powerArray2.Add(num) //добавление в базы имени без номера, получение имени с номером
                    : powerArray2.TryAdd(num); //генерация имени с номером, но без добавления в базу.
                if (power != num) {
                    return String.Format("{0}#{1}", clientWithoutPower, power);
                }
                else {
                    if (!add)
                        powerArray2.Add(
                            num); //тем самым считается что имя добавлено в базу, хотя фактически это не так
                }

                return clientName;
            }
        }

        /// <summary>
        /// Runs three checks in order, each logging and setting msg on failure: an empty GUID, a
        /// listed client with the same trimmed name (exact, case-sensitive match) and a listed
        /// client with the same GUID. Callers hold syncListClients.
        /// </summary>
        private bool CanAddClient(TzDataRow dr, out string msg) {
            msg = string.Empty;
            var drClientGUID = dr[TzClientFilter.ClientGUID].GuidValue;
            if (drClientGUID == System.Guid.Empty) {
                msg = $"Client '{dr[TzClientFilter.Client].StringTrimValue}' with empty GUID ignored. DB: '{dr[TzClientFrnFilter.Database].StringTrimValue}'";
                TzServer.LogMessage("ClientsCache.CanAddClient", msg);
                return false;
            }

            // Maps each listed name to its database so the message can name the database that
            // already holds the clashing client.
            var existClients
                = _listClients.ToDictionary(i => i[TzClientFilter.Client].StringTrimValue,
                    i => i[TzClientFrnFilter.Database].StringTrimValue);
            if (existClients.ContainsKey(dr[TzClientFilter.Client].StringTrimValue)) {
                msg
                    = $"Database '{dr[TzClientFrnFilter.Database].StringTrimValue}' and database '"
                      + $"{existClients[dr[TzClientFilter.Client].StringTrimValue]}' contains the same client '{dr[TzClientFilter.Client].StringTrimValue}'";
                TzServer.LogMessage("ClientsCache.CanAddClient", msg);
                return false;
            }

            var existGuidClient = this[drClientGUID];
            if (existGuidClient != null) {
                msg
                    = $"Database '{dr[TzClientFrnFilter.Database].StringTrimValue}' and database '"
                      + $"{existGuidClient[TzClientFrnFilter.Database].StringTrimValue}' contains the same client '{dr[TzClientFilter.Client].StringTrimValue}'. GUID: {dr[TzClientFilter.ClientGUID].StringTrimValue}";
                TzServer.LogMessage("ClientsCache.CanAddClient", msg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores one TzDataRow built from client and gives ClientAdded a second, separate
        /// instance; the caller holds syncListClients.
        /// </summary>
        private void AddClientToCache(TzDataRow client) {
            _listClients.Add(new TzDataRow(client, false));
            ClientAdded?.Invoke(new TzDataRow(client, false));
        }

        /// <summary>
        /// Only raises ClientRemoved; taking the row out of _listClients is left to the caller.
        /// </summary>
        private void DeleteClientFromCache(TzDataRow client) {
            ClientRemoved?.Invoke(new TzDataRow(client, false));
        }
    }
}
