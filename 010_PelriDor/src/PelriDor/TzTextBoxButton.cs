/*
 * Combines a text box that fills the control with a narrow "..." button docked on the right, and
 * keeps the control's own Text and the inner text box's text equal in both directions. A shared
 * locker is set around each copy, so the TextChanged raised by the other side does not copy the
 * value back again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using IxtaVik;

namespace PelriDor
{
    #region TzTextBoxButton

    public class TzTextBoxButton : UserControl
    {
        private Container components = null;
        public TzButton Button;
        private TzTextBox TextBox;
        TzEventLocker locker = new TzEventLocker(true, null);

        public TzTextBoxButton()
        {
            InitializeComponent();
            TextBox.TextChanged += new EventHandler(TextBox_TextChanged);
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ReadOnly {
            get {
                return TextBox.ReadOnly;
            }
            set {
                TextBox.ReadOnly = value;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Entering the composite passes focus on to the text box, so tabbing into the control
            // lands on the editable part.
            TextBox.Focus();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (locker.Unlocked)
            {
                locker.Lock();
                TextBox.Text = this.Text;
                locker.Unlock();
            }
        }

        /// <summary>
        /// Returns early when OnTextChanged is the one setting the box. The comparison avoids
        /// setting Text, and raising TextChanged again, when the values already match.
        /// </summary>
        void TextBox_TextChanged(object? sender, EventArgs e)
        {
            if (locker.Locked)
                return;
            locker.Lock();
            if (this.Text != TextBox.Text)
            {
                this.Text = TextBox.Text;
            }
            locker.Unlock();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.Button = new TzButton();
            this.TextBox = new TzTextBox();
            this.SuspendLayout();
            // 
            // Button
            // 
            this.Button.BackColor = SystemColors.Control;
            this.Button.Dock = DockStyle.Right;
            this.Button.Location = new Point(268, 0);
            this.Button.Name = "Button";
            this.Button.Padding = new Padding(2, 0, 0, 0);
            this.Button.Size = new Size(30, 20);
            this.Button.TabIndex = 1;
            this.Button.Text = "...";
            this.Button.TextID = 0;
            this.Button.TooltipText = "";
            this.Button.UseVisualStyleBackColor = false;
            // 
            // TextBox
            // 
            this.TextBox.AllowPaste = true;
            this.TextBox.Dock = DockStyle.Fill;
            this.TextBox.Location = new Point(0, 0);
            this.TextBox.Name = "TextBox";
            this.TextBox.Size = new Size(268, 20);
            this.TextBox.TabIndex = 0;
            // 
            // TzTextBoxButton
            // 
            this.Controls.Add(this.TextBox);
            this.Controls.Add(this.Button);
            this.Name = "TzTextBoxButton";
            this.Size = new Size(298, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
