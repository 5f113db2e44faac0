/*
 * Keeps, per name, the first and last time a program was used and how many times it was started,
 * in a small DES-encrypted file in isolated storage. The constructor builds a storage name and
 * calls Update, which holds a named mutex of that same name while UpdateStore loads any existing
 * file, records this use and writes the file back. If the file can't be decrypted or parsed, the
 * tracker is marked corrupted and the file is not rewritten. The count grows at most once across
 * all instances, because the guard flag is static.
 */
using System;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
namespace DrabeRelCode.Extensions
{
    internal sealed class TrialUsageTracker
    {
        /// <summary>
        /// Starts as a fresh record with both times set to now, and is replaced by Read's result
        /// when a stored file loads.
        /// </summary>
        private TrialUsageTracker.UsageData data;
        private string storageName;
        /// <summary>
        /// Set only by Load and never cleared, so once it is set, every later Update on this
        /// instance returns without saving.
        /// </summary>
        private bool isCorrupted;
        /// <summary>
        /// Set by RecordUsage when the stored times are inconsistent, and never cleared.
        /// </summary>
        private bool clockTampered;
        /// <summary>
        /// Static and shared by every instance, so the first RecordUsage call on any tracker is the
        /// only one that increments UsageCount.
        /// </summary>
        private static bool usageCounted;
        public bool IsCorrupted
        {
            get
            {
                return this.isCorrupted;
            }
        }
        public DateTime FirstUse
        {
            get
            {
                return this.data.FirstUse;
            }
        }
        public DateTime LastUse
        {
            get
            {
                return this.data.LastUse;
            }
        }
        public int UsageCount
        {
            get
            {
                return this.data.UsageCount;
            }
        }
        public TrialUsageTracker(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 59947), kytdkl.bpqynq(1413)));
            }
            this.data = new TrialUsageTracker.UsageData();
            // This one string serves as the isolated storage file name, the mutex name and the key
            // material for CreateCipher, so changing it orphans existing files.
            this.storageName = string.Format(kysykl.gknwmm(kytdko.bpqyoa("", 62021), kytdkl.bpqynq(1552)), kysyaj.ovssqt(name));
            this.Update();
        }
        public void Update()
        {
            // The mutex is created unowned and shares the storage name, so trackers using the same
            // name wait here and don't interleave their read-modify-write.
            Mutex mutex = new Mutex(false, this.storageName);
            try
            {
                mutex.WaitOne();
                try
                {
                    this.UpdateStore();
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
            finally
            {
                if (mutex != null)
                {
                    ((IDisposable)mutex).Dispose();
                }
            }
        }
        private void UpdateStore()
        {
            IsolatedStorageFile isolatedStorageFile = this.GetStore();
            try
            {
                // With no file yet, Save writes the fresh record: both times are now, and the
                // count is 1 if no earlier tracker has counted.
                if (isolatedStorageFile.FileExists(this.storageName))
                {
                    this.Load(isolatedStorageFile);
                    // The unreadable file is left as it is instead of being overwritten with new
                    // counters.
                    if (this.IsCorrupted)
                    {
                        return;
                    }
                }
                this.Save(isolatedStorageFile);
            }
            finally
            {
                if (isolatedStorageFile != null)
                {
                    ((IDisposable)isolatedStorageFile).Dispose();
                }
            }
        }
        private IsolatedStorageFile GetStore()
        {
            try
            {
                // Any failure to get the per-user store falls back to the machine-wide store.
                return IsolatedStorageFile.GetUserStoreForAssembly();
            }
            catch (Exception)
            {
                return IsolatedStorageFile.GetMachineStoreForAssembly();
            }
        }
        private void Load(IsolatedStorageFile store)
        {
            try
            {
                this.data = TrialUsageTracker.Read(this.storageName, store);
            }
            catch (System.IO.IOException)
            {
                // IO errors such as a locked file propagate out of Update instead of being treated
                // as corruption.
                throw;
            }
            catch (Exception)
            {
                // Other failures land here, for example a decryption padding error or a file too
                // short to read.
                this.isCorrupted = true;
            }
        }
        private void Save(IsolatedStorageFile store)
        {
            // RecordUsage must run first so that Write serializes the updated record.
            this.RecordUsage();
            this.Write(this.storageName, store);
        }
        private void RecordUsage()
        {
            bool counted = TrialUsageTracker.usageCounted;
            if (!counted)
            {
                TrialUsageTracker.UsageData usage = this.data;
                // UsageData is a class, so this increments data.UsageCount itself.
                usage.UsageCount = usage.UsageCount + 1;
                TrialUsageTracker.usageCounted = true;
            }
            long firstTicks = this.data.FirstUse.Ticks;
            long lastTicks = this.data.LastUse.Ticks;
            // For example, a stored FirstUse later than LastUse sets the flag and leaves LastUse
            // unchanged, yet Save still writes the record.
            if (firstTicks > lastTicks)
            {
                this.clockTampered = true;
                return;
            }
            DateTime utcNow = DateTime.UtcNow;
            // For example, if the clock was set back a day after the last run, LastUse lies in the
            // future and the update is skipped.
            if (this.data.FirstUse > utcNow || this.data.LastUse > utcNow)
            {
                this.clockTampered = true;
                return;
            }
            this.data.LastUse = utcNow;
        }
        private void Write(string name, IsolatedStorageFile store)
        {
            DESCryptoServiceProvider dESCryptoServiceProvider = TrialUsageTracker.CreateCipher(name);
            IsolatedStorageFileStream isolatedStorageFileStream = new IsolatedStorageFileStream(name, (System.IO.FileMode)kytdkl.bpqynq(9), (System.IO.FileAccess)kytdkl.bpqynq(20), store);
            try
            {
                CryptoStream cryptoStream = new CryptoStream(isolatedStorageFileStream, dESCryptoServiceProvider.CreateEncryptor(), (CryptoStreamMode)kytdkl.bpqynq(2));
                try
                {
                    System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(cryptoStream);
                    // The plaintext is two Int64 values followed by an Int32 (20 bytes), and Read
                    // must consume them in the same order.
                    binaryWriter.Write(this.data.FirstUse.ToBinary());
                    binaryWriter.Write(this.data.LastUse.ToBinary());
                    binaryWriter.Write(this.data.UsageCount);
                }
                finally
                {
                    // Disposing the CryptoStream flushes the final padded block before the
                    // underlying file stream is disposed.
                    if (cryptoStream != null)
                    {
                        ((IDisposable)cryptoStream).Dispose();
                    }
                }
            }
            finally
            {
                if (isolatedStorageFileStream != null)
                {
                    ((IDisposable)isolatedStorageFileStream).Dispose();
                }
            }
        }
        private static DESCryptoServiceProvider CreateCipher(string name)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] bytes = Encoding.ASCII.GetBytes(name);
            // DES's minimum legal key size is 64 bits, so Resize truncates the name's ASCII bytes
            // to 8 or pads them with zeros.
            int keyLength = des.LegalKeySizes[0].MinSize / 8;
            Array.Resize<byte>(ref bytes, keyLength);
            // The IV takes the name bytes, and the key is then derived from those same bytes, so
            // the same name always yields the same cipher.
            des.IV = bytes;
            for (int i = 0; i < bytes.Length; i++)
            {
                // The cast wraps each result to a byte, and because index 0 is rewritten first,
                // every later byte uses the already changed bytes[0].
                bytes[i] = (byte)(kytdkl.bpqynq(9) * bytes[i] - kytdkl.bpqynq(29) * bytes[0]);
            }
            des.Key = bytes;
            return des;
        }
        /// <summary>
        /// Decrypts with the cipher derived from the name and reads the fields in Write's order; a
        /// wrong key or short data makes it throw.
        /// </summary>
        private static TrialUsageTracker.UsageData Read(string name, IsolatedStorageFile store)
        {
            TrialUsageTracker.UsageData result = new TrialUsageTracker.UsageData();
            DESCryptoServiceProvider dESCryptoServiceProvider = TrialUsageTracker.CreateCipher(name);
            IsolatedStorageFileStream isolatedStorageFileStream = new IsolatedStorageFileStream(name, (System.IO.FileMode)kytdkl.bpqynq(20), (System.IO.FileAccess)kytdkl.bpqynq(2), store);
            try
            {
                CryptoStream cryptoStream = new CryptoStream(isolatedStorageFileStream, dESCryptoServiceProvider.CreateDecryptor(), (CryptoStreamMode)kytdkl.bpqynq(3));
                try
                {
                    System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(cryptoStream);
                    result.FirstUse = System.DateTime.FromBinary(binaryReader.ReadInt64());
                    result.LastUse = System.DateTime.FromBinary(binaryReader.ReadInt64());
                    result.UsageCount = binaryReader.ReadInt32();
                }
                finally
                {
                    if (cryptoStream != null)
                    {
                        ((IDisposable)cryptoStream).Dispose();
                    }
                }
            }
            finally
            {
                if (isolatedStorageFileStream != null)
                {
                    ((IDisposable)isolatedStorageFileStream).Dispose();
                }
            }
            return result;
        }
        /// <summary>
        /// A reference type, so its fields are changed in place through any variable that holds it.
        /// </summary>
        private sealed class UsageData
        {
            public DateTime FirstUse;
            public DateTime LastUse;
            public int UsageCount;
            public UsageData()
            {
                // Both times get the same instant, so a new record passes RecordUsage's FirstUse
                // <= LastUse check.
                this.FirstUse = (this.LastUse = DateTime.UtcNow);
            }
        }
    }
}
