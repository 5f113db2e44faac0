/*
 * Implements IRuntimePlatform for platforms without native support. Most calls only log, through
 * TzTypesSettings, that they do nothing, and the queries return empty or null results.
 * ProtectBytes and UnprotectBytes form a reversible Base64 encoding that ignores entropy and
 * scope. Data produced by one therefore reads back only through the other.
 */
using System;
using System.Collections.Generic;
using System.Text;

using IxtaVik;

namespace Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;

public class NullRuntimePlatform : IRuntimePlatform
{
    /// <summary>
    /// Empty and, unlike the other no-op members, writes no log message.
    /// </summary>
    public void Initialize()
    {}

    private void WriteMessage(string source)
    {
        TzTypesSettings.LogMessage(source, "Does nothing on this platform");
    }

    public void RemoveFile(string path)
    {
        WriteMessage("NullRuntimePlatform.RemoveFile");
    }
    public void SetDirectoryAccess(string path)
    {
        WriteMessage("NullRuntimePlatform.SetDirectoryAccess");
    }

    public void SetFileAccess(string path)
    {
        WriteMessage("NullRuntimePlatform.SetFileAccess");
    }
            
    public void ClearMemory()
    {
        WriteMessage("NullRuntimePlatform.ClearMemory");
    }

    public byte[] ProtectBytes(byte[] bytes, byte[] enthropy, Scope scope)
    {
        TzTypesSettings.LogMessage("NullRuntimePlatform.ProtectBytes", "Can't protect on this platform");
        // The input becomes Base64 text and then bytes via Encoding.Default; UnprotectBytes undoes
        // both steps in reverse order. Input not produced this way makes FromBase64String throw
        // FormatException.
        var base64EncodedText = Convert.ToBase64String(bytes);
        return Encoding.Default.GetBytes(base64EncodedText);
    }
    public byte[] UnprotectBytes(byte[] bytes, byte[] enthropy, Scope scope)
    {
        TzTypesSettings.LogMessage("NullRuntimePlatform.UnprotectBytes", "Can't unprotect on this platform");
        return Convert.FromBase64String(Encoding.Default.GetString(bytes));
    }

    public void PostApplicationExit(int threadId)
    {
        WriteMessage("NullPlatformFileRemover.PostApplicationExit");
    }

    public void DoApplicationEvent()
    {
        WriteMessage("NullPlatformFileRemover.DoApplicationEvent");
    }

    public void ShowQueryMessage(TzQuery query)
    {
        WriteMessage("NullPlatformFileRemover.ShowQueryMessage");
    }

    public IReadOnlyList<ProcessInfo> GetProcess(string name)
    {
        WriteMessage("NullRuntimePlatform.GetProcess");
        return [];
    }

    /// <summary>
    /// Open and create both return null here, so callers must check the key before using it.
    /// </summary>
    public IRegistryKey OpenRegistryKey(string path, Scope scope, bool writable)
    {
        WriteMessage("NullRuntimePlatform.GetRegistryKey");
        return null;
    }
    public void DeleteRegistryKey(string path, Scope scope)
    {
        WriteMessage("NullRuntimePlatform.DeleteRegistryKey");
    }

    public IRegistryKey CreateRegistryKey(string path, Scope scope)
    {
        WriteMessage("NullRuntimePlatform.CreateRegistryKey");
        return null;
    }

    public PlatformInfo GetPlatformInfo()
    {
        // All seven fields are the literal Undefined.
        return new PlatformInfo("Undefined","Undefined","Undefined","Undefined","Undefined","Undefined","Undefined");
    }

    public void SetThreadSta(System.Threading.Thread thread)
    {
        WriteMessage("NullPlatformFileRemover.SetThreadSta");
    }

    public void LoadDllDirectories(string obbenixSolutionsPath)
    {
        WriteMessage("NullRuntimePlatform.LoadDllDirectories");
    }
    
    public void WriteWarningToSystemLog(string message)
    {
        WriteMessage("NullPlatformFileRemover.WriteWarningToSystemLog");
    }
}
