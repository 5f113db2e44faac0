using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxtaVik
{
    /// <summary>
    /// The windows that take input while the client manager holds the user back (a command runs
    /// or the user is locked): a message to an allowed window or to a control inside one passes.
    /// For an allowed form it is also kept whether it may be closed then (allowClose).
    /// </summary>
    public static class TzHandleUtils
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<Control, bool> allowed = new Dictionary<Control, bool>();

        public static void AllowHandle(Form form, bool allowClose)
        {
            lock (sync)
                allowed[form] = allowClose;
        }

        public static void AllowHandle(Control control)
        {
            lock (sync)
                allowed[control] = false;
        }

        public static void DeniedHandle(Control control)
        {
            lock (sync)
                allowed.Remove(control);
        }

        public static void ClearAllowHandles()
        {
            lock (sync)
                allowed.Clear();
        }

        /// <summary>Whether the window, or a window it lies in, is allowed.</summary>
        public static bool ContainsHandle(IntPtr handle)
        {
            for (Control control = Control.FromChildHandle(handle); control != null; control = control.Parent)
            {
                lock (sync)
                    if (allowed.ContainsKey(control))
                        return true;
            }
            return false;
        }
    }
}
