/*
 * Keeps a per-key usage record (first use, last use and run count) in isolated storage, encrypted
 * with a cipher derived from the store name. The constructor builds the store name from the key
 * and immediately calls Update, which takes a named mutex so that processes sharing the name do
 * not interleave reads and writes. Update loads any existing file, stops if it cannot be decoded,
 * and otherwise refreshes the timestamps and count and rewrites the whole file. A static flag
 * makes the count rise at most once per process, however many instances are built or updated.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class UsageStore
    {
        private UsageData data;
        private string storeName;
        private bool isInvalid;
        private bool isClockTampered;
        /// <summary>
        /// Static, so it is shared by every instance in the process; after the first Refresh, later
        /// ones only touch timestamps.
        /// </summary>
        private static bool countedThisRun;

        public bool IsInvalid
        {
            get
            {
                return isInvalid;
            }
        }

        public DateTime FirstUse
        {
            get
            {
                return data.FirstUse;
            }
        }

        public DateTime LastUse
        {
            get
            {
                return data.LastUse;
            }
        }

        public int UseCount
        {
            get
            {
                return data.UseCount;
            }
        }

        public UsageStore(string key)
        {
            if (key == null)
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("q~{rYvzr", 58280), 3));
            data = new UsageData();
            // The store name is both the file name and the mutex name, and it also seeds the
            // cipher key and IV.
            storeName = string.Format(upnmti.vjwmtr(upnrhr.qvqupl("", 60651), 4), (object)upnmio.cjyfsy(key));
            Update();
        }

        public void Update()
        {
            // The mutex is named, so it is shared across processes that build the same store name;
            // it is not initially owned, which is why WaitOne must follow.
            using (System.Threading.Mutex mutex = new System.Threading.Mutex(false, storeName))
            {
                mutex.WaitOne();
                try
                {
                    UpdateCore();
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
        }

        private void UpdateCore()
        {
            using (IsolatedStorageFile store = GetStore())
            {
                if (store.FileExists(storeName))
                {
                    Load(store);
                    // An unreadable file is left as it is rather than being overwritten with a
                    // fresh record.
                    if (IsInvalid)
                        return;
                }
                Record(store);
            }
        }

        private IsolatedStorageFile GetStore()
        {
            try
            {
                return IsolatedStorageFile.GetUserStoreForAssembly();
            }
            catch (Exception)
            {
                // Used only when the per-user store cannot be obtained, so the record may then be
                // shared by all users of the machine.
                return IsolatedStorageFile.GetMachineStoreForAssembly();
            }
        }

        private void Load(IsolatedStorageFile store)
        {
            try
            {
                data = Read(storeName, store);
            }
            catch (IOException)
            {
                // I/O failures such as a locked file propagate to the caller; any other failure,
                // for example bad padding or a short stream, only marks the record invalid and
                // leaves the previous data in place.
                throw;
            }
            catch (Exception)
            {
                isInvalid = true;
            }
        }

        private void Record(IsolatedStorageFile store)
        {
            Refresh();
            Write(storeName, store);
        }

        private void Refresh()
        {
            if (!countedThisRun)
            {
                // UsageData is a class, so this alias changes the live record.
                UsageData current = this.data;
                int num = current.UseCount + 1;
                current.UseCount = num;
                countedThisRun = true;
            }
            long ticks1 = data.FirstUse.Ticks;
            long ticks2 = data.LastUse.Ticks;
            // A record whose first use is after its last use, or either of them later than now,
            // keeps its old LastUse. For example, a stored LastUse of 10:00 with the clock now at
            // 09:00 sets the flag, and the file is still rewritten with the raised count.
            if (ticks1 > ticks2)
            {
                isClockTampered = true;
                return;
            }
            DateTime utcNow = DateTime.UtcNow;
            if (data.FirstUse > utcNow || data.LastUse > utcNow)
            {
                isClockTampered = true;
                return;
            }
            data.LastUse = utcNow;
        }

        private void Write(string name, IsolatedStorageFile store)
        {
            using (DESCryptoServiceProvider cryptoServiceProvider = CreateCipher(name))
            {
                // FileMode.Create truncates, so each write replaces the whole record: 8 + 8 + 4 =
                // 20 plaintext bytes.
                using (IsolatedStorageFileStream isolatedStorageFileStream = new IsolatedStorageFileStream(name, FileMode.Create, FileAccess.Write, store))
                {
                    using (CryptoStream cryptoStream = new CryptoStream((Stream)isolatedStorageFileStream, cryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        BinaryWriter binaryWriter = new BinaryWriter((Stream)cryptoStream);
                        binaryWriter.Write(data.FirstUse.ToBinary());
                        binaryWriter.Write(data.LastUse.ToBinary());
                        binaryWriter.Write(data.UseCount);
                    }
                }
            }
        }

        private static DESCryptoServiceProvider CreateCipher(string name)
        {
            DESCryptoServiceProvider cryptoServiceProvider = new DESCryptoServiceProvider();
            byte[] bytes = Encoding.ASCII.GetBytes(name);
            // DES's minimum legal key size is 64 bits, so the name is cut or zero-padded to 8
            // bytes.
            int num1 = cryptoServiceProvider.LegalKeySizes[0].MinSize / 8;
            Array.Resize<byte>(ref bytes, num1);
            cryptoServiceProvider.IV = bytes;
            for (int index = 0; index < bytes.Length; ++index)
                bytes[index] = (byte)(9 * (int)bytes[index] - 29 * (int)bytes[0]);
            cryptoServiceProvider.Key = bytes;
            return cryptoServiceProvider;
        }

        private static UsageData Read(string name, IsolatedStorageFile store)
        {
            UsageData a = new UsageData();
            using (DESCryptoServiceProvider cryptoServiceProvider = CreateCipher(name))
            {
                using (IsolatedStorageFileStream isolatedStorageFileStream = new IsolatedStorageFileStream(name, FileMode.Open, FileAccess.Read, store))
                {
                    using (CryptoStream cryptoStream = new CryptoStream((Stream)isolatedStorageFileStream, cryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        BinaryReader binaryReader = new BinaryReader((Stream)cryptoStream);
                        // Fields are read in the same order Write emits them; a changed layout in
                        // either method makes old files fail to decode.
                        a.FirstUse = DateTime.FromBinary(binaryReader.ReadInt64());
                        a.LastUse = DateTime.FromBinary(binaryReader.ReadInt64());
                        a.UseCount = binaryReader.ReadInt32();
                    }
                }
            }
            return a;
        }

        private sealed class UsageData
        {
            public DateTime FirstUse;
            public DateTime LastUse;
            public int UseCount;

            public UsageData()
            {
                // A fresh record starts with FirstUse equal to LastUse, so the ordering check in
                // Refresh passes.
                FirstUse = LastUse = DateTime.UtcNow;
            }
        }
    }
}
