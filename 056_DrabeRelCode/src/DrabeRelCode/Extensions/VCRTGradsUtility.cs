namespace DrabeRelCode.Extensions
{
    using System;
    using Microsoft.Win32;

    /// <summary>
    /// This is an utility class to check VC requirements for the current platform where we execute the tool.
    /// </summary>
    internal static class VCRTGradsUtility
    {
        /// <summary>
        /// Check an executed platform by consuming a VC_RT registry key for 32-bit and 64-bit.
        /// Registry path is a fixed constant.
        /// </summary>
        /// <returns>True if execution available, false for otherwise.</returns>
        internal static bool VCRuntimeOK()
        {
            if (!Environment.OSVersion.Platform.ToString().Contains("Win"))
            {
                return true;
            }

            var ok = true;
            try
            {
                if (!Environment.Is64BitProcess)
                {
                    if (Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\VisualStudio\\14.0\\VC\\Runtimes\\x86") == null)
                    {
                        ok = false;
                    }
                }
                else if (Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\VisualStudio\\14.0\\VC\\Runtimes\\x64") == null)
                {
                    ok = false;
                }
            }
            catch (Exception exception)
            {
                IronSoftware.Logger.Log(exception, ConsoleColor.DarkYellow);
            }

            return ok;
        }
    }
}
