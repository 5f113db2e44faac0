using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Views.Common.Forms;

/// <summary>
/// A hosting form with no border and rounded corners that displays
/// either a regular <see cref="System.Windows.Forms.Form"/>, an <see cref="DevExpress.XtraEditors.XtraForm"/>,
/// or an <see cref="DevExpress.XtraEditors.XtraUserControl"/>
/// </summary>
public partial class ViewModelXtraForm : XtraForm
{
    /// <summary>
    /// Shows a dialog and waits for it to close and returns the dialog so that additional properties
    /// can be inquired for. Use this overload when the result is needed.
    /// </summary>
    /// <param name="vm">The view model to show a modal view for.</param>
    /// <param name="anchorScreenPoint">The anchor point in Screen Coordinates.</param>
    /// <param name="owner">The owner window.</param>
    /// <param name="configureForm">Optional form configuration callback.</param>
    /// <returns>A ~<see cref="DialogResult"/>~ representing the result of the dialog.</returns>
    public static DialogResult ShowDialog(ViewModel vm,
        System.Drawing.Point? anchorScreenPoint = null,
        IWin32Window? owner = null,
        Action<ViewModelXtraForm>? configureForm = null)
    {
        // The view is disposed together with the form once the modal loop returns.
        using var control = ClientModule.CreateViewByModel(vm);
        // SubscribeEvents only visits children, so the root view is hooked here to make its own
        // surface draggable.
        control.MouseDown += HandleCapture;
        SubscribeEvents(control);

        using var form = new ViewModelXtraForm
        {
            View = control,
        };

        form.Controls.Add(control);
        configureForm?.Invoke(form);

        // The listener lives until this method returns. Only a CloseMessage whose SenderId matches
        // this view model closes the form; Ok maps to DialogResult.OK and anything else to Cancel.
        using var _ = ReactiveUI.MessageBus.Current.Listen<CloseMessage>(vm.MessageContract)
            .Subscribe(x =>
            {
                if (x.SenderId == vm.ViewModelId)
                {
                    form.DialogResult = x.Ok ? DialogResult.OK : DialogResult.Cancel;
                    form.Close();
                }
            });

        // Point.Empty counts as no anchor, so a form cannot be anchored at screen origin.
        if (anchorScreenPoint is {} loc && loc != System.Drawing.Point.Empty)
        {
            // Compute desired form.Location before showing.
            // Anchor rule: largest available space:
            //  - spaceAbove = anchor.Y - workingArea.Top
            //  - spaceBelow = workingArea.Bottom - anchor.Y
            // Prefer below point if spaceBelow >= formHeight or spaceBelow >= spaceAbove
            // else place above the point. Finally clamp to work area.
            form.StartPosition = FormStartPosition.Manual;

            var anchor = loc;

            var screen = Screen.FromPoint(anchor);
            var work = screen.WorkingArea;

            // ensure size is ready for calculation
            form.PerformLayout();
            // With AutoSize and GrowAndShrink, the size is read only after layout has fitted the
            // form to the view.
            var size = form.Size;

            var spaceAbove = anchor.Y - work.Top;
            var spaceBelow = work.Bottom - anchor.Y;
            // Example: work area 0..1040, anchor Y 900, height 300. Below is 140 and above is 900,
            // so the form goes above with y = 600.
            bool placeBelow = spaceBelow >= size.Height || spaceBelow >= spaceAbove;

            // Example: anchor X 500, width 298 gives x = 202, so the form's right edge sits on the
            // anchor.
            var x = anchor.X - size.Width; // right-align window to anchor
            var y = placeBelow ? anchor.Y : (anchor.Y - size.Height);

            // If the form is wider/taller than working area, just anchor to top-left of work area
            if (size.Width >= work.Width)
                x = work.Left;
            else
                x = Math.Clamp(x, work.Left, work.Right - size.Width);

            // Math.Clamp throws when min exceeds max, so an oversized form is pinned to the
            // work-area edge instead of clamped. The width check above follows the same rule.
            if (size.Height >= work.Height)
                y = work.Top;
            else
                y = Math.Clamp(y, work.Top, work.Bottom - size.Height);

            form.Location = new System.Drawing.Point(x, y);
        }
        else
        {
            // Without an anchor the form keeps its designer start position, CenterScreen.
            control.Location = new System.Drawing.Point(form.Padding.Left, form.Padding.Top);
        }

        return form.ShowDialog(owner);
    }

    /// <summary>
    /// Gets the the hosted view.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Control View { get; init; } = null!;

    /// <summary>
    /// Recursively subscribe events on fundamental controls (panel, groupcontrol) within the Control.
    /// On those controls, Dragging the form is transformed to Move form. 
    /// </summary>
    private static void SubscribeEvents(Control control)
    {
        // This is depth-first over all descendants. Only scrollable controls and labels start a
        // drag; editors and buttons keep their normal mouse handling.
        foreach (Control c in control.Controls)
        {
            if (IsCaptureControl(c))
            {
                c.MouseDown += HandleCapture;
            }

            if (c.Controls.Count > 0)
            {
                SubscribeEvents(c);
            }
        }
    }

    /// <summary>
    /// Detects basic control types that will trigger form movement on MouseDrag
    /// </summary>
    /// <returns><code>True</code> for supported control, <code>False</code> otherwise</returns>
    private static bool IsCaptureControl(Control control) =>
        control is ScrollableControl or LabelControl;


    public ViewModelXtraForm()
    {
        InitializeComponent();
        using var ms = new System.IO.MemoryStream(Obbenix.Fa.Client.Views.Properties.Resources.Obbenix_32x32_32bit);
        Icon = new System.Drawing.Icon(ms);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Pressing on the form's own surface drags it too.
        HandleCapture(this, e);
    }

    private static void HandleCapture(object? sender, MouseEventArgs e)
    {
        // Allow dragging the form by clicking on the Form/Label/Panel/GroupControl with the Left mouse button
        if (sender is not Control { } c || c.FindForm() is not { } f) return;

        // Only the left button starts a drag; other buttons are ignored.
        if (e.Button == MouseButtons.Left)
        {
            // The pressed control holds mouse capture and must release it before the form can take
            // over the drag.
            NativeWindowMethods.ReleaseCapture();
            NativeWindowMethods.SendMessage(f.Handle, 0xA1, 2, 0);
        }
    }

}
