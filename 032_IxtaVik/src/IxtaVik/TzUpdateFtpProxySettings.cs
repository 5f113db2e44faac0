/*
 * Keeps the update manager's FTP proxy settings in process-wide static fields and stores them
 * under a per-user registry key. Loading reads each value from that key, while saving writes all
 * three back and creates the key if it cannot be opened. Both methods catch every exception and
 * return false instead, so callers must check the result.
 */
using System;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;

namespace IxtaVik
{
    public static class TzUpdateFtpProxySettings
    {
        public static bool UseProxy = false;
        public static string ProxyAddress = String.Empty;
        public static int Port = 0;

        public static bool LoadProxyPoperties()
        {
            try
            {
                IRegistryKey rk = ServiceLocator.RuntimePlatform.OpenRegistryKey(@"Software\Obbenix Software\Obbenix\Obbenix Update Manager", Scope.CurrentUser);
                // A missing key reports false and leaves all three fields as they were.
                if (rk == null)
                    return false;

                // Each current field value is the default, so a value absent from the key keeps
                // what is in memory, e.g. Port stays 0.
                UseProxy = Convert.ToBoolean(rk.GetValue("UseProxy", UseProxy));
                ProxyAddress = (string)rk.GetValue("ProxyAddress", ProxyAddress);
                Port = Convert.ToInt32(rk.GetValue("Port", Port));
            }
            catch
            {
                // A failed conversion, such as a non-numeric Port, lands here, and fields assigned
                // before it keep their new values.
                return false;
            }
            
            return true;
        }

        public static bool SaveProxyPoperties()
        {
            try
            {
                IRegistryKey rk = ServiceLocator.RuntimePlatform.OpenRegistryKey(@"Software\Obbenix Software\Obbenix\Obbenix Update Manager", Scope.CurrentUser, writable: true);
                // The key is created only when it cannot be opened for writing.
                if(rk == null)
                    rk = ServiceLocator.RuntimePlatform.CreateRegistryKey(@"Software\Obbenix Software\Obbenix\Obbenix Update Manager", Scope.CurrentUser);
                if (rk == null)
                    return false;

                rk.SetValue("UseProxy", UseProxy);
                rk.SetValue("ProxyAddress", ProxyAddress);
                rk.SetValue("Port", Port);   
                rk.Close();
            }
            catch
            {
                return false;
            }
            
            return true;
        }
    }
}
