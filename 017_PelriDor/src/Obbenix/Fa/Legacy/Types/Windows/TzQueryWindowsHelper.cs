using System.Windows.Forms;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Types.Windows
{
    /// <summary>Shows the result of a query in a message window.</summary>
    public static class TzQueryWindowsHelper
    {
        public static DialogResult ShowMessage(TzQuery query, IWin32Window owner = null)
        {
            return TzFormException.ShowMessage(owner, query);
        }
    }
}

namespace IxtaVik
{
    using System.Windows.Forms;

    /// <summary>The message box icon for a command result.</summary>
    public static class TzWindiwsErrorProviderHelper
    {
        public static MessageBoxIcon Icon(TzCommandError result)
        {
            switch (result)
            {
                case TzCommandError.OK:
                    return MessageBoxIcon.Information;
                case TzCommandError.CANCEL:
                case TzCommandError.ABORT:
                    return MessageBoxIcon.Warning;
                default:
                    return MessageBoxIcon.Error;
            }
        }
    }
}
