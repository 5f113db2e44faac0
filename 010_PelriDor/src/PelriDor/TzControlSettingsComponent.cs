/*
 * Keeps a per-form list of controls whose visibility, tab stop and tab order the user can change,
 * loads and saves those settings as a string through TzConfigManager, and moves focus through the
 * controls in that order. AddItem registers items. LoadConfig overlays the saved settings by name,
 * renumbers and applies them, and starts tracking focus, while SaveConfig copies the items into
 * CfgItems before serializing. ShowForm opens a TzFormControlSettings dialog; closing it either
 * restores the last snapshot or keeps the edits. FindControl and ResetFocus walk a flat list of
 * item controls and sub-controls that is rebuilt in tab order on every subscribe.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxtaVik;
using System.ComponentModel;

namespace PelriDor {
    [TzCustomConfigClass]
    public class TzControlSettingsComponent : Component {

        /// <summary>
        /// The open settings dialog; it is non-null only between ShowForm and the dialog's
        /// disposal, and repeated ShowForm calls reuse it meanwhile.
        /// </summary>
        private TzForm                               parentForm;
        private TzFormControlSettings                form;
        private string                               name = "ControlSettingsComponent";
        /// <summary>
        /// items is put in tabOrder order by Sort. controls is its flattened copy, each item's
        /// control followed by its sub-controls, and is used only for focus navigation.
        /// </summary>
        private List<TzControlSettingsItem>          items = new List<TzControlSettingsItem>();
        private List<Control>                        controls = new List<Control>();

        /// <summary>
        /// The last tracked control that raised Enter; FindControl starts its search from this
        /// control's position.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control                               focusedControl { get; set; }

        /// <summary>
        /// Serialized form of the item settings, rebuilt from items before saving and before
        /// loading, and matched to items by Name.
        /// </summary>
        [TzConfigItem]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TzControlSettingsCfgItem>        CfgItems { get; set; } = new List<TzControlSettingsCfgItem>();

        [TzConfigItem]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool                                  UseTabing { get; set; } = true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool                                  AllowUseTabing { get; set; } = true;

        /// <summary>
        /// When a loaded config sets this, LoadConfig turns SplitTextDifference off.
        /// </summary>
        [TzConfigItem]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool                                  SimpleCCApproach { get; set; }

        [TzConfigItem]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool                                  SplitTextDifference { get; set; } = true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool                                  AllowSimpleCCApproach { get; set; } = true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string                                Name {
            get {
                return name;
            }
            set {
                //Wenn kein Name o.ä. zugewiesen wird bleibt der Alte erhalten
                if (!string.IsNullOrEmpty(value))
                    name = value;
            }
        }


        /// <summary>
        /// Leaves parentForm null, so a dialog opened from such an instance has no owner.
        /// </summary>
        protected TzControlSettingsComponent() { }

        public TzControlSettingsComponent(TzForm parentForm) : this() {
            this.parentForm = parentForm;
        }

        public void ClearItems() {
            items.Clear();
        }

        public void AddItem(TzControlSettingsItem item) {
            // Tab order follows insertion order: the first item gets 1, the next 2, and so on.
            // Check boxes are also marked withTabStop so that FindControl does not skip them.
            item.tabOrder = items.Count + 1;
            items.Add(item);
            if (item.control is TzCheckBox) {
                ((TzCheckBox)item.control).withTabStop = true;
            }
        }

        public void Sort() {
            items.Sort(new ItemComparer());
        }

        public void LoadConfig(string strValue) {
            // The current item settings go into CfgItems first. The string is then deserialized
            // onto this component, and each config entry is copied onto the first item with the
            // same name; entries whose names match no item change nothing.
            CfgItems.Clear();
            foreach (TzControlSettingsItem item in items) {
                TzControlSettingsCfgItem cfgItem = new TzControlSettingsCfgItem(item.name, item.tabOrder, item.visible, item.tabStop);
                CfgItems.Add(cfgItem);
            }
            if (!string.IsNullOrEmpty(strValue)) {
                // Any exception from deserializing or copying is swallowed, so a bad string leaves
                // the items with their previous settings plus whatever was copied before the
                // failure.
                try {
                    TzConfigManager.Deserialize(this, strValue);

                    foreach (TzControlSettingsCfgItem cfgItem in CfgItems) {
                        foreach (TzControlSettingsItem item in items) {
                            if (item.name == cfgItem.Name) {
                                item.visible = cfgItem.visible;
                                item.tabStop = cfgItem.tabStop;
                                item.tabOrder = cfgItem.tabOrder;
                            } else {
                                continue;
                            }
                            break;
                        }
                    }
                    Sort();
                } catch (Exception) {

                }

				// Checked only when a string was given: a loaded SimpleCCApproach forces
				// SplitTextDifference off.
				if (SimpleCCApproach && SplitTextDifference) {
					SplitTextDifference = false;
				}
			}

            // Renumbering closes gaps and separates duplicates; saved orders 2, 5, 9 become 1, 2,
            // 3 in sorted order. SetDefault then snapshots the settings so that a cancelled dialog
            // can return to them.
            int index = 0;
            foreach (TzControlSettingsItem item in items) {
                item.tabOrder = ++index;
                item.SetDefault();
                item.Apply();
            }
            SubscribeFocusEvents();

            // An open dialog is refilled with the newly loaded settings.
            if (form != null) {
                ShowForm();
            }
        }

        public string SaveConfig() {
            // Focus tracking stays detached until LoadConfig or an accepted dialog attaches it
            // again. Items are sorted so that CfgItems is written in tab order.
            UnsubscribeFocusEvents();
            Sort();
            CfgItems.Clear();
            foreach (TzControlSettingsItem item in items) {
                TzControlSettingsCfgItem cfgItem = new TzControlSettingsCfgItem(item.name, item.tabOrder, item.visible, item.tabStop);
                CfgItems.Add(cfgItem);
            }
            return TzConfigManager.Serialize(this);
        }

        public void ShowForm() {
            if (items.Count == 0)
                return;

            // A dialog is built only when none is open; otherwise the existing one is refilled and
            // activated.
            if (form == null) {
                form = new TzFormControlSettings();
                form.Name = "FormControlSettings";
                form.Owner = parentForm;
                form.AllowUseTabing = AllowUseTabing;
                form.AllowSimpleCCApproach = AllowSimpleCCApproach;
                // A Cancel result restores each item's snapshot and reapplies it. Any other result
                // keeps the dialog's options and edits, makes them the new snapshot and rebuilds
                // the focus list in the new order. The controls check skips all of this after the
                // component itself is disposed.
                form.Disposed += (sender, args) => {
                    if (controls != null) {
                        if (form.DialogResult == DialogResult.Cancel) {
                            foreach (TzControlSettingsItem item in items) {
                                item.Reset();
                            }
                        } else {
                            UseTabing = form.UseTabing;
                            SimpleCCApproach = form.SimpleCCApproach;
                            SplitTextDifference = form.SplitTextDifference;
                            foreach (TzControlSettingsItem item in items) {
                                item.SetDefault();
                            }
                            UnsubscribeFocusEvents();
                            SubscribeFocusEvents();
                        }
                    }
                    form = null;
                };
            }
            form.UseTabing = UseTabing;
            form.SimpleCCApproach = SimpleCCApproach;
            form.SplitTextDifference = SplitTextDifference;
            form.FillItems(items);
            form.Show();
            form.Activate();
        }

        public Control FindControl(bool forward) {
            Control ctrl = null;
            if (controls.Count > 0) {
                // A null or untracked focusedControl gives index -1, so the search starts at the
                // first control (forward) or the last one (backward).
                int index = controls.IndexOf(focusedControl);
                if (forward) {
                    ctrl = FindControl(true, index);
                } else {
                    ctrl = FindControl(false, index);
                }
            }
            return ctrl;
        }

        public void FocusNext(Control control) {
            // For each child of the given control, this finds the child's item in tab order and
            // focuses the first tab-stop item from there, the child's own item included. Children
            // that are not item controls are passed over, and the method returns after the first
            // focus.
            foreach (Control ctrl in control.Controls) {
                bool start = false;
                foreach (TzControlSettingsItem item in items) {
                    if (item.control == ctrl) {
                        start = true;
                    }
                    if (start && item.tabStop) {
                        item.control.Focus();
                        return;
                    }
                }
            }
        }

        public bool IsControlVisible(Control control) {
            // Only an item's main control is matched, so sub-controls and unregistered controls
            // report false.
            foreach (TzControlSettingsItem item in items) {
                if (control == item.control) {
                    return item.visible;
                }
            }
            return false;        
        }

        public bool ResetFocus() {
            // Clearing the tracked control first makes the search start at index -1 and land on
            // the first eligible control in tab order; text boxes also get their text selected.
            focusedControl = null;
            focusedControl = FindControl(true);
            if (focusedControl != null) {
                focusedControl.Focus();
                if (focusedControl is TextBoxBase) {
                    (focusedControl as TextBoxBase).SelectAll();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scans from after index to the end, then wraps from the other end back to index, skipping
        /// up-down controls, check boxes without withTabStop, link labels and read-only
        /// TzTextBoxes. Example with 5 controls and index 3: forward visits 4, then 0 to 3;
        /// backward visits 2, 1, 0, then 4, 3, 2. If nothing is eligible, the control at index is
        /// returned, or null when index is -1.
        /// </summary>
        private Control FindControl(bool forward, int index) {
            int length = controls.Count;
            int step = forward ? 1 : -1;
            int start = forward ? index + 1 : index - 1;
            Control ctrl;
            for (int ix = start; forward ? ix < length : ix >= 0; ix += step) {
                ctrl = controls[ix];
                if (ctrl is TzUpDownControl)
                    continue;
                if (ctrl is TzCheckBox && !((TzCheckBox)ctrl).withTabStop)
                    continue;
                if (ctrl is LinkLabel)
                    continue;
                if (ctrl is TzTextBox && (ctrl as TzTextBox).ReadOnly)
                    continue;
                if (ctrl.Visible && ctrl.Enabled && ctrl.TabStop && ctrl.CanSelect) {
                    return ctrl;
                }
            }
            // Math.Max keeps the backward wrap from going below 0 when index is -1, so the wrap
            // then covers the whole list.
            for (int ix = forward ? 0 : length - 1; forward ? ix < start : ix >= Math.Max(start, 0); ix += step) {
                ctrl = controls[ix];
                if (ctrl is TzUpDownControl)
                    continue;
                if (ctrl is TzCheckBox && !((TzCheckBox)ctrl).withTabStop)
                    continue;
                if (ctrl is LinkLabel)
                    continue;
                if (ctrl is TzTextBox && (ctrl as TzTextBox).ReadOnly)
                    continue;
                if (ctrl.Visible && ctrl.Enabled && ctrl.TabStop && ctrl.CanSelect) {
                    return ctrl;
                }
            }
            if (index >= 0 && index < length) {
                return controls[index];
            }
            return null;
        }

        private void SubscribeFocusEvents() {
            // Sorts first so that controls, and with it focus navigation, follows the current
            // tabOrder.
            Sort();
            controls.Clear();
            foreach (TzControlSettingsItem item in items) {
                controls.Add(item.control);
                if (item.subControls != null) {
                    foreach (Control subControl in item.subControls) {
                        controls.Add(subControl);
                    }
                }
            }
            foreach (Control ctrl in controls) {
                ctrl.Enter += new EventHandler(this.ctrl_Enter);
            }
        }

        private void UnsubscribeFocusEvents() {
            // Works on the current controls list, so it has to run before SubscribeFocusEvents
            // rebuilds that list, as the dialog handler does.
            foreach (Control ctrl in controls) {
                ctrl.Enter -= new EventHandler(this.ctrl_Enter);
            }
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if (form != null) {
                form.Close();
                form = null;
            }
            parentForm = null;

            // The lists are set to null here, which the dialog's Disposed handler checks before
            // touching items.
            if(controls != null) {
                controls.Clear();
                controls = null;
            }

            if (items != null) {
                items.Clear();
                items = null;
            }

            if (CfgItems != null) {
                CfgItems.Clear();
                CfgItems = null;
            }
        }

        private void ctrl_Enter(object sender, EventArgs e) {
            // Records each entered tracked control as the starting point for FindControl.
            focusedControl = sender as Control;
        }

        /// <summary>
        /// Orders by ascending tabOrder. List.Sort is not stable, so items with the same tabOrder
        /// may change places.
        /// </summary>
        internal class ItemComparer : IComparer<TzControlSettingsItem> {
            public int Compare(TzControlSettingsItem x, TzControlSettingsItem y) {
                return x.tabOrder.CompareTo(y.tabOrder);
            }
        }
    }

    /// <summary>
    /// One configurable entry: a main control plus optional sub-controls that share its visibility
    /// and tab stop, the live settings, and a snapshot of them in the def fields that is used to
    /// undo dialog edits.
    /// </summary>
    public class TzControlSettingsItem {
        public readonly int                                 textID;
        public readonly string                              text;
        public readonly string                              name;
        public          bool                                tabStop = true;
        public          bool                                visible = true;
        public          int                                 tabOrder = -1;
        public readonly bool                                mandatory;
        public readonly Control                             control;
        public readonly List<Control>                       subControls;

        private int     defTabOrder = -1;
        private bool    defTabStop = true;
        private bool    defVisible = true;



        public TzControlSettingsItem(int textID, string name, Control control, bool visible, bool tabStop, bool mandatory, params Control[] subControls) {
            this.textID = textID;
            // The caption is the localized text with '&' mnemonic markers removed. subControls is
            // null only when null is passed explicitly; with no extra arguments it is an empty
            // list.
            text = TzLocalization.CreateText(textID, name).Replace("&", "");
            this.name = name;
            this.control = control;
            this.visible = visible;
            this.tabStop = tabStop;
            this.mandatory = mandatory;
            if(subControls != null) {
                this.subControls = new List<Control>(subControls);
            }
            
        }

        public void ApplyTabStop() {
            control.TabStop = tabStop;
            if (subControls != null) {
                foreach (Control subControl in subControls) {
                    subControl.TabStop = tabStop;
                }
            }
        }

        public void ApplyVisible() {
            // Mandatory items never have their visibility changed, whatever the visible setting
            // says.
            if (mandatory)
                return;
            control.Visible = visible;
            if (subControls != null) {
                foreach (Control subControl in subControls) {
                    subControl.Visible = visible;
                }
            }
        }

        public void Apply() {
            ApplyVisible();
            ApplyTabStop();
        }

        public void SetDefault() {
            // Taken after loading and after an accepted dialog; Reset returns to this snapshot.
            defVisible = visible;
            defTabStop = tabStop;
            defTabOrder = tabOrder;
        }

        public void Reset() {
            // Before any SetDefault, the snapshot holds tabOrder -1 and true for visible and
            // tabStop.
            visible = defVisible;
            tabStop = defTabStop;
            tabOrder = defTabOrder;
            Apply();
        }
    }

    /// <summary>
    /// Persisted per-item record; when loading, Name links it back to TzControlSettingsItem.name.
    /// </summary>
    [TzConfigClass]
    public class TzControlSettingsCfgItem {
        public string               Name;
        public int                  tabOrder = -1;
        public bool                 visible = true;
        public bool                 tabStop = true;

        public TzControlSettingsCfgItem() { }

        public TzControlSettingsCfgItem(string Name, int tabOrder, bool visible, bool tabStop) {
            this.Name = Name;
            this.tabOrder = tabOrder;
            this.visible = visible;
            this.tabStop = tabStop;
        }
    }
}
