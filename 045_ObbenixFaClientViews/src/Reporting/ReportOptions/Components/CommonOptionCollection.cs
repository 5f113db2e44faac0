/*
 * Keeps an observable list of common options in step with the option check boxes inside the
 * owner's flow layout panel. When the owner loads, the list is filled from the check boxes already
 * there. IsActive is still false at that point, so the change handlers create no controls.
 * GenerateItems needs the owner's parent to supply the options; it turns IsActive on and rebuilds
 * the list between BeginInit and EndInit. From then on, and only in design mode, each add creates
 * and styles a check box, and each remove or clear destroys the matching control, so list
 * positions and panel order must stay aligned.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components
{
    public class CommonOptionCollection : ObservableCollection<CommonOption>
    {
        private readonly BaseOptionsControl owner;
        /// <summary>
        /// Stays false until GenerateItems first runs and is never reset here, so control creation
        /// and removal only start after that call.
        /// </summary>
        private bool IsActive { get; set; }
        private static readonly Font ItemFont = new("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);

        public CommonOptionCollection(BaseOptionsControl owner)
        {
            this.owner = owner;
            this.owner.Load += Owner_Load;
        }

        /// <summary>
        /// Adds each OptionCheckEdit's Option in panel order, so list index i matches the i-th
        /// check box, which the remove handler relies on.
        /// </summary>
        private void Owner_Load(object sender, EventArgs e)
        {
            var options = owner.FlowLayoutPanel.Controls.OfType<OptionCheckEdit>().Select(x => x.Option);
            foreach (var item in options)
            {
                Add(item);
            }
        }

        internal void GenerateItems()
        {
            // Without a parent that implements IGetCommonOptions nothing happens and the list
            // keeps its contents.
            if (owner.Parent is IGetCommonOptions control)
            {
                IsActive = true;
                owner.BeginInit();
                try
                {
                    Clear();
                    foreach (var item in control.GetCommonOptions())
                    {
                        Add(item);
                    }
                }
                catch
                {
                    // A failure while fetching or adding stops the rebuild and leaves the items
                    // added so far; the finally block still ends the init.
                    return;
                }
                finally
                {
                    owner.EndInit(true);
                }
            }
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            // Clear raises a single Reset rather than one Remove per item, so the check boxes are
            // torn down here instead of in OnCollectionChanged.
            if (IsActive && owner.IsInDesignMode())
            {
                try
                {
                    var designer = (IDesignerHost?)owner.Site?.GetService(typeof(IDesignerHost));
                    // ToArray takes a snapshot because removing controls while enumerating the
                    // Controls collection would change it under the loop.
                    foreach (var item in owner.FlowLayoutPanel.Controls.OfType<OptionCheckEdit>().ToArray())
                    {
                        owner.FlowLayoutPanel.Controls.Remove(item);
                        designer?.DestroyComponent(item);
                        item.Dispose();
                    }
                }
                catch
                {
                }
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);
            if (IsActive && owner.IsInDesignMode())
            {
                IDesignerHost? designer = (IDesignerHost?)owner.Site?.GetService(typeof(IDesignerHost));
                try
                {
                    if (e.Action == NotifyCollectionChangedAction.Add)
                    {
                        // The item's string form doubles as the component name when a designer
                        // host creates the control; without a host a plain OptionCheckEdit is
                        // made.
                        var value = this[e.NewStartingIndex];
                        var typeName = value.ToString();
                        var itemControl = (OptionCheckEdit?)designer?.CreateComponent(typeof(OptionCheckEdit), typeName!) ?? new OptionCheckEdit();
                        FillItem(itemControl, value);
                        owner.FlowLayoutPanel.Controls.Add(itemControl);
                    }
                    else if (e.Action == NotifyCollectionChangedAction.Remove)
                    {
                        // Takes the panel child at the removed index as that item's check box,
                        // relying on the panel holding these controls in list order.
                        OptionCheckEdit itemControl = (OptionCheckEdit)owner.FlowLayoutPanel.Controls[e.OldStartingIndex];
                        owner.FlowLayoutPanel.Controls.Remove(itemControl);
                        designer?.DestroyComponent(itemControl);
                        itemControl.Dispose();
                    }
                }
                catch
                {
                }
            }
        }

        private void FillItem(OptionCheckEdit itemControl, CommonOption commonItem)
        {
            var lastItemControl = owner.FlowLayoutPanel.Controls.OfType<OptionCheckEdit>().LastOrDefault();
            itemControl.Dock = DockStyle.Top;
            itemControl.Option = commonItem;
            // Equal minimum and maximum sizes pin each check box at 268 by 32 pixels.
            itemControl.Size = itemControl.MinimumSize = itemControl.MaximumSize = new Size(268, 32);
            itemControl.Properties.Appearance.Font = ItemFont;
            itemControl.Properties.Appearance.Options.UseFont = true;
            // The last check box is read before the new one is added, so with TabIndex 0, 1 and 2
            // present the new one gets 3; an empty panel gives 0.
            itemControl.TabIndex = lastItemControl != null ? lastItemControl.TabIndex + 1 : 0;
            var rm = new ResourceManager(typeof(BaseOptionsControl));
            var str = commonItem.ToString();
            // Looks up a text resource of BaseOptionsControl keyed by the option's string form; an
            // empty or missing result keeps the current caption.
            var text = rm.GetString(str, out str);
            if (!string.IsNullOrEmpty(text))
            {
                itemControl.Properties.Caption = text;
            }
        }
    }
}
