/*
 * Collects MessageData entries in a pending list and moves them into a three-column log view.
 * AddMessage queues an entry and calls ShowMessages if the window is visible, or if the entry's
 * show flag is set while isAutoShowMessages is on. ShowMessages drains the whole pending list
 * under syncRoot, colors each row by its result, clears the list and then brings the window
 * forward or shows it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using PelriDor;

namespace IxtaVik
{
    public partial class TzFormMessages : TzForm
    {
        ListView lvMessages;
        ColumnHeader columnNone;
        ColumnHeader columnTime;
        ColumnHeader columnMessage;
        public bool isAutoShowMessages = true;

        readonly object syncRoot = new object();

        List<MessageData> list = new List<MessageData>();

        internal delegate void MessageEventHandler(MessageData data);

        public TzFormMessages()
            : base()
        {
            InitializeComponent();
            m_IsGenerateCloseEvent = false;
            TextID = 510147;
        }

        public void AddMessage(MessageData data)
        {
            // Nothing is queued once the view is gone or the form is disposed.
            if (lvMessages == null || isDisposed) return;

            list.Add(data);
            if (Visible || (data.show && isAutoShowMessages))
            {
                ShowMessages();
            }
        }

        void ResizeColumns()
        {
            if (lvMessages != null)
            {
                // Runs when the form is shown and on every resize, sizing the message column to
                // its header.
                columnMessage.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ResizeColumns();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResizeColumns();
        }

        public void ShowMessages()
        {
            lock (syncRoot)
            {
                if (!Monitor.TryEnter(syncRoot, TimeSpan.FromSeconds(1))) return;
                try
                {
                    if (lvMessages == null || isDisposed) return;

                    lvMessages.BeginUpdate();
                    foreach (var data in list)
                    {
                        if (lvMessages == null || isDisposed) return;
                        // The first column has width 0, so each row's own text stays empty. The
                        // time and message go into subitems, and the time is also kept in Tag.
                        var item = new ListViewItem();
                        item.Tag = data.time;
                        item.SubItems.Add(data.time.ToLongTimeString());
                        item.SubItems.Add(data.msg);
                        // Waiting rows are yellow-green, successes dark cyan, and timeouts and
                        // database errors red; any other result keeps the default color.
                        if (data.result == TzCommandError.operationWait)
                        {
                            item.ForeColor = System.Drawing.Color.YellowGreen;
                        }
                        else if (data.result == TzCommandError.operationSuccess)
                        {
                            item.ForeColor = System.Drawing.Color.DarkCyan;
                        }
                        else if (data.result == TzCommandError.operationTimeout || data.result == TzCommandError.databaseError)
                        {
                            item.ForeColor = System.Drawing.Color.Red;
                        }
                        
                        lvMessages.Items.Add(item);
                    }
                    lvMessages.EndUpdate();
                    // The pending list is cleared only after every entry was added, so an early
                    // return leaves entries queued for the next call.
                    list.Clear();

                    if (Visible)
                    {
                        Activate();
                    }
                    else
                    {
                        if (lvMessages == null || isDisposed) return;
                        Show();
                    }
                }
                catch (Exception)
                {
                    //quick&dirty!!!
                }
                finally
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }
    }

    /// <summary>
    /// One log entry: the text, its timestamp, whether it should force the window open, and the
    /// result that picks the row color.
    /// </summary>
    public class MessageData
    {
        public string msg;
        public DateTime time;
        public bool show = false;
        public TzCommandError result;
    }
}
