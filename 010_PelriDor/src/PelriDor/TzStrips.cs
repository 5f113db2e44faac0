using System.ComponentModel;
using System.Windows.Forms;

namespace PelriDor
{
    /// <summary>The tool bar of the admin screens, drawn like the other strips by TzToolStripRenderer.</summary>
    public class TzToolStrip : ToolStrip
    {
        private int textID;

        public TzToolStrip()
        {
            Renderer = new TzToolStripRenderer();
        }

        /// <summary>Whether the screen keeps the strip's layout with its own (set by the designer, as on TzGrid).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ConfigActive { get; set; }

        /// <summary>The localization ID of the strip's text (its accessible name); 0 or less keeps the text.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int TextID
        {
            get { return textID; }
            set { textID = value; if (value > 0) Text = IxtaVik.TzLocalization.CreateText(value, Text); }
        }
    }

    /// <summary>The status bar of the admin screens, drawn by TzToolStripRenderer.</summary>
    public class TzStatusStrip : StatusStrip
    {
        private int textID;

        public TzStatusStrip()
        {
            Renderer = new TzToolStripRenderer();
        }

        /// <summary>The localization ID of the strip's text; 0 or less keeps the text.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int TextID
        {
            get { return textID; }
            set { textID = value; if (value > 0) Text = IxtaVik.TzLocalization.CreateText(value, Text); }
        }
    }
}
