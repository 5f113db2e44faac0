/*
 * Disposable registry key: counts and lists values and subkeys, reads a value with a fallback
 * default, sets or deletes a value, and closes.
 */
using System;
using System.Collections.Generic;

namespace Obbenix.Fa.Legacy.Types.Shared.Services.Platforms
{
    public interface IRegistryKey : IDisposable
    {
        int ValueCount { get; }
        IEnumerable<string> GetSubKeyNames();
        IEnumerable<string> GetValueNames();
        object GetValue(string name, object defaultValue);
        void SetValue(string name, object value);
        void DeleteValue(string name);
        void Close();
    }
}
