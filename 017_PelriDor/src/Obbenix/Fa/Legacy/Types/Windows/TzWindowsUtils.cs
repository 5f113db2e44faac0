using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

namespace Obbenix.Fa.Legacy.Types.Windows
{
    /// <summary>The flags of kernel32's MoveFileEx.</summary>
    [Flags]
    public enum MoveFileFlags
    {
        MOVEFILE_REPLACE_EXISTING = 0x1,
        MOVEFILE_COPY_ALLOWED = 0x2,
        MOVEFILE_DELAY_UNTIL_REBOOT = 0x4,
        MOVEFILE_WRITE_THROUGH = 0x8
    }

    /// <summary>
    /// The Windows calls the window side makes: kernel32 and user32 functions and the access
    /// rules of files and folders.
    /// </summary>
    public static class TzWindowsUtils
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetProcessWorkingSetSize(IntPtr process, int minimumWorkingSetSize, int maximumWorkingSetSize);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool MoveFileEx(string existingFileName, string newFileName, MoveFileFlags flags);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool PostThreadMessage(int threadId, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>Brings the window to the front.</summary>
        public static bool SetForegroundWindow(IWin32Window window)
        {
            // Mono has no user32: there WinForms activates the window.
            if (window != null && Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                (Control.FromHandle(window.Handle) as Form)?.Activate();
                return true;
            }
            return window != null && SetForegroundWindow(window.Handle);
        }

        /// <summary>Puts the text on the clipboard; an empty text clears it.</summary>
        public static void SetClipboardText(string text)
        {
            if (string.IsNullOrEmpty(text))
                Clipboard.Clear();
            else
                Clipboard.SetText(text);
        }

        /// <summary>The account of everyone (the world SID) under its local name.</summary>
        public static IdentityReference GetEveryoneAccount()
        {
            return new SecurityIdentifier(WellKnownSidType.WorldSid, null).Translate(typeof(NTAccount));
        }

        /// <summary>Gives the account (everyone when none is named) full control of the folder, its subfolders and files.</summary>
        public static void SetDirectoryAccess(string account, string path)
        {
            IdentityReference identity = string.IsNullOrEmpty(account) ? GetEveryoneAccount() : new NTAccount(account);
            var info = new DirectoryInfo(path);
            DirectorySecurity security = info.GetAccessControl();
            security.AddAccessRule(new FileSystemAccessRule(identity, FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
            info.SetAccessControl(security);
        }

        /// <summary>Whether the folder exists and a file can be written in it.</summary>
        public static bool CheckDirectory(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                return false;
            try
            {
                string probe = Path.Combine(path, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllBytes(probe, new byte[0]);
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Shows an error message under the text of the caption.</summary>
        public static DialogResult ShowErrorMessage(IWin32Window owner, IxtaVik.TzLocTextEnum caption, string message)
        {
            return IxtaVik.TzFormException.ShowMessage(owner, IxtaVik.TzLocalization.GetEnumText(caption), message, MessageBoxIcon.Error);
        }

        /// <summary>Shows the error that a server's answer (its data set) describes, under the text of the caption.</summary>
        public static DialogResult ShowErrorMessage(IWin32Window owner, IxtaVik.TzLocTextEnum caption, System.Data.DataSet ds)
        {
            var answer = new IxtaVik.TzQuery { DS = ds, Result = IxtaVik.TzCommandError.Error };
            answer.GetErrorMessage(out _, out string message, out string description);
            return string.IsNullOrEmpty(description)
                ? ShowErrorMessage(owner, caption, message)
                : IxtaVik.TzFormException.ShowMessage(owner, IxtaVik.TzLocalization.GetEnumText(caption), message, description, false);
        }
    }
}
