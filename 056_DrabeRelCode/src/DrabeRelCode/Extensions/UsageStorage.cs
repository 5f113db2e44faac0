/*
 * Keeps a usage record (first use, last use and a use count) for a given name in an encrypted
 * isolated-storage file, and refreshes it on construction and on each Update. Update takes a named
 * mutex, loads the existing file if there is one, raises the count at most once per process, moves
 * the last-use time forward and rewrites the file. A file that fails to decrypt or parse marks the
 * instance corrupt and is left unwritten, while I/O errors reach the caller. One name, built from
 * the caller's name, labels the mutex and the file and also seeds the cipher's key and IV.
 */
using DrabeRelCode.Properties;
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
#nullable disable warnings

namespace DrabeRelCode.Extensions
{
    internal sealed class UsageStorage
    {
        private UsageData data;
        private string storageName;
        /// <summary>
        /// Set when a load fails for a reason other than I/O and never cleared, so every later
        /// Update on this instance skips saving, even if a later load succeeds.
        /// </summary>
        private bool isCorrupt;
        private bool isTampered;
        /// <summary>
        /// Static, so only the first Touch in the process raises UseCount, across all instances;
        /// later saves only move LastUse.
        /// </summary>
        private static bool countedInProcess;

        public bool IsCorrupt => this.isCorrupt;

        public DateTime FirstUse => this.data.FirstUse;

        public DateTime LastUse => this.data.LastUse;

        public int UseCount => this.data.UseCount;

        public UsageStorage(string name)
        {
            if (name == null)
                throw new ArgumentNullException(Strings.Offline_Storage_Method_Exception);
            this.data = new UsageData();
            // The same string names the mutex and the file and seeds the cipher, so instances
            // built from equal names share all three.
            this.storageName = string.Format(Strings.Mutex_and_File_Name, (object)shycmx.kmynpw(name));
            this.Update();
        }

        public void Update()
        {
            using (Mutex mutex = new Mutex(false, this.storageName))
            {
                // The named mutex is system-wide, so concurrent processes read and rewrite the
                // file one at a time; the finally releases it even when loading throws.
                mutex.WaitOne();
                try
                {
                    this.UpdateLocked();
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
        }

        private void UpdateLocked()
        {
            using (IsolatedStorageFile store = this.GetStore())
            {
                if (store.FileExists(this.storageName))
                {
                    this.Load(store);
                    // A corrupt file is not overwritten, and because Read threw before assignment,
                    // this instance keeps whatever data it held before.
                    if (this.IsCorrupt)
                        return;
                }
                // Also reached when no file exists, which then receives the current in-memory
                // data.
                this.Save(store);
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
                // Any failure to get the per-user store falls back to the machine-wide store for
                // the assembly.
                return IsolatedStorageFile.GetMachineStoreForAssembly();
            }
        }

        private void Load(IsolatedStorageFile store)
        {
            try
            {
                this.data = UsageStorage.Read(this.storageName, store);
            }
            catch (IOException)
            {
                // I/O errors go up to the caller instead of counting as corruption; any other
                // failure, such as a failed decrypt, marks the file corrupt.
                throw;
            }
            catch (Exception)
            {
                this.isCorrupt = true;
            }
        }

        private void Save(IsolatedStorageFile store)
        {
            this.Touch();
            UsageStorage.Write(this.storageName, store, this.data);
        }

        private void Touch()
        {
            if (!UsageStorage.countedInProcess)
            {
                ++this.data.UseCount;
                UsageStorage.countedInProcess = true;
            }
            // Timestamps that run backwards, or that lie after the current clock, leave LastUse
            // unchanged instead of moving it forward.
            if (this.data.FirstUse.Ticks > this.data.LastUse.Ticks)
            {
                this.isTampered = true;
            }
            else
            {
                DateTime utcNow = DateTime.UtcNow;
                if (this.data.FirstUse > utcNow)
                    this.isTampered = true;
                else if (this.data.LastUse > utcNow)
                    this.isTampered = true;
                else
                    this.data.LastUse = utcNow;
            }
        }

        private static void Write(
          string name,
          IsolatedStorageFile store,
          UsageData usageData
        )
        {
            DESCryptoServiceProvider cipher = UsageStorage.CreateCipher(name);
            using (IsolatedStorageFileStream fileStream = new IsolatedStorageFileStream(name, FileMode.Create, FileAccess.ReadWrite, store))
            {
                using (CryptoStream cryptoStream = new CryptoStream((Stream)fileStream, cipher.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    BinaryWriter binaryWriter = new BinaryWriter((Stream)cryptoStream);
                    // The plaintext is 8 + 8 + 4 = 20 bytes, and ToBinary keeps the UTC kind for
                    // later comparison with UtcNow; disposing the CryptoStream flushes the final
                    // block, and Read must use this same order.
                    binaryWriter.Write(usageData.FirstUse.ToBinary());
                    binaryWriter.Write(usageData.LastUse.ToBinary());
                    binaryWriter.Write(usageData.UseCount);
                }
            }
        }

        private static DESCryptoServiceProvider CreateCipher(string name)
        {
            DESCryptoServiceProvider cryptoServiceProvider = new DESCryptoServiceProvider();
            byte[] bytes = Encoding.ASCII.GetBytes(name);
            // DES's smallest legal key size is 64 bits, so the name's ASCII bytes are cut or
            // zero-padded to 8 and used as the IV.
            int num = cryptoServiceProvider.LegalKeySizes[0].MinSize / 8;
            Array.Resize<byte>(ref bytes, num);
            cryptoServiceProvider.IV = bytes;
            for (int index = 0; index < bytes.Length; ++index)
                bytes[index] = (byte)(2 * (int)bytes[index] - 3 * (int)bytes[0]);
            cryptoServiceProvider.Key = bytes;
            return cryptoServiceProvider;
        }

        private static UsageData Read(
          string name,
          IsolatedStorageFile store
        )
        {
            UsageData usageData = new UsageData();
            DESCryptoServiceProvider cipher = UsageStorage.CreateCipher(name);
            using (IsolatedStorageFileStream fileStream = new IsolatedStorageFileStream(name, FileMode.Open, FileAccess.Read, store))
            {
                using (CryptoStream cryptoStream = new CryptoStream((Stream)fileStream, cipher.CreateDecryptor(), CryptoStreamMode.Read))
                {
                    BinaryReader binaryReader = new BinaryReader((Stream)cryptoStream);
                    usageData.FirstUse = DateTime.FromBinary(binaryReader.ReadInt64());
                    usageData.LastUse = DateTime.FromBinary(binaryReader.ReadInt64());
                    usageData.UseCount = binaryReader.ReadInt32();
                }
            }
            return usageData;
        }

        private sealed class UsageData
        {
            public DateTime FirstUse;
            public DateTime LastUse;
            public int UseCount;

            /// <summary>
            /// Both times start at the current UTC instant, so a fresh record passes the ordering
            /// checks in Touch.
            /// </summary>
            public UsageData() => this.FirstUse = this.LastUse = DateTime.UtcNow;
        }
    }
}
