/*
 * Provides a base form that localizes its title, applies the current UI schema (icon and back
 * color), persists its normal bounds and window state through TzConfigManager, and can queue
 * actions that wait until the form is first shown. The constructor runs InitializeComponent and
 * then InitForm, which subscribes to the shared save-config and schema-changed events that
 * DoneForm later removes. OnLoad applies schema and localization, then loads config and pulls the
 * form back onto the working area; OnShown completes _tcsShown, which releases actions queued by
 * ExecuteAction. Dispose runs DoneForm once, saving config before anything is released. Static
 * state shared by all forms includes the GetInstance registry, the default icon and the static
 * SaveConfigRequired, CloseRequired and ProcessCmdKeyMethod events.
 */
namespace PelriDor;

#region usings

using IxtaVik;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obbenix.Fa.Legacy.Types.Windows.Properties;

#endregion

[TzCustomConfigClassAttribute]
public class TzForm : Form
{
    #region members

    public static bool UseAutoScaleModeDPI = false;

    /// <summary>
    /// When false, the constructor skips InitForm, so a subclass must call it itself before m_Text,
    /// tooltip or the event subscriptions exist.
    /// </summary>
    protected bool m_AutoInit = true;
    /// <summary>
    /// When false, Dispose skips DoneForm, so config is not saved and the shared event
    /// subscriptions stay in place unless the subclass calls DoneForm.
    /// </summary>
    protected bool m_AutoDone = true;

    /// <summary>
    /// Set by SetDefaultIcon; while null, SetIcon falls back to the embedded resource icon.
    /// </summary>
    private static Icon DefaultIcon { get; set; } = null;
    /// <summary>
    /// Keyed by the form's full type name; GetInstance keeps at most one live entry per key, and
    /// each entry is removed by its own Disposed handler.
    /// </summary>
    private static ConcurrentDictionary<string, TzForm> _staticForms = new ConcurrentDictionary<string, TzForm>();

    private IContainer components = null;
    /// <summary>
    /// Created by InitTaskManager, either in InitForm when WithTaskManager is true or lazily on the
    /// first ExecuteAction, and disposed in DoneForm.
    /// </summary>
    protected TaskManager _taskManager;
    public static Icon ObbenixIcon = Resources.Obbenix_32x32_32bit;

    protected TzEventLocker m_LockEvent;
    protected TzLocalizationString m_Text;

    /// <summary>
    /// While true, a WM_CLOSE message first raises the static CloseRequired event, whose handlers
    /// can cancel the close.
    /// </summary>
    protected bool m_IsGenerateCloseEvent = true;
    protected bool m_useSchemaBackColor = true;
    protected bool isConfigActive = true;

    protected ToolTip tooltip = null;
    /// <summary>
    /// Restored bounds, updated only while WindowState is Normal, so a maximized or minimized form
    /// still saves its last normal position and size.
    /// </summary>
    protected Point m_NormalLocation;
    protected Size m_NormalSize;
    /// <summary>
    /// Set the first time the form becomes visible; SaveConfig does nothing until then, so a form
    /// disposed without being shown leaves stored settings untouched.
    /// </summary>
    protected bool m_formWasDisplayed = false;

    protected bool withHelp = true;
    protected bool isDisposed = false;
    protected bool isActivated = false;

    /// <summary>
    /// Set by LoadConfig so OnLoad does not load config a second time if a subclass already loaded
    /// it.
    /// </summary>
    protected bool _isConfigLoaded = false;
    protected TzHelpProvider helpProvider = null;

    /// <summary>
    /// Completed once by OnShowed; every action queued through ExecuteAction awaits it, so none
    /// runs before the form is first shown.
    /// </summary>
    protected TaskCompletionSource<object> _tcsShown =
        new TaskCompletionSource<object>();

    /// <summary>
    /// Ctrl+Shift+D and Ctrl+Alt+Shift+D toggle debug mode and Ctrl+Alt+Shift+M clears memory;
    /// these are handled in ProcessCmdKey before any other key processing.
    /// </summary>
    private const Keys keyShiftCtrlD = Keys.Control | Keys.Shift | Keys.D;
    private const Keys keyAltCtrlShiftM = Keys.Alt | Keys.Control | Keys.Shift | Keys.M;
    private const Keys keyAltCtrlShiftD = Keys.Alt | Keys.Control | Keys.Shift | Keys.D;

    #endregion

    #region constructor/destructor

    /// <summary>
    /// InitializeComponent must run before InitForm so that InitForm captures the designer's Text,
    /// Location and Size.
    /// </summary>
    public TzForm()
    {
        InitializeComponent();
        InitForm();
    }

    public TzForm(bool autoInit, bool autoDone = true)
    {
        m_AutoInit = autoInit;
        m_AutoDone = autoDone;

        InitializeComponent();

        if (m_AutoInit)
        {
            InitForm();
        }
    }

    #endregion

    #region static members

    /// <summary>
    /// Replaces any live form of exactly type T with a new instance: disposing the old one fires
    /// its Disposed handler, which removes it from the registry and runs its own doneHandler.
    /// initHandler runs on the new form before it is registered, and this call's doneHandler runs
    /// when the new form is disposed. Lookup compares exact types, so a form registered under a
    /// subclass type is not found for its base type.
    /// </summary>
    public static T GetInstance<T>(Action<T> initHandler = null, Action<T> doneHandler = null)
        where T : TzForm, new()
    {
        T staticForm = _staticForms.Values.FirstOrDefault(i => i.GetType() == typeof(T)) as T;
        if (staticForm != null)
        {
            staticForm.Dispose();
        }

        staticForm = new T();

        if (initHandler != null)
        {
            initHandler(staticForm);
        }

        // The local handler captures this form and doneHandler, and unsubscribes itself so it runs
        // only once.
        void OnStaticFormDisposed(object sender, EventArgs e)
        {
            staticForm.Disposed -= OnStaticFormDisposed;
            _staticForms.TryRemove(staticForm.GetType().FullName, out TzForm removed);
            doneHandler?.Invoke(staticForm);
        }

        staticForm.Disposed += OnStaticFormDisposed;
        // The indexer overwrites any entry with the same type name rather than failing on a
        // duplicate.
        _staticForms[staticForm.GetType().FullName] = staticForm;

        return staticForm;
    }

    /// <summary>
    /// Forms created afterwards pick the icon up in InitForm; existing forms pick it up the next
    /// time ApplySchema runs.
    /// </summary>
    public static void SetDefaultIcon(byte[] iconBytes)
    {
        using (MemoryStream stream = new MemoryStream(iconBytes))
        {
            DefaultIcon = new Icon(stream);
        }
    }

    #endregion

    #region init/done

    /// <summary>
    /// Order matters: the task manager comes first, normal bounds start from the designer values
    /// until LoadConfig replaces them, and m_Text wraps the designer Text with localization ID 0
    /// until TextID is set. The shared event subscriptions made here are removed in DoneForm; the
    /// help keyword comes from the virtual HelpTopic.
    /// </summary>
    protected virtual void InitForm()
    {
        if (WithTaskManager)
        {
            InitTaskManager();
        }

        m_NormalLocation = Location;
        m_NormalSize = Size;

        tooltip = new ToolTip();

        m_LockEvent = new TzEventLocker(true);

        SetIcon();

        m_Text = new TzLocalizationString(0, Text, this);
        m_Text.LocalizeString += Text_LocalizeString;
        m_Text.UpdateBoundsRequired += Text_UpdateBoundsRequired;

        SaveConfigRequired += OnSaveConfigRequired;
        SchemaManager.SchemaChanged += UISchema_SchemaChanged;

        if (withHelp)
        {
            helpProvider = new TzHelpProvider();
            helpProvider.SetHelpKeyword(this, HelpTopic);
            helpProvider.SetShowHelp(this, true);
        }
    }

    private void SetIcon()
    {
        // Skipped at design time so the designer keeps whatever icon it shows.
        if (!DesignMode)
        {
            if (DefaultIcon == null)
            {
                Icon = Resources.Obbenix_32x32_32bit;

            }
            else
            {
                Icon = DefaultIcon;
            }
        }
    }

    /// <summary>
    /// Guarded by isDisposed so it runs at most once; config is saved first, while bounds and
    /// window state are still valid, and only then are the tooltip, localization string,
    /// components, help provider and task manager released.
    /// </summary>
    protected virtual void DoneForm()
    {
        if (isDisposed)
        {
            return;
        }

        isDisposed = true;

        SaveConfig();

        if (tooltip != null)
        {
            tooltip.Dispose();
            tooltip = null;
        }

        if (m_Text != null)
        {
            m_Text.LocalizeString -= Text_LocalizeString;
            m_Text.UpdateBoundsRequired -= Text_UpdateBoundsRequired;

            m_Text.Dispose();
            m_Text = null;
        }

        SaveConfigRequired -= OnSaveConfigRequired;
        SchemaManager.SchemaChanged -= UISchema_SchemaChanged;

        if (components != null)
        {
            components.Dispose();
            components = null;
        }

        if (helpProvider != null)
        {
            helpProvider.SetShowHelp(this, false);
            helpProvider.Dispose();
            helpProvider = null;
        }

        if (_taskManager != null)
        {
            _taskManager.Dispose();
            _taskManager = null;      
        }
    }

    #endregion

    #region overrides

    protected virtual void Localization()
    { }

    /// <summary>
    /// Runs on load and again on every schema change, so it must be safe to repeat; the back color
    /// is overwritten only while UseSchemaBackColor is true.
    /// </summary>
    protected virtual void ApplySchema()
    {
        SetIcon();

        if (UseSchemaBackColor)
        {
            BackColor = (Color)SchemaManager.Current.BackgroundColor;
        }
    }

    protected virtual void OnLocalized()
    { }

    /// <summary>
    /// Flips the shared TzTypesSettings.isDebugMode flag, which is not per form, and reports the
    /// new state in a message box.
    /// </summary>
    protected virtual void OnDebugModeChanged()
    {
        TzTypesSettings.isDebugMode = !TzTypesSettings.isDebugMode;
        MessageBox.Show(this, TzTypesSettings.isDebugMode ? "Show Debug Information" : "Hide Debug Information");
    }

    /// <summary>
    /// Because CloseRequired is static, every subscriber sees close requests from all forms, with
    /// the requesting form as sender; setting Cancel keeps the form open.
    /// </summary>
    protected virtual void OnCloseRequired(System.ComponentModel.CancelEventArgs args)
    {
        TzDelegateProvider.GenerateEvent(CloseRequired, this, args);
    }

    protected virtual void OnExceptionHandled(Exception ex)
    {
        TzTypesSettings.OnLogException("TzForm.OnExceptionHandled", ex, false);
    }

    protected void CloseHandler(object sender, EventArgs args)
    {
        Close();
    }

    /// <summary>
    /// Sets WithTaskManager so that ExecuteAction does not create a second manager; the exit
    /// handler lets the manager detect disposal, and task exceptions are routed to
    /// OnExceptionHandled.
    /// </summary>
    private void InitTaskManager()
    {
        WithTaskManager = true;
        _taskManager = new TaskManager(
            exitHandler: () => this.IsDisposed,
            exceptionHandler: (ex) =>
            {
                OnExceptionHandled(ex);
            });
    }

    /// <summary>
    /// Shared hook consulted by ProcessCmdKey for keys this class does not handle; a handler
    /// returning true marks the key as handled.
    /// </summary>
    public static event KeyHandler ProcessCmdKeyMethod = null;

    #endregion

    #region private members

    /// <summary>
    /// The schema is applied before localization; exceptions from Localization are swallowed so
    /// that loading continues.
    /// </summary>
    private void OnLoadCore()
    {
        ApplySchema();

        try
        {
            Localization();
        }
        catch (Exception)
        { }
    }

    #endregion

    #region public members

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int TextID
    {
        get
        {
            // Returns -1 before InitForm has run, when there is no localization string; the setter
            // then does nothing.
            return (m_Text == null) ? -1 : m_Text.LocalizationID;
        }
        set
        {
            if (m_Text != null)
            {
                m_Text.LocalizationID = value;
            }
        }
    }

    /// <summary>
    /// Persisted by TzConfigManager through TzConfigItem; setting it also moves the form.
    /// </summary>
    [TzConfigItem]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Point NormalLocation
    {
        get
        {
            return this.m_NormalLocation;
        }
        set
        {
            m_NormalLocation = value;
            Location = value;
        }
    }

    [TzConfigItem]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Size NormalSize
    {
        get
        {
            return m_NormalSize;
        }
        // Clamps each dimension between MinimumSize and MaximumSize, treating a limit of 0 as no
        // limit. For example, with MinimumSize 300x200 and MaximumSize 0x0, a value of 100x500
        // becomes 300x500.
        set
        {
            if (value.Width < MinimumSize.Width)
            {
                if (MinimumSize.Width > 0)
                {
                    value.Width = MinimumSize.Width;
                }
            }

            if (value.Width > MaximumSize.Width)
            {
                if (MaximumSize.Width > 0)
                {
                    value.Width = MaximumSize.Width;
                }
            }

            if (value.Height < MinimumSize.Height)
            {
                if (MinimumSize.Height > 0)
                {
                    value.Height = MinimumSize.Height;
                }
            }

            if (value.Height > MaximumSize.Height)
            {
                if (MaximumSize.Height > 0)
                {
                    value.Height = MaximumSize.Height;
                }
            }

            m_NormalSize = value;
            Size = value;
        }
    }

    /// <summary>
    /// Re-declares WindowState only to mark it as a config item so it is persisted; it forwards to
    /// the base property.
    /// </summary>
    [TzConfigItem]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public FormWindowState WindowState
    {
        get
        {
            return base.WindowState;
        }
        set
        {
            base.WindowState = value;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsGenerateCloseEvent
    {
        get
        {
            return m_IsGenerateCloseEvent;
        }
        set
        {
            m_IsGenerateCloseEvent = value;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool UseSchemaBackColor
    {
        get
        {
            return m_useSchemaBackColor;
        }
        set
        {
            m_useSchemaBackColor = value;
        }
    }

    /// <summary>
    /// When false, both LoadConfig and SaveConfig skip persistence.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public virtual bool IsConfigActive
    {
        get
        {
            return isConfigActive;
        }
        set
        {
            isConfigActive = value;
        }
    }

    /// <summary>
    /// Raised by InvokeSaveConfig; every form whose InitForm has run and whose DoneForm has not yet
    /// run answers by calling SaveConfig.
    /// </summary>
    public static event NullEventHandler SaveConfigRequired;
    public static event CancelEventHandler CloseRequired;

    /// <summary>
    /// Raised from OnFormClosed after base processing.
    /// </summary>
    public event EventHandler Closed;

    public virtual TzHelpTopic HelpTopic
    {
        get { return TzTypesSettings.HelpTopic; }
    }

    /// <summary>
    /// Read by InitForm: a subclass returning true gets a task manager at construction; otherwise
    /// ExecuteAction creates one on first use.
    /// </summary>
    protected virtual bool WithTaskManager { get; set; }

    #endregion

    #region public methods

    /// <summary>
    /// Queues the action with an optional delay; the queued work waits for the first Shown,
    /// re-checks disposal, then runs the action on the UI thread, reporting exceptions to
    /// OnExceptionHandled. Returns an already completed task if the form is disposed.
    /// </summary>
    public virtual Task ExecuteAction(
            Action action,
            int delay = 0,
            string taskName = null)
    {
        if (IsDisposed)
        {
            return Task.CompletedTask;
        }

        if (!WithTaskManager)
        {
            InitTaskManager();
        }

        // Completed only after the action has run or thrown; the early disposal returns leave it
        // pending, so the returned task then ends with the task manager's token.
        var done = new TaskCompletionSource<object>();
        // The async lambda becomes an async void Action, so the task manager's work item returns
        // at the first await rather than when the action finishes.
        _taskManager.AddTask(new Action(async () =>
        {
            if (IsDisposed)
            {
                return;
            }

            // Wait until the form is displayed on the screen
            await _tcsShown.Task;

            if (IsDisposed)
            {
                return;
            }

            if (action != null)
            {
                // Run the action in the main thread.
                try
                {
                    if (InvokeRequired)
                    {
                        // Invoke blocks this continuation until the UI thread has run the action,
                        // so done is set only afterwards.
                        this.Invoke(action);
                    }
                    else
                    {
                        action();
                    }
                }
                catch (Exception ex)
                {
                    OnExceptionHandled(ex);
                }
            }
            done.TrySetResult(null);
        }),
            delay: delay,
            taskName
        );
        // Ends when the action has run, or when the task manager is released with the form.
        return Task.WhenAny(done.Task, Task.Delay(Timeout.Infinite, _taskManager.CancellationToken));
    }

    /// <summary>
    /// Lets any code ask every initialized form to save its config at once.
    /// </summary>
    public static void InvokeSaveConfig()
    {
        if (SaveConfigRequired != null)
        {
            SaveConfigRequired();
        }
    }

    public void SetTooltip(string text)
    {
        if (tooltip != null)
        {
            tooltip.SetToolTip(this, text);
        }
    }

    public void DelTooltip()
    {
        if (tooltip != null)
        {
            tooltip.RemoveAll();
        }
    }

    /// <summary>
    /// Recurses depth-first, but does not look inside a TzCheckBox's own children because of the
    /// else branch.
    /// </summary>
    public void EnableTabCheckBoxes(Control.ControlCollection controls)
    {
        foreach (Control c in controls)
        {
            if (c is TzCheckBox)
            {
                (c as TzCheckBox).withTabStop = true;
                (c as TzCheckBox).TabStop = true;
            }
            else if (c.Controls.Count > 0)
            {
                EnableTabCheckBoxes(c.Controls);
            }
        }
    }

    /// <summary>
    /// Searches depth-first and returns a focused descendant before its container; it returns null
    /// when no control in the tree has focus.
    /// </summary>
    public Control FindActiveControl(Control.ControlCollection? controls = null)
    {
        if (controls == null)
        {
            controls = Controls;
        }
        foreach (Control c in controls)
        {
            if (c.Controls.Count > 0)
            {
                Control child = FindActiveControl(c.Controls);
                if ((child != null) && child.Focused)
                {
                    return child;
                }
            }

            if (c.Focused)
            {
                return c;
            }
        }
        return null;
    }

    /// <summary>
    /// A visible non-modal form is hidden while its owner changes and shown again afterwards; modal
    /// forms are not hidden, because hiding a modal dialog ends it. The owner is cleared first so
    /// the form detaches from the previous owner before attaching to the new one.
    /// </summary>
    public virtual void SetOwner(Form owner)
    {
        if (Owner == owner)
        {
            return;
        }

        bool isVisible = (Visible && !Modal);
        if (isVisible)
        {
            Hide();
        }

        Owner = null;
        Owner = owner;

        if (isVisible)
        {
            Show();
        }
    }

    public virtual void LoadConfig()
    {
        // Holding Ctrl+Shift while the form loads skips stored settings, so it opens with the
        // designer layout; SaveConfig uses the same check.
        if (ModifierKeys == (Keys.Control | Keys.Shift))
        {
            return;
        }

        if (IsConfigActive)
        {
            // Paired with ResumeLayout(true) below, so loaded size and position are laid out in
            // one pass.
            SuspendLayout();

            TzConfigManager.Instance.LoadItem(this);
            _isConfigLoaded = true;

            bool isCorrectionSome = false;

            // Working area of the primary display. For example, with a working area of 1920x1040
            // and an 800x600 form loaded at (2500, 900), fromLeft becomes 1120 and fromTop becomes
            // 440, so the form moves to (1120, 440).
            Size workingArea = SystemInformation.WorkingArea.Size;

            int fromLeft = this.Location.X;
            int fromTop = this.Location.Y;

            if (fromLeft > workingArea.Width)
            {
                fromLeft = workingArea.Width - this.Width;
                isCorrectionSome = true;
            }

            // Only a form lying completely off the left edge is moved; a form partly off the left
            // is left alone.
            if ((fromLeft + this.Width) < 0)
            {
                fromLeft = 0;
                isCorrectionSome = true;
            }

            if ((fromTop + this.Height) > workingArea.Height)
            {
                fromTop = workingArea.Height - this.Height;
                isCorrectionSome = true;
            }

            if (fromTop < 0)
            {
                fromTop = 0;
                isCorrectionSome = true;
            }

            if (isCorrectionSome)
            {
                this.Location = new System.Drawing.Point(fromLeft, fromTop);
            }

            ResumeLayout(true);
        }
    }

    public virtual void SaveConfig()
    {
        if (ModifierKeys == (Keys.Control | Keys.Shift))
        {
            return;
        }

        // Nothing is saved before the form has been displayed, so a form that was never shown does
        // not overwrite stored bounds.
        if (IsConfigActive && m_formWasDisplayed)
        {
            TzConfigManager.Instance.SaveItem(this);
        }
    }

    public virtual void OnSaveConfigRequired()
    {
        SaveConfig();
    }

    /// <summary>
    /// Clears IsGenerateCloseEvent so this close bypasses CloseRequired; the flag is not restored,
    /// so later WM_CLOSE messages bypass it as well.
    /// </summary>
    public virtual void CloseForm(bool autoClose = true)
    {
        IsGenerateCloseEvent = false;
        Close();
    }

    #endregion

    #region events

    protected override void OnActivated(EventArgs e)
    {
        base.OnActivated(e);
        isActivated = true;
    }

    protected override void OnDeactivate(EventArgs e)
    {
        base.OnDeactivate(e);
        isActivated = false;
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
        base.OnVisibleChanged(e);

        if (Owner != null)
        {
            // Brings the owner forward when this window is hidden or closed, unless it is
            // minimized.
            if (!Visible && (WindowState != FormWindowState.Minimized))
            {
                Owner.Activate();
            }
        }

        if (Visible)
        {
            // Enables SaveConfig from the first time the form becomes visible.
            m_formWasDisplayed = true;
        }
    }

    private const int WM_CLOSE = 0x0010;

    /// <summary>
    /// WM_CLOSE is intercepted before the base handler so that a cancelled CloseRequired drops the
    /// message entirely.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        if ((m.Msg == WM_CLOSE) && IsGenerateCloseEvent)
        {
            CancelEventArgs e = new CancelEventArgs();
            OnCloseRequired(e);
            if (e.Cancel)
            {
                return;
            }
        }

        base.WndProc(ref m);
    }

    /// <summary>
    /// The tooltip text comes from the localization string, so it follows the current language.
    /// </summary>
    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);

        if (m_Text != null)
        {
            SetTooltip(m_Text.ToolTipText);
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);

        DelTooltip();
    }

    protected override void OnLoad(EventArgs e)
    {
        // Reset so that a reused form does not carry over the result of a previous dialog.
        DialogResult = DialogResult.None;

        if (DesignMode || this.IsInDesignMode())
        {
            base.OnLoad(e);
            return;
        }

        // Schema and localization run before base.OnLoad so that Load handlers see the localized,
        // themed form; config is loaded afterwards unless a subclass already loaded it.
        OnLoadCore();

        base.OnLoad(e);

        if (!_isConfigLoaded)
        {
            LoadConfig();
        }
    }

    protected override void OnLocationChanged(EventArgs e)
    {
        base.OnLocationChanged(e);

        // Only the Normal state updates the restored bounds; moves caused by maximizing or
        // minimizing are ignored.
        if (WindowState == FormWindowState.Normal)
        {
            m_NormalLocation = Location;
        }
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);

        if (WindowState == FormWindowState.Normal)
        {
            m_NormalSize = Size;
        }
    }

    /// <summary>
    /// OnShowed is deferred through the UI thread's synchronization context so that it runs after
    /// the Shown handlers have returned. With a task manager, the manager is given that UI-bound
    /// scheduler and OnShowed is queued on it; otherwise a plain task on the same scheduler runs
    /// it, with exceptions reported to OnExceptionHandled.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);

        if (_taskManager != null)
        {
            _taskManager.Scheduler = TaskScheduler.FromCurrentSynchronizationContext();
            _taskManager.AddTask(
                new Action(() =>
                {
                    OnShowed(e);
                }),
                0
            );
        }
        else
        {
            Task.Factory.StartNew(
                    () =>
                    {
                        try
                        {
                            OnShowed(e);
                        }
                        catch (Exception ex)
                        {
                            OnExceptionHandled(ex);
                        }
                    },
                    CancellationToken.None,
                    TaskCreationOptions.None,
                    TaskScheduler.FromCurrentSynchronizationContext());
        }
    }

    protected virtual void OnShowed(EventArgs e)
    {
        // The guard lets OnShowed run more than once without failing, since SetResult throws on an
        // already completed source.
        if (!_tcsShown.Task.IsCompleted)
        {
            _tcsShown.SetResult(null);
        }
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        base.OnFormClosed(e);
        Closed?.Invoke(this, EventArgs.Empty);
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // The debug and memory shortcuts are checked before modal Escape handling, the shared hook
        // and the base handling.
        switch (keyData)
        {
            case keyShiftCtrlD:
            case keyAltCtrlShiftD:
                {
                    OnDebugModeChanged();
                    return true;
                }

            case keyAltCtrlShiftM:
                {
                    // WorkingSet is in bytes; for example, a Before value of 204800000 is shown as
                    // 200000 Kb.
                    long Before = Environment.WorkingSet;
                    TzUtils.ClearMemory();
                    long After = Environment.WorkingSet;

                    MessageBox.Show(this,
                        "Before: " + (Before / (1024)) + " Kb" + Environment.NewLine +
                        "After: " + (After / (1024)) + " Kb" + Environment.NewLine +
                        "Result: " + ((Before - After) / 1024) + " Kb",
                        "Clear Memory",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

                    return true;
                }

            default:
                {
                    // Escape closes only modal forms.
                    if (Modal)
                    {
                        switch (keyData)
                        {
                            case Keys.Escape:
                                CloseHandler(this, EventArgs.Empty);
                                return true;
                        }
                    }

                    if (ProcessCmdKeyMethod?.Invoke(keyData) ?? false)
                    {
                        return true;
                    }

                    // An InvalidOperationException from base handling is logged and the key
                    // reported as unhandled; any other exception is logged and rethrown.
                    try
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                    catch (System.InvalidOperationException ex)
                    {
                        TzTypesSettings.LogException("TzForm.ProcessCmdKey", ex);
                        return false;
                    }
                    catch (Exception ex)
                    {
                        TzTypesSettings.LogException("TzForm.ProcessCmdKey", ex);
                        throw;
                    }
                }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // DoneForm sets isDisposed, so a second Dispose returns here without calling base.Dispose
        // again; with m_AutoDone false the flag stays clear and only base.Dispose runs.
        if (isDisposed)
        {
            return;
        }

        if (disposing && m_AutoDone)
        {
            DoneForm();
        }

        base.Dispose(disposing);
    }

    private void Application_Idle(object sender, EventArgs e)
    {
        Application.Idle -= Application_Idle;

        OnShowed(e);
    }

    /// <summary>
    /// The schema event can arrive on another thread; Invoke waits until ApplySchema has run on the
    /// UI thread.
    /// </summary>
    private void UISchema_SchemaChanged()
    {
        if (InvokeRequired)
        {
            Invoke(new NullEventHandler(ApplySchema));
            return;
        }

        ApplySchema();
    }

    /// <summary>
    /// Unlike schema changes, localization is marshalled with BeginInvoke, which does not wait for
    /// the title to be updated.
    /// </summary>
    private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new System.Windows.Forms.MethodInvoker(() => LocalizeString(args.Text)));
            return;
        }

        LocalizeString(args.Text);
    }

    /// <summary>
    /// OnLocalized is called even when the text is empty and the title is left unchanged.
    /// </summary>
    private void LocalizeString(string text)
    {
        //  In some unknown cases,
        //  we need to keep the original title,
        //  instead of using the text from the database.
        if (!string.IsNullOrEmpty(text))
        {
            this.Text = text;
        }
        OnLocalized();
    }

    /// <summary>
    /// Reports the title bar strip, the form's location with its full width and the caption height,
    /// as the text's bounds.
    /// </summary>
    private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
    {
        args.Bounds =
            new Rectangle(Location,
                new Size(Width, SystemInformation.CaptionHeight));
    }

    #endregion

    #region Windows Forms Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TzForm));
        this.SuspendLayout();
        //
        // TzForm
        //
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.Name = "TzForm";
        this.Text = "TzForm";
        this.ResumeLayout(false);
    }

    #endregion
}
