using System.Windows.Forms;

namespace PelriDor
{
    /// <summary>The tool bar of the admin screens, drawn like the other strips by TzToolStripRenderer.</summary>
    public class TzToolStrip : ToolStrip
    {
        public TzToolStrip()
        {
            Renderer = new TzToolStripRenderer();
        }
    }

    /// <summary>The status bar of the admin screens, drawn by TzToolStripRenderer.</summary>
    public class TzStatusStrip : StatusStrip
    {
        public TzStatusStrip()
        {
            Renderer = new TzToolStripRenderer();
        }
    }
}
