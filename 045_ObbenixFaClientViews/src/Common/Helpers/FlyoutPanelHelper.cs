/*
 * Shows a view model's view inside a DevExpress FlyoutPanel anchored below a parent control, and
 * tears everything down when the popup closes. QueryShowPopup creates the view through
 * ClientModule, builds the panel and its fill control, locks their size to the view, positions and
 * shows the popup, then makes the view's OK and Cancel buttons the popup form's accept and cancel
 * buttons. The popup closes either through the BeforeHide handler, for example after an outer
 * click, or through the close action handed to configureClose. Both paths unsubscribe BeforeHide,
 * call onClose, dispose the shared CompositeDisposable and the view, and dispose the panel.
 */
using System.Reactive.Disposables;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Win;

using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.ViewModels;

namespace Obbenix.Fa.Client.Views.Common.Helpers
{
    internal static class FlyoutPanelHelper
    {
        /// <summary>
        /// horizontalIndent and verticalIndent offset the popup from the parent. configureClose
        /// receives the close action together with the disposables, so the caller can register
        /// whatever should close the popup, and that registration is disposed with the view.
        /// </summary>
        public static void QueryShowPopup(Control parent, ViewModel viewModel, int horizontalIndent, int verticalIndent, Action<Action, CompositeDisposable>? configureClose = null, Action? onClose = null, bool centerHorizontally = false)
        {
            var view = ClientModule.CreateViewByModel(viewModel, null);
            var disposables = new CompositeDisposable();
            var flyoutPanel = new FlyoutPanel();
            var flyoutPanelControl = new FlyoutPanelControl();
            // 
            // flyoutPanel
            // 
            flyoutPanel.Appearance.BackColor = Color.White;
            flyoutPanel.Appearance.BorderColor = Color.DarkGray;
            flyoutPanel.Appearance.Options.UseBackColor = true;
            flyoutPanel.Appearance.Options.UseBorderColor = true;
            flyoutPanel.Controls.Add(flyoutPanelControl);
            flyoutPanel.Margin = new Padding(0);
            flyoutPanel.Options.AnchorType = PopupToolWindowAnchor.Center;
            flyoutPanel.Options.CloseOnOuterClick = true;
            flyoutPanel.OptionsBeakPanel.BackColor = Color.White;
            // 
            // flyoutPanelControl
            // 
            flyoutPanelControl.Appearance.BackColor = Color.White;
            flyoutPanelControl.Appearance.Options.UseBackColor = true;
            flyoutPanelControl.Appearance.Options.UseBorderColor = true;
            flyoutPanelControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flyoutPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            flyoutPanelControl.Dock = DockStyle.Fill;
            flyoutPanelControl.FlyoutPanel = flyoutPanel;
            flyoutPanelControl.Margin = new Padding(0);

            // Subscribing before the popup is shown means every hide, including one caused by
            // CloseOnOuterClick, runs the cleanup.
            flyoutPanel.BeforeHide += OnFlyoutPanelOnBeforeHide;

            // The handler is removed first so that HidePopup does not run the BeforeHide cleanup a
            // second time.
            Action onClose_FlyoutPanelOnBeforeHide = () => {
                flyoutPanel.BeforeHide -= OnFlyoutPanelOnBeforeHide;
                if (!flyoutPanel.IsDisposed) {
                    flyoutPanel.HidePopup(true);
                }
                onClose?.Invoke();
                // Nulling the view means the disposables and the view are released only once, even
                // when both close paths run.
                if (view != null) {
                    disposables.Dispose();
                    view.Dispose();
                    view = null;
                }

                flyoutPanelControl.Controls.Clear();
                flyoutPanelControl.Dispose();
                flyoutPanel.Dispose();
            };
            configureClose?.Invoke(onClose_FlyoutPanelOnBeforeHide, disposables);

            view.Dock = DockStyle.Top;
            if (view is DevExpress.XtraEditors.XtraUserControl) {
                (view as DevExpress.XtraEditors.XtraUserControl)!.BorderStyle = System.Windows.Forms.BorderStyle.None;
            }

            // Each resize of the view locks the popup to the new size again.
            view.SizeChanged += (s, e) => { AdjustFlyoutSize(flyoutPanel, flyoutPanelControl, view); };
            flyoutPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // The margin is set before the first size adjustment, so the initial size already
            // includes it.
            flyoutPanelControl.Margin = new Padding(2);

            AdjustFlyoutSize(flyoutPanel, flyoutPanelControl, view);
            flyoutPanelControl.Controls.Clear();
            flyoutPanelControl.Controls.Add(view);

            // Arrange Viewmodel: 
            flyoutPanel.OwnerControl = parent;
            flyoutPanel.Options.AnchorType = PopupToolWindowAnchor.Bottom;
            // When centering, half the framed width is subtracted. For example, with an indent of
            // 300, a view 200 wide and a margin of 2 on each side, the result is 300 - 204/2 =
            // 198.
            flyoutPanel.Options.HorzIndent = centerHorizontally ? horizontalIndent - (view.Width + flyoutPanelControl.Margin.Horizontal) / 2 : horizontalIndent;
            flyoutPanel.Options.VertIndent = verticalIndent;

            flyoutPanel.ShowPopup(true);

            // Umgang mit Accept-Button
            // Das geht über flyoutPanel.FlyoutPanelState.Form. Kann sein, dass es erst nach dem Anzeigen
            // verfügbar ist.
            if (flyoutPanel.FlyoutPanelState.Form != null) {
                // The popup form may only exist after ShowPopup, which is why the Shown event is
                // the fallback.
                setButtons();
            }
            else {
                // Retry once shown.
                flyoutPanel.Shown += FlyoutPanelOnShown;
            }

            // This is a one-shot handler: it unsubscribes itself so the buttons are wired only
            // once.
            void FlyoutPanelOnShown(object s, EventArgs e)
            {
                flyoutPanel.Shown -= FlyoutPanelOnShown;
                setButtons();
            }

            // This runs while the panel is hiding. onClose is called before the view is disposed.
            void OnFlyoutPanelOnBeforeHide(object sender, System.ComponentModel.CancelEventArgs e)
            {
                flyoutPanel.BeforeHide -= OnFlyoutPanelOnBeforeHide;
                onClose?.Invoke();
                if (view != null) {
                    disposables.Dispose();
                    view.Dispose();
                    view = null;
                }

                flyoutPanelControl.Controls.Clear();
                // The panel is still hiding here, so it is disposed once the hide has finished.
                if (flyoutPanel.IsHandleCreated) {
                    flyoutPanel.BeginInvoke(new Action(() => {
                        flyoutPanelControl.Dispose();
                        flyoutPanel.Dispose();
                    }));
                }
                else {
                    // BeginInvoke needs a window handle, so without one the panel is disposed at
                    // once.
                    flyoutPanelControl.Dispose();
                    flyoutPanel.Dispose();
                }
            }

            void setButtons()
            {
                var form = flyoutPanel.FlyoutPanelState.Form;
                if (form == null) return;
            
                // Finde alle Buttons mit DialogResult != None
                var dialogButtons = view?
                    .CollectControls(x => x is DevExpress.XtraEditors.SimpleButton btn && btn.DialogResult != DialogResult.None)
                    .Cast<DevExpress.XtraEditors.SimpleButton>();
            
                // Find OK (DialogResult.OK) & Cancel (DialogResult.Cancel)
                var okButton = dialogButtons?.FirstOrDefault(x => x.DialogResult == DialogResult.OK);
                // Only the first matching button in collection order is used. The form's
                // AcceptButton reacts to Enter and its CancelButton to Escape.
                var cancelButton = dialogButtons?.FirstOrDefault(x => x.DialogResult == DialogResult.Cancel);
            
                if (okButton != null) {
                    form.AcceptButton = okButton;
                }
                if (cancelButton != null) {
                    form.CancelButton = cancelButton;
                }
            }
        }

        /// <summary>
        /// Setting the minimum and maximum to the same size fixes both the panel and its form to
        /// the view plus the margin. For example, a 300x120 view with a margin of 2 gives 304x124.
        /// </summary>
        private static void AdjustFlyoutSize(FlyoutPanel flyoutPanel, FlyoutPanelControl flyoutPanelControl, Control view)
        {
            var viewSize = new Size(view.Size.Width + flyoutPanelControl.Margin.Horizontal, view.Size.Height + flyoutPanelControl.Margin.Vertical);
            if ((flyoutPanel.FlyoutPanelState.Form != null)) {
                flyoutPanel.FlyoutPanelState.Form.MinimumSize = viewSize;
                flyoutPanel.FlyoutPanelState.Form.MaximumSize = viewSize;
            }

            flyoutPanel.MinimumSize = viewSize;
            flyoutPanel.MaximumSize = viewSize;
        }
    }
}
