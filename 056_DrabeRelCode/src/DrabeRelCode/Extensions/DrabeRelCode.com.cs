/*
 * Keeps a per-identifier usage record (first use, last use and use count) in an encrypted
 * isolated-storage file, and updates it once each time an instance is built. The constructor
 * derives a store name that serves as the file name, the named-mutex name and the source of the
 * cipher key and IV. Under that mutex, an existing file is decrypted and loaded. If loading fails
 * with a non-IO error, the record is flagged corrupt and left unwritten. Otherwise the count is
 * incremented, the last-use time is advanced when the timestamps are consistent, and the whole
 * record is rewritten.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wcrimb
    {
    /// <summary>
    /// In-memory form of the stored record. A fresh one starts with first and last use both set to
    /// the same current UTC time.
    /// </summary>
    private sealed class UsageRecord
    {
        public System.DateTime FirstUseUtc;

        public System.DateTime LastUseUtc;

        public int UseCount;

        public UsageRecord()
        {
            FirstUseUtc = (LastUseUtc = System.DateTime.UtcNow);
        }
    }

    /// <summary>
    /// Replaced wholesale by the loaded record in LoadUsage. Otherwise it keeps the fresh record
    /// created in the constructor.
    /// </summary>
    private UsageRecord _usage;

    private string _storeName;

    /// <summary>
    /// Set only when the file exists but cannot be decoded, and exposed through dfcccx.
    /// </summary>
    private bool _isCorrupt;

    private bool _isTampered;

    public bool dfcccx
    {
        get
        {
            return _isCorrupt;
        }
    }

    public System.DateTime dfcccy
    {
        get
        {
            return _usage.FirstUseUtc;
        }
    }

    public System.DateTime dfcccz
    {
        get
        {
            return _usage.LastUseUtc;
        }
    }

    public int dfccda
    {
        get
        {
            return _usage.UseCount;
        }
    }

    /// <summary>
    /// A null identifier is rejected before any storage is touched. Construction itself records a
    /// use, since vgfwys is called at the end.
    /// </summary>
    public wcrimb(string identifier)
    {
        if (identifier == null)
        {
            throw new System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("֦֥֩֬֎֥֭֡", 62297), wcrmye.sqfrgc(1339)));
        }

        _usage = new UsageRecord();
        _storeName = string.Format(wcriuv.qibeqg(wcrmyh.sqfrgm("ٰػرُٶإ٩٢٥", 60309), wcrmye.sqfrgc(1340)), (object)wcrikb.xbocpd(identifier));
        vgfwys();
    }

    /// <summary>
    /// The mutex is named after the store, so processes using the same name on the machine take
    /// turns reading and rewriting the file. It is released in finally so that an exception from
    /// the update does not leave it held.
    /// </summary>
    public void vgfwys()
    {
        using (System.Threading.Mutex mutex = new System.Threading.Mutex(false, _storeName))
        {
            mutex.WaitOne();
            try
            {
                UpdateUsage();
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }
    }

    private void UpdateUsage()
    {
        using (System.IO.IsolatedStorage.IsolatedStorageFile store = GetIsolatedStore())
        {
            // With no file yet, the fresh record goes straight to RecordUse and becomes the first
            // saved entry.
            if (store.FileExists(_storeName))
            {
                LoadUsage(store);
                // A corrupt file is kept as is rather than overwritten with a new record.
                if (dfcccx)
                {
                    return;
                }
            }

            RecordUse(store);
        }
    }

    /// <summary>
    /// Any failure to open the per-user store falls back to the machine-wide store for the
    /// assembly.
    /// </summary>
    private System.IO.IsolatedStorage.IsolatedStorageFile GetIsolatedStore()
    {
        try
        {
            return System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForAssembly();
        }
        catch (System.Exception)
        {
            return System.IO.IsolatedStorage.IsolatedStorageFile.GetMachineStoreForAssembly();
        }
    }

    private void LoadUsage(System.IO.IsolatedStorage.IsolatedStorageFile store)
    {
        try
        {
            _usage = ReadUsage(_storeName, store);
        }
        catch (System.IO.IOException)
        {
            throw;
        }
        catch (System.Exception)
        {
            _isCorrupt = true;
        }
    }

    private void RecordUse(System.IO.IsolatedStorage.IsolatedStorageFile store)
    {
        RegisterUse();
        SaveUsage(_storeName, store);
    }

    private void RegisterUse()
    {
        // The count rises even when one of the checks below then refuses to move the last-use
        // time.
        _usage.UseCount += 1;
        // If first use is later than last use, or either is in the future, LastUseUtc stays
        // unchanged. For example, a stored last use one hour ahead of now is kept and only the
        // count goes up.
        if (_usage.FirstUseUtc.Ticks > _usage.LastUseUtc.Ticks)
        {
            _isTampered = true;
            return;
        }

        System.DateTime now = System.DateTime.UtcNow;
        if (_usage.FirstUseUtc > now || _usage.LastUseUtc > now)
        {
            _isTampered = true;
            return;
        }

        _usage.LastUseUtc = now;
    }

    private void SaveUsage(string name, System.IO.IsolatedStorage.IsolatedStorageFile store)
    {
        System.Security.Cryptography.DESCryptoServiceProvider des = CreateCipher(name);
        // FileMode.Create truncates any earlier file, so each save replaces the whole record.
        using (System.IO.IsolatedStorage.IsolatedStorageFileStream stream = new System.IO.IsolatedStorage.IsolatedStorageFileStream(name, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, store))
        {
            using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream((System.IO.Stream)stream, des.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write))
            {
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter((System.IO.Stream)cs);
                // The plain layout is two Int64 DateTime.ToBinary values followed by an Int32
                // count, 20 bytes in all, which ReadUsage reads back in the same order.
                bw.Write(_usage.FirstUseUtc.ToBinary());
                bw.Write(_usage.LastUseUtc.ToBinary());
                bw.Write(_usage.UseCount);
            }
        }
    }

    private static System.Security.Cryptography.DESCryptoServiceProvider CreateCipher(string name)
    {
        System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
        byte[] bytes = System.Text.Encoding.ASCII.GetBytes(name);
        // For DES this is 8 bytes, so the ASCII name is cut to its first 8 characters or padded
        // with zero bytes. A 5-character name, for instance, gets 3 trailing zeros.
        int count = des.LegalKeySizes[0].MinSize / 8;
        System.Array.Resize<byte>(ref bytes, count);
        // The IV is the padded name itself; the key is then derived from the same array in place.
        des.IV = bytes;
        for (int i = 0; i < bytes.Length; i++)
        {
            // bytes[0] is rewritten on the first pass, so every later byte is combined with the
            // already transformed first byte, not the original one.
            bytes[i] = (byte)(wcrmye.sqfrgc(9) * bytes[i] - wcrmye.sqfrgc(29) * bytes[0]);
        }

        des.Key = bytes;
        return des;
    }

    private static UsageRecord ReadUsage(string name, System.IO.IsolatedStorage.IsolatedStorageFile store)
    {
        UsageRecord result = new UsageRecord();
        System.Security.Cryptography.DESCryptoServiceProvider des = CreateCipher(name);
        using (System.IO.IsolatedStorage.IsolatedStorageFileStream stream = new System.IO.IsolatedStorage.IsolatedStorageFileStream(name, System.IO.FileMode.Open, System.IO.FileAccess.Read, store))
        {
            using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream((System.IO.Stream)stream, des.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Read))
            {
                System.IO.BinaryReader br = new System.IO.BinaryReader((System.IO.Stream)cs);
                result.FirstUseUtc = System.DateTime.FromBinary(br.ReadInt64());
                result.LastUseUtc = System.DateTime.FromBinary(br.ReadInt64());
                result.UseCount = br.ReadInt32();
            }
        }

        return result;
    }
}

}
