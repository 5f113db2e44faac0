/*
 * Shows message boxes that need a visible owner window even when the caller has none. The fullest
 * ShowMessage overload decides the owner. In a non-interactive process it returns Cancel without
 * showing anything. When the owner is null, a hidden form, a form kept out of the taskbar, or a
 * hidden control, it creates a transparent, minimized InvisibleForm, shows it, uses it as the
 * owner, then closes and disposes it. The shorter overloads only fill in default buttons, icon,
 * caption or default button and forward to it.
 */
namespace IxtaVik
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class InvisibleForm : Form
    {
        private IContainer components;

        public InvisibleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Callers must treat DialogResult.Cancel as possibly meaning that nothing was shown,
        /// because a non-interactive process gets Cancel without any box appearing.
        /// </summary>
        public static DialogResult ShowMessage(IWin32Window owner, String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon,MessageBoxDefaultButton defaultButton)
        {
            if (!Environment.UserInteractive)
                return DialogResult.Cancel;
            else
            {
                bool invisibleOwner = false;
                // An IWin32Window that is neither a Form nor a Control keeps invisibleOwner false
                // and is passed straight to MessageBox.Show.
                if (owner == null)
                    invisibleOwner = true;
                else if (owner is Form)
                    invisibleOwner = !((Form)owner).Visible || !((Form)owner).ShowInTaskbar;
                else if (owner is Control)
                    invisibleOwner = !((Control)owner).Visible;
                if (invisibleOwner)
                {
                    DialogResult dr = DialogResult.OK;
                    using (InvisibleForm form = new InvisibleForm())
                    {
                        // The form must be shown before it can own the box; its zero opacity keeps
                        // it from being seen.
                        form.Show();
                        dr = MessageBox.Show(form, text, caption, buttons
                            , icon, defaultButton);
                        form.Close();
                    }
                    return dr;
                }
                else
                {
                    return MessageBox.Show(owner, text, caption, buttons
                        , icon, defaultButton);
                }
            }
        }

        public static DialogResult ShowMessage(IWin32Window owner, String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowMessage(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowMessage(String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return ShowMessage(null, text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult ShowMessage(String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowMessage(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowMessage(String text, String caption)
        {
            return ShowMessage(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowMessage(String text)
        {
            // Uses an empty caption, with OK and Information as in the two-argument overload.
            return ShowMessage(text, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Zero opacity and the minimized state hide the window, while it is still a real, shown
        /// window that a message box can attach to.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InvisibleForm));
            SuspendLayout();

            // InvisibleForm
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(169, 48);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InvisibleForm";
            Opacity = 0D;
            Text = "Obbenix";
            WindowState = FormWindowState.Minimized;
            ResumeLayout(false);
        }
    }
}
