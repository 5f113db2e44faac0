using System.IO;
using System.Windows.Forms;

namespace TelbeNix
{
    /// <summary>The choice of the setup program a portable Obbenix instance runs from.</summary>
    public static class SetupFileHelperWindows
    {
        /// <summary>Lets the user pick the setup program (starting at the given one); true and the new path when one was picked.</summary>
        public static bool SelectSetupFile(IWin32Window owner, ref string path)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = "Setup (*.exe)|*.exe|All files (*.*)|*.*";
                ofd.CheckFileExists = true;
                if (!string.IsNullOrEmpty(path))
                {
                    ofd.InitialDirectory = Path.GetDirectoryName(path);
                    ofd.FileName = Path.GetFileName(path);
                }
                if (ofd.ShowDialog(owner) != DialogResult.OK)
                    return false;
                path = ofd.FileName;
                return true;
            }
        }
    }

    /// <summary>The help keywords of the instance wizard's pages.</summary>
    public static class WZ_Topics
    {
        public const string ObbenixInstances = "ObbenixInstances";
        public const string CreateObbenix = "CreateObbenix";
    }
}
