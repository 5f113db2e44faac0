/*
 * Keeps one lock record per database ID in a static, case-insensitive registry, with a null ID
 * stored under the empty string. Lock records the holder's command, command ID, user and time, and
 * creates a fresh AutoResetEvent. UnLock clears every field and sets that event, waking one thread
 * waiting on WaitHandle. IsLocked depends only on Time, which Lock sets to the current time and
 * UnLock resets to DateTime.MinValue.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using IxtaVik;

namespace JalraRex {
    public class DBLocker {
        private bool _strongLock = false;

        public static readonly object SyncRoot = new();
        private AutoResetEvent _waitEvent;

        private static ConcurrentDictionary<string, DBLocker> dictLockers
            = new(StringComparer.OrdinalIgnoreCase);

        public static void Clear() {
            dictLockers.Clear();
        }

        /// <summary>
        /// Returns the registered locker for dbID. When none exists and autoCreate is true, a new
        /// locker built from TZ_CI is registered and returned; with autoCreate false, an unknown ID
        /// gives null.
        /// </summary>
        public static DBLocker GetLockerOrCreate(TzNetClient TZ_CI, string dbID = null, bool autoCreate = true) {
            if (dbID == null) // для обратной совместимости
            {
                dbID = string.Empty;
            }

            if (dictLockers.ContainsKey(dbID)) //если уже зарегистрирован в списке такой сервер логический то
            {
                return dictLockers[dbID];
            }
            else if (autoCreate) //если неуказано что исключительно проверка на существование локера, создаем новый
            {
                var locker = new DBLocker(TZ_CI);
                dictLockers[dbID] = locker;
                return locker;
            }

            return null;
        }

        public TzNetClient TZ_CI { get; private set; }

        public Guid CmdID { get; private set; } = Guid.Empty;
        public TzCommand Cmd { get; private set; }
        public DateTime Time { get; private set; } = DateTime.MinValue;
        public string User { get; private set; } = string.Empty;
        public TzCommand LockedCMD { get; private set; }
        public Guid LockedCMDGuid { get; private set; } = Guid.Empty;
        public Guid LockID { get; private set; } = Guid.Empty;
        public bool Ellapsed { get; set; }
        public WaitHandle WaitHandle => _waitEvent;
        public bool IsLocked => this.Time != DateTime.MinValue;

        /// <summary>
        /// Copies the state of info when it is given, but LockedCMD and LockedCMDGuid are then
        /// overwritten with TZ_CI's current command and command ID. The TZ_CI property itself is
        /// set only by Lock.
        /// </summary>
        public DBLocker(TzNetClient TZ_CI, DBLocker info = null) {
            if (info != null) {
                this.LockID = info.LockID;
                this.Cmd = info.Cmd;
                this.Time = info.Time;
                this.User = info.User;
                this.CmdID = info.CmdID;
                this.LockedCMD = info.LockedCMD;
                this.LockedCMDGuid = info.LockedCMDGuid;
                this._strongLock = info._strongLock;
            }

            this.LockedCMD = TZ_CI.Cmd;
            this.LockedCMDGuid = TZ_CI.CmdInfo.cmdID;
        }

        /// <summary>
        /// Clears LockedCMD and LockedCMDGuid. Each call replaces _waitEvent, so a thread that took
        /// WaitHandle before a later Lock keeps waiting on the older event.
        /// </summary>
        public void Lock(Guid lockID, TzNetClient TZ_CI, bool strongLock) {
            this.LockID = lockID;
            this.LockedCMD = TzCommand.NONE;
            this.LockedCMDGuid = Guid.Empty;
            this._strongLock = strongLock;
            this.TZ_CI = TZ_CI;
            this.Cmd = TZ_CI.Cmd;
            this.CmdID = TZ_CI.CmdInfo.cmdID;
            this.User = TZ_CI.UserName;
            this.Time = DateTime.Now;
            _waitEvent = new AutoResetEvent(false);
            if (TzTypesSettings.isDebugMode)
                TzServer.LogMessage(null, $"{TZ_CI.IDString} '{TZ_CI.Cmd}' lock [{this}]");
        }

        /// <summary>
        /// The debug log reads TZ_CI before it is cleared, and the final Set releases a single
        /// waiter.
        /// </summary>
        public void UnLock() {
            if (TzTypesSettings.isDebugMode)
                TzServer.LogMessage(null, $"{TZ_CI.IDString} '{TZ_CI.Cmd}' unlock. [{this}]");
            this.TZ_CI = null;
            this.Cmd = TzCommand.NONE;
            this.CmdID = Guid.Empty;
            this.User = string.Empty;
            this.Time = DateTime.MinValue;
            this.LockID = Guid.Empty;
            this.LockedCMD = TzCommand.NONE;
            this.LockedCMDGuid = Guid.Empty;
            this.Ellapsed = false;
            this._strongLock = false;
            _waitEvent?.Set();
        }

        public override string ToString() {
            return $"USER: {this.User}; CMD: {this.Cmd}; TIME: {this.Time:HH:mm:ss.ffff}";
        }

        /// <summary>
        /// The snapshot leaves out the strong-lock flag and Ellapsed.
        /// </summary>
        public CmdLockInfo ToInfo() {
            return new CmdLockInfo {
                cmd = this.Cmd, cmdID = this.CmdID, Time = this.Time, user = this.User, lockID = this.LockID,
                lockedCMD = this.LockedCMD, lockedCMDGuid = this.LockedCMDGuid
            };
        }
    }
}
