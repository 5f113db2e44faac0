/*
 * Provides controls that carry an Enum value, so a filter UI can map a radio button, check box or
 * group back to the enum member it represents. The radio button and check box only store the value
 * and make their text auto-sized, left-aligned and truncated with an ellipsis. The group box hosts
 * a single filter control and resizes itself around it. It re-raises that control's ValueChanged
 * as its own, subscribing when the child is added and unsubscribing when it is removed.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using IxtaVik;

namespace PelriDor
{
    public class TzEnumRadioButton : TzRadioButton
    {
        Enum m_itemEnum;

        public TzEnumRadioButton(string text, Enum itemEnum)
        {
            Text = text;
            m_itemEnum = itemEnum;
            TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            AutoEllipsis = true;
            AutoSize = true; 
        }

        public Enum Enum { get { return m_itemEnum; } }
    }

    public class TzEnumCheckBox : TzCheckBox
    {
        Enum m_itemEnum;

        public TzEnumCheckBox(string text, Enum itemEnum)
        {
            Text = text;
            m_itemEnum = itemEnum;
            TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            AutoEllipsis = true;
            AutoSize = true; 
        }

        public Enum Enum { get { return m_itemEnum; } }
    }

    public class TzEnumGroupBox : TelbeNix.TzLinePanel
    {
        Enum m_itemEnum;
        TzFilterControl m_filterControl = null;

        public TzEnumGroupBox()
            : base()
        {
            // The line orientation is set only by this parameterless constructor.
            LineOrientation = AnchorStyles.Top | AnchorStyles.Right;
        }

        public TzEnumGroupBox(string text, Enum itemEnum, TzFilterControl filterControl)
        {
            Text = text;
            m_itemEnum = itemEnum;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Enum Enum
        {
            get { return m_itemEnum; }
            set { m_itemEnum = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TzFilterControl FilterControl
        {
            get { return m_filterControl; }
            set
            {
                // Assigning the control already hosted returns at once. A different control first
                // removes the old child, which also detaches its ValueChanged handler through
                // OnControlRemoved. Null leaves the box empty.
                if (m_filterControl != null && !m_filterControl.Equals(value))
                {
                    Controls.Remove(m_filterControl);
                }
                else if (m_filterControl != null)
                    return;
                m_filterControl = value;
                if (m_filterControl == null)
                    return;
                SuspendLayout();
                // The box is sized to the child plus 15 pixels wide and 20 high, and the child
                // sits at (10, 15), so a 200x40 filter gives a 215x60 box.
                Size = new System.Drawing.Size(value.Size.Width + 15, value.Size.Height + 20);
                Controls.Add(value);
                m_filterControl.Location = new System.Drawing.Point(10, 15);
                m_filterControl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                ResumeLayout(false);
            }
        }

        /// <summary>
        /// Removes the hosted filter control and forgets it without disposing it.
        /// </summary>
        public void DoneFiler()
        {
            if (m_filterControl != null && Controls.Contains(m_filterControl))
            {
                Controls.Remove(m_filterControl);
            }
            m_filterControl = null;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is TzFilterControl)
                (e.Control as TzFilterControl).ValueChanged += new EventHandler(TzEnumGroupBox_ValueChanged);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is TzFilterControl)
                (e.Control as TzFilterControl).ValueChanged -= new EventHandler(TzEnumGroupBox_ValueChanged);
        }

        public event EventHandler ValueChanged;

        void TzEnumGroupBox_ValueChanged(object sender, EventArgs e)
        {
            // Relayed with this group box as the sender, so handlers can read Enum from it.
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }
    }
}
