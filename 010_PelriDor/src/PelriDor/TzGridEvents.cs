/*
 * Event argument types for grid events: a grid reference with a cancel flag, a set of rows with a
 * cancel flag, and the caption, message, icon and rows for a delete confirmation.
 */
using System;
using System.Windows.Forms;

namespace PelriDor
{
    public class GridEventArgs : EventArgs
    {
        /// <summary>
        /// Null when the parameterless constructor is used.
        /// </summary>
        public readonly TzGrid grid;
        bool m_Cancel = false;

        public bool Cancel
        {
            get { return m_Cancel; }
            set
            {
                if (m_Cancel != value) m_Cancel = value;
            }
        }

        public GridEventArgs()
        {
        }
        
        public GridEventArgs(TzGrid grid)
        {
            this.grid = grid;
        }
    }

    public class GridRowsEventArgs : EventArgs
    {
        bool m_Cancel = false;
        TzRow[] rows;

        /// <summary>
        /// Null until assigned, because the only constructor leaves it unset.
        /// </summary>
        public TzRow[] Rows { get { return rows; } set { rows = value; } }

        public bool Cancel
        {
            get { return m_Cancel; }
            set
            {
                if (m_Cancel != value) m_Cancel = value;
            }
        }

        public GridRowsEventArgs()
        {
        }
    }

    public class GridDeleteMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Plain public fields that handlers can change directly; the icon defaults to the question
        /// icon, and rows is null when the constructor is not given any.
        /// </summary>
        public TzRow[] rows = null;
        public string caption = string.Empty;
        public string message = string.Empty;
        public MessageBoxIcon icon = MessageBoxIcon.Question;

        public GridDeleteMessageEventArgs(string caption, string message, TzRow[] rows = null)
        {
            this.caption = caption;
            this.message = message;
            this.rows = rows;
        }
    }
}
