/*
 * Extension that sets a form's DialogResult and then closes it in a single call.
 */
using System.Windows.Forms;

namespace Obbenix.Fa.Client.Views.Common.Helpers
{
    public static class FormExtentions
    {
        public static void Close(this Form sender, DialogResult result)
        {
            sender.DialogResult = result;
            sender.Close();
        }
    }
}
