/*
 * Searches a WinForms control tree depth-first for the first control of type T whose Name matches
 * exactly. A control with that name but the wrong type is not returned, but its children are still
 * searched.
 */
using System.Runtime.Versioning;

namespace Fusion.Inscribe.ArchiveBuilder.Helpers
{
    [SupportedOSPlatform("windows")]
    public static class ControlHelper
    {
        public static T? FindControlRecursive<T>(Control parent, string name) where T : Control
        {
            foreach (Control ctrl in parent.Controls)
            {
                var match = ctrl as T;

                if (match != null && ctrl.Name == name) return match;

                var result = FindControlRecursive<T>(ctrl, name);

                if (result != null) return result;
            }

            return null;
        }
    }
}
