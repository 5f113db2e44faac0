/*
 * A ComboBox that rebuilds its item list when a localization pass ends, so that item texts taken
 * from ToString are read again in the new language. It also clears text highlighting while it
 * lacks focus. UpdateItems copies the items out, clears and re-adds them, and restores the
 * selected index while lockItems is held. OnSelectedIndexChanged suppresses the event during that
 * time, so listeners see no change events from the rebuild. The static localization events are
 * subscribed in the constructor and removed in Dispose.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using IxtaVik;

namespace PelriDor
{
    public partial class TzComboBox : ComboBox
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsLocalizableItems
        {
            get { return isLocalizableItems; }
            set { isLocalizableItems = value; }
        }

        bool isLocalizableItems = true;
        /// <summary>
        /// Set by DoneControl, which stops WndProc from touching the selection after disposal.
        /// </summary>
        bool isDisposed = false;

        protected bool isHighlightFix = true;
        /// <summary>
        /// lockItems spans the rebuild in UpdateItems, and lockTask stops WndProc from re-entering
        /// its own selection reset.
        /// </summary>
        private TzEventLocker lockItems = new TzEventLocker(true);
        TzEventLocker lockTask = new TzEventLocker(true);

        public TzComboBox()
            : base()
        {
            InitControl();
        }

        private void InitControl()
        {
            // Static events keep a reference to this control until DoneControl removes the
            // handlers.
            TzLocalization.BeginLocalization += new EventHandler(TzLocalization_BeginLocalization);
            TzLocalization.EndLocalization += new EventHandler(TzLocalization_EndLocalization);
        }

        private void DoneControl()
        {
            // Removing with a new delegate works, because delegates to the same method and target
            // compare equal.
            TzLocalization.BeginLocalization -= new EventHandler(TzLocalization_BeginLocalization);
            TzLocalization.EndLocalization -= new EventHandler(TzLocalization_EndLocalization);

            isDisposed = true;
        }

        public void UpdateItems()
        {
            lockItems.Lock();
            int currentIndex = SelectedIndex;
            ArrayList crap = new ArrayList(Items.Count);
            foreach (object row in Items)
            {
                crap.Add(row);
            }
            Items.Clear();
            foreach (object row in crap)
            {
                Items.Add(row);
            }
            // The index is restored by position while still locked, so the return to the old index
            // raises no SelectedIndexChanged.
            SelectedIndex = currentIndex;
            lockItems.Unlock();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (this.IsHandleCreated && isHighlightFix && !this.Focused && !isDisposed && lockTask.Unlocked)
            {
                try
                {
                    lockTask.Lock();
                    // DropDownList has no editable text, so only the other styles can show a
                    // highlighted selection.
                    if (this.DropDownStyle != ComboBoxStyle.DropDownList && this.SelectionLength > 0)
                    {
                        this.SelectionLength = 0;
                        this.SelectionStart = 0;
                    }
                }
                catch (Exception) { }
                finally
                {
                    lockTask.Unlock();
                }
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Events raised while UpdateItems holds the lock are dropped, not queued.
            if (lockItems.Unlocked)
                base.OnSelectedIndexChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoneControl();
            }
            base.Dispose(disposing);
        }

        #region Events

        private void TzLocalization_BeginLocalization(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The items' texts may have changed with the language, so they are read again.
        /// </summary>
        private void TzLocalization_EndLocalization(object sender, EventArgs e)
        {
            UpdateItems();
        }

        #endregion Events
    }
}
