/*
 * Shows an error dialog with a one-line message, a read-only details pane that can be opened and
 * closed (a stack trace or free text), and buttons to toggle the details, save both texts to a
 * .txt file, send feedback or close. Callers normally go through the static ShowException and
 * ShowMessage helpers. These pick a fallback owner window, and ShowException also switches to the
 * owner's UI thread when needed; each then fills the form and shows it modally. The static hooks
 * are shared by every instance. The withDetails flag must be set before the form loads, because
 * OnLoad applies it once and afterwards only the Details button changes it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;
using IxtaVik.Shared.Helpers;

namespace IxtaVik;

public partial class TzFormException : TzForm
{
    /// <summary>
    /// Static hooks shared by all instances. OnInitForm runs at the end of control setup,
    /// OnDoneForm during teardown, and OnFeedback receives the exception when Feedback is pressed.
    /// A null hook is skipped.
    /// </summary>
    public static FormEventHandler OnInitForm = null;
    public static FormEventHandler OnDoneForm = null;
    public static ExceptionEventHandler OnFeedback = null;

    #region ## Pointers #####################################################
    // Panels
    protected TzButton btn_Close;
    protected TzPanel pnl_Source;
    protected RichTextBox rtb_Source;

    // Labels
    protected TzLabel lbl_Message;

    // TextBoxes
    protected TzTextBox tb_Message;

    // Buttons
    protected TzButton btn_Details;
    /// <summary>
    /// Holds the last value given to the Exception setter. Together with OnFeedback and debug mode,
    /// it decides whether Feedback is offered.
    /// </summary>
    protected Exception exception = null;
    protected TzButton btn_Feedback;
    protected TzButton btn_SaveToFile;

    // StatusStrip
    protected StatusStrip statusStrip1;
    protected ToolStripStatusLabel lbl_Info;
    /// <summary>
    /// Records whether the details pane is open. DetailsStateProcess reads it on load, and the
    /// Details button flips it.
    /// </summary>
    protected bool withDetails = false;
    protected TzLocalizationVersionString _locString;
    #endregion

    #region ## Construct and destruct #########################################
    public TzFormException()
    {
    }

    protected override void InitForm()
    {
        base.InitForm();
        // Order matters: InitializeComponent must create the controls before the OnInitForm hook
        // sees the form and before btn_Feedback and lbl_Info are touched.
        InitializeComponent();

        if (OnInitForm != null) OnInitForm(this);

        // Outside debug mode Feedback is hidden at once; FeedbackButtonProcessing applies the
        // fuller check later.
        if (!TzTypesSettings.isDebugMode) btn_Feedback.Visible = false;

        // The status strip shows the text of TzLocalizationVersionString, and the label takes the
        // strip's back color so it blends in.
        _locString = new TzLocalizationVersionString();
        lbl_Info.Text = _locString.ToString();
        lbl_Info.BackColor = statusStrip1.BackColor;
    }

    // free resources
    protected override void DoneForm()
    {
        base.DoneForm();
        if (OnDoneForm != null) OnDoneForm(this);
    }
    #endregion

    #region ## Properties ####################################################
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Exception Exception
    {
        set
        {
            // Setting null keeps whatever message and details text the controls already hold, but
            // the Feedback button is still re-evaluated. The stack trace goes into the details
            // pane, so it is seen only while details are open.
            exception = value;
            if (value != null)
            {
                tb_Message.Text = exception.Message;
                rtb_Source.Text = exception.StackTrace;
            }
            FeedbackButtonProcessing();
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Description
    {
        get => rtb_Source.Text;
        set => rtb_Source.Text = value;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Message
    {
        get => tb_Message.Text;
        set => tb_Message.Text = value;
    }

    /// <summary>
    /// This property is write-only and takes effect only before the form loads, since
    /// DetailsStateProcess reads the flag in OnLoad.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool WithDetails
    {
        set => withDetails = value;
    }
    #endregion

    #region ## Event routines #################################################
    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        // The designer makes the form TopMost so it first appears above other windows. Clearing
        // that after showing lets other windows cover it again.
        TopMost = false;
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        // SaveConfig runs before the base closing logic, whether or not a handler later cancels
        // the close.
        SaveConfig();
        base.OnClosing(e);
    }

    protected override void OnDebugModeChanged()
    {
        base.OnDebugModeChanged();
        // Debug mode can change while the dialog is open, so the Feedback button's visibility is
        // recomputed.
        FeedbackButtonProcessing();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        DetailsStateProcess();
    }
    #endregion

    protected override void Localization()
    {
        // btn_Details gets no TextID here because DetailsStateProcess sets its text to match the
        // details state.
        lbl_Message.TextID = 280501;
        btn_Close.TextID = 280502;
        btn_Feedback.TextID = 280505;
        btn_SaveToFile.TextID = 280506;
    }

    #region ## Additional routines ############################################
    private void DetailsStateProcess()
    {
        // The height is the minimum height (144 from the designer) plus 280 when details show.
        // Open gives 424; closed gives 144 with the pane hidden.
        int h = MinimumSize.Height;
        if (withDetails)
        {
            h += 280;
            btn_Details.Text = TzLocalization.CreateText(280503, "Hide Details");
        }
        else
        {
            btn_Details.Text = TzLocalization.CreateText(280504, "Show Details");
        }
        pnl_Source.Visible = withDetails;
        Height = h;
    }

    private void FeedbackButtonProcessing()
    {
        // The button is visible only when an exception was set, a feedback hook exists and debug
        // mode is on.
        btn_Feedback.Visible = (exception != null) && (OnFeedback != null) && TzTypesSettings.isDebugMode;
    }
    #endregion

    #region ## Processing of pressing buttons ###############################
    private void btn_Details_Click(object sender, EventArgs e)
    {
        withDetails = !withDetails;
        DetailsStateProcess();
    }

    private void btn_Feedback_Click(object sender, EventArgs e)
    {
        if (OnFeedback != null && exception != null)
        {
            OnFeedback(exception, this);
        }
        // The button is disabled after one press even if no hook ran, so this button calls the
        // hook at most once per dialog.
        btn_Feedback.Enabled = false;
    }

    private void btn_Close_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void btn_SaveToFile_Click(object sender, EventArgs e)
    {
        using SaveFileDialog f = new SaveFileDialog();
        f.Filter = "txt|*.txt";
        if (f.ShowDialog() == DialogResult.OK)
        {
            try
            {
                StringBuilder sb = new StringBuilder(tb_Message.Text);
                // The file holds the message text followed by the details text, with each \n
                // turned into \r\n so the line breaks show in Notepad.
                sb.AppendLine(rtb_Source.Text.Replace("\n", "\r\n"));
                File.WriteAllText(f.FileName, sb.ToString());

                // After writing, the saved file name is passed to ProcessHelper.Start together
                // with notepad.exe.
                ProcessHelper.Start("notepad.exe", f.FileName);
            }
            catch (Exception e2)
            {
                // Any failure while writing or opening the file is reported in a message box
                // instead of being raised.
                MessageBox.Show("DEBUG: " + e2.Message);
            }
        }
    }
    #endregion

    #region ## Static routines ###############################################
    public static void ShowException(Exception ex, IWin32Window owner = null, string text = null)
    {
        // The title defaults to localized text 4 ("Exception") when none is given.
        if (string.IsNullOrEmpty(text))
        {
            text = TzLocalization.CreateText(4, "Exception");
        }
        if (owner == null)
        {
            // Without an owner, the most recently opened form is used; with no open forms the
            // dialog has no owner.
            owner = Application.OpenForms.Count == 0 ? null : Application.OpenForms.Cast<Form>().Last();
        }
        if (owner != null)
        {
            if (owner is ISynchronizeInvoke)
            {
                var s = owner as ISynchronizeInvoke;
                // If the owner needs marshaling, the same method is re-invoked synchronously on
                // the owner's thread with the already resolved owner and title. This call returns
                // after that one finishes.
                if (s != null && s.InvokeRequired)
                {
                    s.Invoke((Action<Exception, IWin32Window, string>)ShowException, new object[] { ex, owner, text });
                    return;
                }
            }
        }
        using (var f = new TzFormException())
        {
            f.Text = text;
            // Only the innermost exception from GetBaseException is shown, and ex must not be
            // null.
            f.Exception = ex.GetBaseException();
            f.ShowDialog(owner);
        }
    }

    /// <summary>
    /// Uses the same owner choice and thread marshaling as the other ShowException, but writes
    /// caller-supplied texts straight into the controls.
    /// </summary>
    public static void ShowException(IWin32Window owner, string caption, string message, string description)
    {
        if (owner == null)
        {
            owner = Application.OpenForms.Count == 0 ? null : Application.OpenForms.Cast<Form>().Last();
        }
        if (owner != null)
        {
            if (owner is ISynchronizeInvoke)
            {
                var s = owner as ISynchronizeInvoke;
                if (s != null && s.InvokeRequired)
                {
                    s.Invoke((Action<IWin32Window, string, string, string>)ShowException, new object[] { owner, caption, message, description });
                    return;
                }
            }
        }
        using (var f = new TzFormException())
        {
            f.Text = caption;
            f.tb_Message.Text = message;
            f.rtb_Source.Text = description;
            f.ShowDialog(owner);
        }
    }

    public static DialogResult ShowMessage(IWin32Window owner, TzQuery query)
    {
        // A cancelled query shows nothing and returns Cancel.
        if (query.Result == TzCommandError.operationCancel)
        {
            return DialogResult.Cancel;
        }
        if (owner == null)
        {
            owner = query.SenderForm as IWin32Window;
        }
        if (owner != null)
        {
            try
            {
                // Reading Handle is a probe: if it throws, the owner is dropped and the dialog is
                // shown without one.
                var handle = owner.Handle;
            }
            catch
            {
                owner = null;
            }
        }

        query.GetErrorMessage(out var caption, out var message, out var description);
        // An empty description gives a plain message box whose icon comes from the query result.
        // Otherwise the exception form opens with details collapsed.
        if (string.IsNullOrEmpty(description))
        {
            return ShowMessage(owner, caption, message, TzWindiwsErrorProviderHelper.Icon(query.Result));
        }
        return ShowMessage(owner, caption, message, description, false);
    }

    public static DialogResult ShowMessage(string caption, string message, string description)
    {
        return ShowMessage(null, caption, message, description, false);
    }

    public static DialogResult ShowMessage(IWin32Window owner, string caption, string message, string description, bool withDetails)
    {
        if (owner == null)
        {
            owner = Application.OpenForms.Count == 0 ? null : Application.OpenForms.Cast<Form>().Last();
        }

        using var f = new TzFormException();
        f.Text = caption;
        f.Description = description;
        f.Message = message;
        // withDetails is set before ShowDialog so that OnLoad sizes the form to match.
        f.withDetails = withDetails;
        return f.ShowDialog(owner);
    }

    public static DialogResult ShowMessage(IWin32Window owner, string caption, string message, MessageBoxIcon messageBoxIcon)
    {
        if (owner == null && Application.OpenForms.Count > 0)
        {
            // The fallback owner is the last open form whose Tag is null. If none qualifies, the
            // message box has no owner.
            owner = Application.OpenForms.Cast<Form>().Where(f => f.Tag == null).LastOrDefault();
        }
        return MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, messageBoxIcon);
    }

    private static void Form_VisibleChanged(object sender, EventArgs e)
    {
        Debugger.Break();
    }
    #endregion
}
