using System;
using System.Drawing;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Views.Interfaces;

namespace Obbenix.Fa.Client.Views.Common.Forms;

/// <summary>
/// Borderless panel docked to the right edge of the owner's workspace. It slides in
/// when shown and dims the rest of the workspace with a scrim.
/// </summary>
public sealed class BladeModalForm : XtraForm
{
    const int MIN_WIDTH = 585;
    const int WS_EX_COMPOSITED = 0x02000000;

    int _slideFromLeft;
    int _slideTargetLeft;
    bool _slideEnabled;
    System.Windows.Forms.Timer? _slideTimer;
    int _slideStartTicks;

    /// <summary>
    /// Shows the view of the given view model as a blade on the active form, or on the
    /// owner's form when no form is active. The blade closes on the view model's close
    /// message and follows the owner when it moves or is resized.
    /// </summary>
    public static void Show(ViewModelBase content, Control owner)
    {
        var overlayWithDropZone = content.GetProperty(nameof(ViewSettings.OverlayWithDropZone), ViewSettings.OverlayWithDropZone);
        // The active form is preferred over the owner's form; either may be null, and then the
        // blade uses the primary screen and gets no scrim.
        var ownerForm = Form.ActiveForm ?? owner?.FindForm();
        var view = ClientModule.CreateViewByModel(content);
        if (view is null) return;

        var form = new BladeModalForm();
        var width = ResolveWidth(content, view);

        form.SuspendLayout();
        view.SuspendLayout();
        view.Dock = DockStyle.Fill;
        form.Controls.Add(view);

        form.StartPosition = FormStartPosition.Manual;
        form.Bounds = RightEdgeBounds(ownerForm, width);
        view.ResumeLayout(false);
        form.ResumeLayout(false);
        // Creates the handle now so the DWM corner setting and the slide clip apply before the
        // form is first shown.
        form.CreateControl();
        form.PerformLayout();
        // Runs after layout so the bounds set above are the slide's target.
        form.PrepareSlideIn(width);

        // The drop zone is only searched when the view model asks for it and there is an owner
        // form to search.
        var dropZone = overlayWithDropZone && ownerForm is not null ? FindDropZone(ownerForm) : null;
        var scrim = ownerForm is not null ? new OverlayScrimForm(ownerForm, dropZone, form) : null;

        var closeSub = ReactiveUI.MessageBus.Current.Listen<CloseMessage>(content.MessageContract)
            .Where(m => m.SenderId == content.ViewModelId)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ => form.Close());

        void OnOwnerMoved(object? sender, EventArgs e)
        {
            // Skipped while minimized, since the client rectangle then no longer shows where the
            // workspace is.
            if (ownerForm is null || ownerForm.WindowState == FormWindowState.Minimized) return;
            scrim?.RefreshOverlay();
            form.Bounds = RightEdgeBounds(ownerForm, form.Width);
            form.Invalidate(true);
            form.Update();
        }

        void OnDropZoneMoved(object? sender, EventArgs e)
        {
            scrim?.RefreshOverlay();
        }

        if (ownerForm is not null)
        {
            ownerForm.SizeChanged += OnOwnerMoved;
            ownerForm.LocationChanged += OnOwnerMoved;
        }

        if (dropZone is not null)
        {
            dropZone.SizeChanged += OnDropZoneMoved;
            dropZone.LocationChanged += OnDropZoneMoved;
        }

        // Every handler attached above is detached here, so the owner and drop zone keep no
        // reference to a closed blade.
        form.FormClosed += (_, _) =>
        {
            if (ownerForm is not null)
            {
                ownerForm.SizeChanged -= OnOwnerMoved;
                ownerForm.LocationChanged -= OnOwnerMoved;
            }
            if (dropZone is not null)
            {
                dropZone.SizeChanged -= OnDropZoneMoved;
                dropZone.LocationChanged -= OnDropZoneMoved;
            }
            closeSub.Dispose();
            TearDownScrim(scrim);
            // Disposes the view model only when it is marked for auto disposal and has not been
            // disposed yet.
            if (content.AutoDisposed && content.IsDisposed is false) content.Dispose();
        };

        // The scrim is shown first so the blade, shown afterwards, sits above it.
        scrim?.Show(ownerForm);
        form.Show(ownerForm);
        form.BringToFront();
    }

    static int ResolveWidth(ViewModelBase content, Control view)
    {
        var autoSettingsWidth = content.GetProperty(nameof(ViewSettings.AutoSettingsWidth), ViewSettings.AutoSettingsWidth);
        var baseWidth = view.MinimumSize.Width > 0 ? view.MinimumSize.Width : view.Width;
        // With auto width the blade is at least MIN_WIDTH wide; otherwise it is the view's width
        // plus 4 pixels. Example: a 500 px minimum width gives 585 with auto width and 504
        // without.
        return autoSettingsWidth ? Math.Max(MIN_WIDTH, baseWidth) : baseWidth + 4;
    }

    static Control? FindDropZone(Control root)
    {
        // Depth-first search; the first visible, handle-created drop zone found is used.
        if (root is IBladeDropZoneHost host &&
            host.BladeDropZone is { Visible: true, IsHandleCreated: true } zone)
            return zone;
        foreach (Control c in root.Controls)
        {
            var found = FindDropZone(c);
            if (found is not null) return found;
        }
        return null;
    }

    /// <summary>
    /// Hides the scrim and disposes it through its own message loop (BeginInvoke), since
    /// this runs from the blade's FormClosed handler.
    /// </summary>
    static void TearDownScrim(OverlayScrimForm? scrim)
    {
        if (scrim is null || scrim.IsDisposed) return;
        // Hidden at once so the workspace is undimmed when the blade closes, while disposal waits
        // for the queued call.
        if (scrim.Visible) scrim.Hide();
        if (scrim.IsHandleCreated)
        {
            scrim.BeginInvoke(new Action(() =>
            {
                if (!scrim.IsDisposed) scrim.Dispose();
            }));
        }
        else
        {
            scrim.Dispose();
        }
    }

    /// <summary>
    /// The owner's client rectangle in screen coordinates, or the primary screen's
    /// working area without an owner, narrowed to the given width at its right edge.
    /// </summary>
    static Rectangle RightEdgeBounds(Form? ownerForm, int width)
    {
        var workspace = ownerForm is null
            ? Screen.PrimaryScreen!.WorkingArea
            : ownerForm.RectangleToScreen(ownerForm.ClientRectangle);
        return new Rectangle(workspace.Right - width, workspace.Top, width, workspace.Height);
    }

    /// <summary>
    /// Borderless top-level window without taskbar entry or minimize/maximize boxes.
    /// </summary>
    BladeModalForm()
    {
        FormBorderStyle = FormBorderStyle.None;
        ShowInTaskbar = false;
        MinimizeBox = false;
        MaximizeBox = false;
    }

    /// <summary>
    /// WS_EX_COMPOSITED paints the form's whole subtree into an off-screen buffer
    /// before committing it.
    /// </summary>
    protected override CreateParams CreateParams
    {
        get
        {
            var cp = base.CreateParams;
            cp.ExStyle |= WS_EX_COMPOSITED;
            return cp;
        }
    }

    void PrepareSlideIn(int width)
    {
        _slideTargetLeft = Left;
        // The slide starts one full width to the right, so the blade begins just past the
        // workspace's right edge.
        _slideFromLeft = Left + width;
        // With no width there is nothing to slide; the blade stays at its target and no clip is
        // applied.
        if (width <= 0)
        {
            _slideEnabled = false;
            return;
        }

        // Moved and clipped before the first show, so the blade never flashes at its final
        // position.
        Left = _slideFromLeft;
        ApplySlideClip();
        _slideEnabled = true;
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        if (!_slideEnabled) return;

        _slideStartTicks = Environment.TickCount;
        _slideTimer = new System.Windows.Forms.Timer { Interval = 15 };
        _slideTimer.Tick += SlideTick;
        _slideTimer.Start();
    }

    void SlideTick(object? sender, EventArgs e)
    {
        // Progress runs from 0 to 1 over 200 ms of tick count and is capped at 1, so a late tick
        // still ends the slide in one step.
        var progress = Math.Min(1.0, (Environment.TickCount - _slideStartTicks) / 200.0);
        // Cubic ease-out: at progress 0.5 the blade has covered 1 - 0.5^3 = 0.875 of the distance.
        var eased = 1.0 - Math.Pow(1.0 - progress, 3.0);
        Left = _slideFromLeft + (int)((_slideTargetLeft - _slideFromLeft) * eased);

        if (progress >= 1.0)
        {
            // Snaps to the exact target, since the integer cast above can stop one pixel short.
            Left = _slideTargetLeft;
            ClearSlideClip();
            _slideTimer!.Stop();
            _slideTimer.Dispose();
            _slideTimer = null;
            return;
        }

        ApplySlideClip();
    }

    /// <summary>
    /// During the slide, clips the form to the part that lies left of its final right edge.
    /// </summary>
    void ApplySlideClip()
    {
        // The blade's final right edge is its target left plus width; only the part left of it is
        // shown. Example: width 600, target left 1000, current left 1400 gives visible width
        // max(0, min(600, 1600 - 1400)) = 200.
        var targetRight = _slideTargetLeft + Width;
        var visibleWidth = Math.Max(0, Math.Min(Width, targetRight - Left));
        var oldRegion = Region;
        Region = new Region(new Rectangle(0, 0, visibleWidth, Height));
        oldRegion?.Dispose();
    }

    void ClearSlideClip()
    {
        var oldRegion = Region;
        Region = null;
        oldRegion?.Dispose();
    }

    /// <summary>
    /// Square corners on Windows 11: DWMWCP_DONOTROUND, set once the handle is created.
    /// </summary>
    const int DWMWA_WINDOW_CORNER_PREFERENCE = 33;
    const int DWMWCP_DONOTROUND = 1;

    [System.Runtime.InteropServices.DllImport("dwmapi.dll")]
    static extern int DwmSetWindowAttribute(nint hwnd, int attribute, ref int pvAttribute, int cbAttribute);

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        var doNotRound = DWMWCP_DONOTROUND;
        DwmSetWindowAttribute(Handle, DWMWA_WINDOW_CORNER_PREFERENCE, ref doNotRound, sizeof(int));
    }

    /// <summary>
    /// Semi-transparent, non-activating overlay covering the owner's client area, with the
    /// drop zone left out. Clicking it brings the blade back to the front.
    /// </summary>
    sealed class OverlayScrimForm : Form
    {
        const int WS_EX_NOACTIVATE = 0x08000000;

        readonly Form _ownerForm;
        readonly Control? _dropZone;
        readonly Form _bladeForm;

        public OverlayScrimForm(Form ownerForm, Control? dropZone, Form bladeForm)
        {
            _ownerForm = ownerForm;
            _dropZone = dropZone;
            _bladeForm = bladeForm;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Gray;
            Opacity = 0.4;
            RefreshOverlay();
        }

        protected override bool ShowWithoutActivation => true;

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                cp.ExStyle |= WS_EX_NOACTIVATE;
                return cp;
            }
        }

        const int WM_MOUSEACTIVATE = 0x21;
        const int MA_NOACTIVATE = 3;

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_MOUSEACTIVATE)
            {
                // A click on the scrim neither activates it nor passes activation on; it raises
                // the blade instead.
                m.Result = (IntPtr)MA_NOACTIVATE;
                if (!_bladeForm.IsDisposed) _bladeForm.BringToFront();
                return;
            }
            base.WndProc(ref m);
        }

        public void RefreshOverlay()
        {
            if (_ownerForm.IsDisposed) return;

            // The scrim covers the owner's client area in screen coordinates, not the whole window
            // with its frame.
            var workspace = _ownerForm.RectangleToScreen(_ownerForm.ClientRectangle);
            Bounds = workspace;

            if (_dropZone is { IsHandleCreated: true, Visible: true, Width: > 0, Height: > 0 })
            {
                var zoneScreen = _dropZone.RectangleToScreen(_dropZone.ClientRectangle);
                // The drop zone rectangle is converted from screen coordinates to scrim-relative
                // ones so it can be cut out of the region.
                var zoneInScrim = new Rectangle(
                    zoneScreen.X - workspace.X,
                    zoneScreen.Y - workspace.Y,
                    zoneScreen.Width,
                    zoneScreen.Height);

                var region = new Region(new Rectangle(Point.Empty, workspace.Size));
                region.Exclude(zoneInScrim);
                Region = region;
            }
            else
            {
                // Without a usable drop zone the scrim covers the whole workspace.
                Region = null;
            }
        }
    }
}
