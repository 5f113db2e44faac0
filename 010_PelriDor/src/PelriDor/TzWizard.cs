using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
    /// <summary>
    /// The page change a wizard page is asked about: the page the wizard goes to (a handler may
    /// point it at another page) and whether the change is cancelled.
    /// </summary>
    public class PageEventArgs : EventArgs
    {
        public PageEventArgs(TzWizardPage page)
        {
            Page = page;
        }

        public TzWizardPage Page { get; set; }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// One page of a TzWizard. Leaving it forwards raises BeforeCloseFromNext and CloseFromNext,
    /// leaving it backwards CloseFromBack; reaching it raises ShowFromNext or ShowFromBack.
    /// </summary>
    public class TzWizardPage : Panel
    {
        public event PageEventHandler BeforeCloseFromNext;
        public event PageEventHandler CloseFromNext;
        public event PageEventHandler CloseFromBack;
        public event EventHandler ShowFromNext;
        public event EventHandler ShowFromBack;

        /// <summary>Next on this page ends the wizard (the button reads "Finish").</summary>
        [DefaultValue(false)]
        public bool IsFinishPage { get; set; }

        internal void OnBeforeCloseFromNext(PageEventArgs e) => BeforeCloseFromNext?.Invoke(this, e);
        internal void OnCloseFromNext(PageEventArgs e) => CloseFromNext?.Invoke(this, e);
        internal void OnCloseFromBack(PageEventArgs e) => CloseFromBack?.Invoke(this, e);
        internal void OnShowFromNext() => ShowFromNext?.Invoke(this, EventArgs.Empty);
        internal void OnShowFromBack() => ShowFromBack?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// A wizard: its pages in order, one shown at a time, with Back, Next (Finish on a finish page)
    /// and Cancel below them. Next goes to the following page unless a handler names another page
    /// or cancels; Finish closes the form with DialogResult (None keeps it open), Cancel closes it
    /// with Cancel.
    /// </summary>
    public class TzWizard : UserControl
    {
        private readonly Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        private readonly Button btnBack = new Button { Name = "btnBack", Text = "< Back", Size = new Size(80, 24) };
        private readonly Button btnNext = new Button { Name = "btnNext", Text = "Next >", Size = new Size(80, 24) };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Size = new Size(80, 24) };

        public TzWizard()
        {
            buttons.Controls.AddRange(new Control[] { btnBack, btnNext, btnCancel });
            buttons.Resize += (s, e) => LayoutButtons();
            Controls.Add(buttons);
            btnBack.Click += (s, e) => Back();
            btnNext.Click += (s, e) => Next();
            btnCancel.Click += (s, e) => Cancel();
            LayoutButtons();
        }

        /// <summary>The pages in their order.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<TzWizardPage> Pages { get; } = new List<TzWizardPage>();

        /// <summary>The page shown.</summary>
        [Browsable(false)]
        public TzWizardPage Page { get; private set; }

        /// <summary>What Finish gives the form; None leaves the form open.</summary>
        [DefaultValue(DialogResult.OK)]
        public DialogResult DialogResult { get; set; } = DialogResult.OK;

        /// <summary>Enter means Next and Escape Cancel.</summary>
        [DefaultValue(false)]
        public bool UseProcessKeys { get; set; }

        public bool NextEnabled
        {
            get { return btnNext.Enabled; }
            set { btnNext.Enabled = value; }
        }

        public bool BackEnabled
        {
            get { return btnBack.Enabled; }
            set { btnBack.Enabled = value; }
        }

        /// <summary>Shows the page without raising its events.</summary>
        public void ActivatePage(TzWizardPage page)
        {
            if (page == null)
                return;
            foreach (TzWizardPage other in Pages)
                if (other != page)
                    other.Visible = false;
            Page = page;
            page.Visible = true;
            page.BringToFront();
            btnBack.Enabled = Pages.IndexOf(page) > 0;
            btnNext.Enabled = true;
            UpdateNextText();
        }

        /// <summary>Goes forward to the page, as Next does once the page left has agreed.</summary>
        public void NextTo(TzWizardPage page)
        {
            ActivatePage(page);
            page?.OnShowFromNext();
        }

        /// <summary>Leaves the page forwards, or ends the wizard on a finish page.</summary>
        public void Next()
        {
            if (Page == null)
                return;
            int index = Pages.IndexOf(Page);
            var e = new PageEventArgs(index + 1 < Pages.Count ? Pages[index + 1] : null);
            Page.OnBeforeCloseFromNext(e);
            if (e.Cancel)
                return;
            Page.OnCloseFromNext(e);
            // A page that sends the user back to itself (a check that failed) keeps the wizard there.
            if (e.Cancel || e.Page == Page)
                return;
            if (Page.IsFinishPage || e.Page == null)
                Finish();
            else
                NextTo(e.Page);
        }

        /// <summary>Leaves the page backwards.</summary>
        public void Back()
        {
            if (Page == null)
                return;
            int index = Pages.IndexOf(Page);
            var e = new PageEventArgs(index > 0 ? Pages[index - 1] : null);
            Page.OnCloseFromBack(e);
            if (e.Cancel || e.Page == null)
                return;
            ActivatePage(e.Page);
            e.Page.OnShowFromBack();
        }

        /// <summary>Makes the page a finish page or a plain one.</summary>
        public void SetFinishPage(TzWizardPage page, bool isFinish)
        {
            page.IsFinishPage = isFinish;
            UpdateNextText();
        }

        private void Finish()
        {
            Form form = FindForm();
            if (form == null || DialogResult == DialogResult.None)
                return;
            form.DialogResult = DialogResult;
            if (!form.Modal)
                form.Close();
        }

        private void Cancel()
        {
            Form form = FindForm();
            if (form == null)
                return;
            form.DialogResult = DialogResult.Cancel;
            if (!form.Modal)
                form.Close();
        }

        private void UpdateNextText()
        {
            btnNext.Text = Page != null && Page.IsFinishPage ? "Finish" : "Next >";
        }

        private void LayoutButtons()
        {
            int top = (buttons.Height - btnNext.Height) / 2;
            btnCancel.Location = new Point(buttons.Width - btnCancel.Width - 8, top);
            btnNext.Location = new Point(btnCancel.Left - btnNext.Width - 8, top);
            btnBack.Location = new Point(btnNext.Left - btnBack.Width - 4, top);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // A page fills what the button bar leaves, so it is laid out after the bar.
            if (e.Control is TzWizardPage page)
            {
                page.BringToFront();
                page.Visible = page == Page;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page == null && Pages.Count > 0)
                NextTo(Pages[0]);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (UseProcessKeys && keyData == Keys.Enter && btnNext.Enabled)
            {
                Next();
                return true;
            }
            if (UseProcessKeys && keyData == Keys.Escape)
            {
                Cancel();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
