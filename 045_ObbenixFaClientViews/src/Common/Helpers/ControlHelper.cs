/*
 * Extension methods that localize WinForms and DevExpress controls from the
 * ComponentResourceManager of the control's runtime type, using keys of the form "<control
 * name>.<property>". The view-model overload subscribes to the context's CurrentLocalization. On
 * each value, including the current one at subscription, it walks the control tree, rewrites the
 * Text, Caption and Title properties, and then calls the optional callback. The subscription is
 * added to the view model's Disposables, so it lives as long as they do. The BarManager overload
 * refreshes bar item captions and hints in the same way.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using ReactiveUI;

using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Views.Common.Helpers
{
    public static partial class ControlHelper
    {
        /// <summary>
        /// A null control yields an empty string, while a missing key throws, so callers must pass
        /// keys that exist in the control type's resources.
        /// </summary>
        public static string GetResourceString(this Control control, string stringName) {
            if (control != null) {
                var resources = new ComponentResourceManager(control.GetType());
                return resources.GetString(stringName) ?? throw new Exception("Resource string not found: " + stringName);
            }

            return string.Empty;
        }
            
        /// <summary>
        /// Nothing happens when either argument is null. OnLocalize receives the same resource
        /// manager after the tree has been updated, so it can set texts the walk does not cover.
        /// </summary>
        public static void ApplyResources(this Control control, ViewModelBase viewModel, Action<ComponentResourceManager>? OnLocalize = null) {
            if (control != null && viewModel != null) {
                var resources = new ComponentResourceManager(control.GetType());
                viewModel.Context.WhenAnyValue(x => x.CurrentLocalization).Subscribe(x => {
                    resources.ApplyResources(control);
                    OnLocalize?.Invoke(resources);
                })
                .DisposeWith(viewModel.Disposables);
            }
        }

        private static void ApplyResources(this ComponentResourceManager resources, Control control) {
            void SetControlProperty(Control g, string propertyName) {
                try {
                    // A property is rewritten only when it currently reads as a non-null string,
                    // and a missing key keeps the old text. Exceptions are caught so that the walk
                    // over the remaining controls goes on.
                    if (g.GetObjectProperty<string>(propertyName, null) != null) {
                        var newValue = resources.GetString(g.Name + "." + propertyName);
                        if (newValue != null) {
                            g.SetObjectProperty(propertyName, newValue);
                        }
                    }
                }
                catch {

                }
            }
            if (control is CheckEdit checkEdit) {
                // The caption is read from its own key and kept when the key is missing.
                var checkCaption = resources.GetString(checkEdit.Name + ".Properties.Caption");
                if (checkCaption != null) { checkEdit.Properties.Caption = checkCaption; }
            }
            else if (control is TextBoxMaskBox) { 
                // Returning here also skips the recursion, so the children of a mask box are never
                // visited.
                return;
            }
            else if (control is ObbenixSearchControl obbenixSearchControl) {
                obbenixSearchControl.RefreshNullValuePrompt();
            }
            else {
                SetControlProperty(control, "Text");
                SetControlProperty(control, "Caption");
                SetControlProperty(control, "Title");
            }

            foreach (Control childControl in control.Controls) {
                resources.ApplyResources(childControl);
            }
        }

        /// <summary>
        /// Keys are "&lt;item name&gt;.Caption" and "&lt;item name&gt;.Hint", and a missing key
        /// leaves that text as it is.
        /// </summary>
        public static void ApplyResources(this ComponentResourceManager resources, BarManager barManager)
        {
            foreach (BarItem barItem in barManager.Items)
            {
                var caption = resources.GetString(barItem.Name + ".Caption");
                if (caption != null) { barItem.Caption = caption; }
                var hint = resources.GetString(barItem.Name + ".Hint");
                if (hint != null) { barItem.Hint = hint; }
            }
        }
    }
}
