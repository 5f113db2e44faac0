/*
 * An XtraForm that hosts the view created for a view model, with an optional OK/Cancel button row
 * and a description label. The constructor applies WindowsManagerOptions for border, caption,
 * buttons and sizing. Both ShowViewModel overloads go through PrepareToShow, which picks the
 * visible buttons, creates the view and sizes the form around it. The IDialogViewModel overload is
 * modal and returns true only when DialogResult ends as OK; the ViewModel overload shows the form
 * modelessly. Subscriptions are collected in a CompositeDisposable that is disposed together with
 * the form.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraPerspectiveLayout;
using DevExpress.XtraPrinting.Native;
using ReactiveUI;
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Views.Common;
using Style = Obbenix.Fa.Client.Views.Common.Style;


namespace Obbenix.Fa.Client.Views.Services.WindowsManagers
{
    public partial class WindowsManagerForm : XtraForm
    {
        private readonly WindowsManagerOptions options;
        public WindowsManagerForm(WindowsManagerOptions windowsManagerOptions)
        {
            InitializeComponent();
            this.options = windowsManagerOptions;
            AutoSize = true;
            // A bordered form takes its title-bar buttons and icon from the options, while the
            // borderless style removes both the control box and the border.
            if (windowsManagerOptions.DialogStyle == DialogStyle.FormWithBorder)
            {
                MaximizeBox = windowsManagerOptions.ShowMaximizeMinimizeBoxes;
                MinimizeBox = windowsManagerOptions.ShowMaximizeMinimizeBoxes;
                CloseBox = windowsManagerOptions.ShowCloseButton;
                IconOptions.ShowIcon = windowsManagerOptions.ShowIcon;
                ControlBox = true;
            }
            else
            {
                ControlBox = false;
                FormBorderStyle = FormBorderStyle.None;
                Padding = Padding.Empty;
            }

            // A left-button press on the form or either panel starts a window drag through
            // HandleCapture, so the form can be moved even when it has no title bar.
            var bindControls = new Control[] { this, panelContent, panelButtons };
            foreach (var control in bindControls)
            {
                control.MouseDown += HandleCapture;
            }

            btn_OK.Appearance.BackColor = Style.AppColors.BrandBackground.Color;
            btn_OK.Appearance.Options.UseBackColor = true;

            horizontalLine.Visible = windowsManagerOptions.ShowButtonSeparators;
            btn_OK.Text = windowsManagerOptions.OkButtonCaption;
            btn_Cancel.Text = windowsManagerOptions.CancelButtonCaption;

            if (!windowsManagerOptions.IsResizable)
            {
                FormBorderStyle = FormBorderStyle.FixedDialog;
            }
            // Docks OK, the spacer panel and Cancel to the right edge; the BringToFront calls set
            // their z-order, which decides their order within the docked row.
            if (windowsManagerOptions.ButtonsAlignment == DialogButtonsAlignment.Left)
            {
                btn_Cancel.Dock = DockStyle.Right;
                panelOkCancel.Dock = DockStyle.Right;
                panelOkCancel.BringToFront();
                btn_OK.Dock = DockStyle.Right;
                btn_OK.BringToFront();
            }

            if (windowsManagerOptions.Maximize)
            {
                WindowState = FormWindowState.Maximized;
            }

            // With no buttons, the button row and separator are hidden and the content panel loses
            // its padding.
            if (windowsManagerOptions.Buttons == DialogButtons.None)
            {
                panelContent.Padding = Padding.Empty;
                panelButtons.Visible = false;
                horizontalLine.Visible = false;
            }
            panelContent.TabStop = false;
            lbl_Description.TabStop = false;
        }

        public bool ShowViewModel(DevExpress.Mvvm.MessageButton? dialogButtons, string title, string description, IDialogViewModel viewModel)
        {
            var cd = new CompositeDisposable();
            PrepareToShow(dialogButtons, title, description, viewModel, cd);
            if (viewModel.OkCommand != null)
            {
                if (AcceptButton is SimpleButton sb)
                {
                    // The designer gives btn_OK DialogResult.OK, so a click would close the form
                    // at once. Resetting the result keeps the form open until OkCommand emits
                    // true.
                    sb.Click += (s, e) => DialogResult = DialogResult.None;
                }
                btn_OK.BindCommand(viewModel.OkCommand).DisposeWith(cd);
                viewModel.OkCommand.ObserveOn(RxApp.MainThreadScheduler).Subscribe(ok =>
                {
                    if (ok) DialogResult = DialogResult.OK;
                }).DisposeWith(cd);
            }
            if (viewModel.CancelCommand != null)
            {
                btn_Cancel.BindCommand(viewModel.CancelCommand).DisposeWith(cd);
            }
            // Blocks until the dialog closes; Cancel, the close box or any result other than OK
            // yields false.
            return ShowDialog() == DialogResult.OK;
        }

        public void ShowViewModel(DevExpress.Mvvm.MessageButton? dialogButtons, string title, string description, ViewModel viewModel)
        {
            var cd = new CompositeDisposable();
            // A view model marked AutoDisposed is disposed along with the form's subscriptions.
            if (viewModel.AutoDisposed) viewModel.DisposeWith(cd);
            Disposed += (s, e) => cd.Dispose();
            PrepareToShow(dialogButtons, title, description, viewModel, cd);
            Show();
        }
        private void PrepareToShow(DevExpress.Mvvm.MessageButton? dialogButtons, string title, string description, IActivatableViewModel viewModel, CompositeDisposable cd)
        {
            Disposed += (s, e) => cd.Dispose();
            // A null dialogButtons hides the whole button row; OK shows only btn_OK, and OKCancel
            // shows both buttons.
            panelButtons.Visible = dialogButtons is not null;
            horizontalLine.Visible = options.ShowButtonSeparators && options.Buttons != DialogButtons.None && dialogButtons is not null;
            Text = title;
            lbl_Description.Text = description;
            lbl_Description.Visible = !string.IsNullOrEmpty(description);

            btn_OK.Visible = dialogButtons == DevExpress.Mvvm.MessageButton.OK || dialogButtons == DevExpress.Mvvm.MessageButton.OKCancel;
            btn_Cancel.Visible = dialogButtons is not null && dialogButtons == DevExpress.Mvvm.MessageButton.OKCancel;
            // If no view is registered for the model, a red label naming the view-model type is
            // shown instead.
            var view = ClientModule.CreateViewByModel(viewModel);
            if (view == null)
            {
                view = new LabelControl
                {
                    Text = "View not found " + viewModel.GetType().Name,
                    AutoSizeMode = LabelAutoSizeMode.Horizontal,
                    ForeColor = System.Drawing.Color.Red
                };
            }
            else if (dialogButtons is null)
            {
                // With no form buttons, the view's own buttons that carry a DialogResult are used.
                // The first OK button becomes AcceptButton and the first Cancel button becomes
                // CancelButton, so Enter and Esc still work.
                var buttons = view.CollectControls(x => x is SimpleButton sb && sb.DialogResult != DialogResult.None).Cast<SimpleButton>().ToList();
                if (buttons.Count > 0)
                {
                    var btOk = buttons.FirstOrDefault(x => x.DialogResult == DialogResult.OK);
                    if (btOk != null)
                    {
                        AcceptButton = btOk;
                    }
                    var btCancel = buttons.FirstOrDefault(x => x.DialogResult == DialogResult.Cancel);
                    if (btCancel != null)
                    {
                        CancelButton = btCancel;
                    }
                }
            }
            view.MouseDown += HandleCapture;

            Appearance.Options.UseBackColor = true;
            Appearance.BackColor = view.BackColor;

            panelContent.Controls.Clear();
            panelContent.Appearance.Options.UseBackColor = true;
            panelContent.Appearance.BackColor = view.BackColor;

            panelButtons.Appearance.Options.UseBackColor = true;
            panelButtons.Appearance.BackColor = view.BackColor;
            // A borderless form with no buttons hosts the view directly, docked at the top. The
            // form's client size follows the view's size from then on, and the handler is detached
            // when the form is disposed.
            if (options.DialogStyle == DialogStyle.BorderlessForm &&
                options.Buttons == DialogButtons.None)
            {
                panelContent.Visible = false;
                Controls.Add(view);
                view.Dock = DockStyle.Top;
                EventHandler resizeToView = (s, e) =>
                {
                    this.ClientSize = new System.Drawing.Size(view.Width, view.Height);
                };
                view.SizeChanged += resizeToView;
                this.Disposed += (s, e) => view.SizeChanged -= resizeToView;

                resizeToView(null, System.EventArgs.Empty);
                return;
            }

            var formSize = Size;
            var panelContentClientSize = panelContent.ClientSize;
            view.Dock = DockStyle.Fill;
            var viewSize = new System.Drawing.Size(view.Width, view.Height);
            // Width is widened by the scroll-bar width plus 3 when the view is taller than the
            // content panel. For example, a 400-pixel-high view in a 300-pixel panel gets this
            // extra width.
            var scrollBarOffset = panelContent.ClientSize.Height >= view.Height ? 0 : SystemInformation.VerticalScrollBarWidth + 3;
            var widthOffset = formSize.Width - panelContentClientSize.Width;

            var workArea = SystemInformation.WorkingArea.Size;
            // The height is the view's height plus the form's chrome around the content panel,
            // capped at the screen's working area. For example, a 500-pixel view with a 120-pixel
            // offset on a 1040-pixel work area gives 620 and keeps AutoSize on. A taller result is
            // clamped and turns AutoSize off.
            var formHeightOffset = formSize.Height - panelContentClientSize.Height;
            var formHeight = view.Height + formHeightOffset;
            if (formHeight < workArea.Height)
            {
                AutoSize = true;
            }
            else
            {
                formHeight = workArea.Height;
                AutoSize = false;
            }
            MinimumSize = new System.Drawing.Size(viewSize.Width + widthOffset + scrollBarOffset, formHeight);
            Size = new System.Drawing.Size(viewSize.Width + widthOffset + scrollBarOffset, formHeight);
            panelContent.Controls.Add(view);
        }

        private void HandleCapture(object? sender, MouseEventArgs e)
        {
            // Releasing mouse capture and sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows
            // treat the press as a drag on the title bar.
            if (e.Button == MouseButtons.Left)
            {
                NativeWindowMethods.ReleaseCapture();
                NativeWindowMethods.SendMessage(Handle, NativeWindowMethods.WM_NCLBUTTONDOWN, NativeWindowMethods.HT_CAPTION, 0);
            }
        }
    }
}
