/*
 * White, double-buffered titled section used as a base for option sections, with a 537-pixel
 * minimum width, 12-pixel padding space and the style without subtitle.
 */
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components
{
    public class SectionControl : TitleControl
    {
        private System.ComponentModel.IContainer components = null;

        public SectionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container, when one exists, before the base control releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // SectionControl
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            DoubleBuffered = true;
            MinimumSize = new System.Drawing.Size(537, 0);
            Name = "SectionControl";
            PaddingSpace = 12;
            Size = new System.Drawing.Size(537, 76);
            ViewStyle = TitleControl.Style.WithoutSubTitle;
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
