/*
 * Lets the user pick a document list from a DMSBaseListLoginControl, shows one extra label and
 * combo row for each sub item of that list, and reports through FireEventConfigured whether the
 * settings are complete. The full constructor stores its collaborators and localizes the label
 * title. When the settings come from a file, it re-resolves the list ID. It then fills the list
 * combo through RefreshList and subscribes to the relogin events. Picking a list copies its name,
 * ID and sub items into _settings, rebuilds the sub item rows, and then either opens the field
 * dialog or re-checks the settings. Changing a sub item forces a relogin, whose completion
 * refreshes the list and checks again. _locker is held while RefreshList fills the combo, so
 * selection events raised by that filling neither open the dialog nor start a relogin.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;

namespace TelbeNix
{
    public class BaseListCustomSettingsControl : DMSCustomSettingsControl
    {
        /// <summary>
        /// Height of one layout row, matching the 28-pixel row styles of tlp_Items. Each sub item
        /// row adds this amount to both the control and the panel.
        /// </summary>
        private const int controlHeight = 28;

        #region Variables

        /// <summary>
        /// Supplies the lists, their fields and the login state. Dispose sets it to null after
        /// unsubscribing from its events.
        /// </summary>
        private DMSBaseListLoginControl _loginControl;
        /// <summary>
        /// Edited in place: selecting a list writes ListName, ListID, SubItems and ModifyDate here,
        /// and sub item combos write each sub item's Value.
        /// </summary>
        private BaseListDMSFileSettingsBase _settings;
        private IContainer components;
        private PelriDor.TzButton btn_UpdateSettings;
        private PelriDor.TzComboBox cmb_Lists;
        private PelriDor.TzLabel lbl_DocumentList;
        private System.Windows.Forms.TableLayoutPanel tlp_Items;
        private System.Windows.Forms.TableLayoutPanel tlb_Buttons;

        #endregion

        #region Properties

        public List<FieldValue> FieldValues { get; }
        public List<BaseListMandatoryField> MandatoryFields { get; }
        /// <summary>
        /// Replaced on every list selection, and set to an empty list when nothing is selected.
        /// </summary>
        public List<FieldValue> ListFields { get; private set; }

        /// <summary>
        /// The lambda body must be a property access, or the cast throws. Only its PropertyInfo is
        /// used, and it is read from _settings, so the property must exist on the settings type. A
        /// value that is not a string comes back as null.
        /// </summary>
        public string GetPropertyValue(Expression<Func<string>> property) => (((MemberExpression)property.Body).Member as PropertyInfo).GetValue(_settings) as string;

        /// <summary>
        /// Writes through the same property lookup into _settings. The list handler uses it to
        /// store a mandatory field's default value.
        /// </summary>
        public void SetPropertyValue(Expression<Func<string>> property, string value) => (((MemberExpression)property.Body).Member as PropertyInfo).SetValue(_settings, value);

        public TzDSStringBuilder StringBuilder { get; }

        #endregion

        /// <summary>
        /// Constructor to pass BaseListDMSFileSettingsBase from file.
        /// </summary>
        public BaseListCustomSettingsControl(
            DMSBaseListLoginControl loginControl,
            BaseListDMSFileSettingsBase settings,
            List<BaseListMandatoryField> mandatoryFields,
            List<FieldValue> fieldValues,
            TzDSStringBuilder builder,
            bool loadedFromFile)
            : this()
        {
            StringBuilder = builder;
            this._loginControl = loginControl;
            this._settings = settings;
            MandatoryFields = mandatoryFields;
            FieldValues = fieldValues;

            if (_loginControl.ListTitle == null)
            {
                this.lbl_DocumentList.TextID = 312035;
            }
            else
            {
                string title = _loginControl.ListTitle;

                // Only the first word is localized. For "Document libraries", "Document" is
                // localized, and Replace swaps every occurrence of that word in the title.
                if (title.Contains(" "))
                {
                    string firstWord = title.Substring(0, title.IndexOf(" "));
                    title = title.Replace(firstWord, TzLocalization.Localize(firstWord));
                }
                else
                    title = TzLocalization.Localize(title);

                this.lbl_DocumentList.TextID = 0;
                lbl_DocumentList.TooltipText = lbl_DocumentList.Text = title;
            }

            // A stored ListID may not match the current lists. The code tries an ID match first,
            // then a case-insensitive name match, and adopts the found ID so RefreshList can
            // preselect it. SingleOrDefault throws if more than one list matches.
            if (loadedFromFile)
            {
                List<BaseListDMSFileSettingsBase> allLists = _loginControl.GetLists();
                var selected = allLists.SingleOrDefault(l => l.ListID == _settings.ListID);
                if (selected is null)
                {
                    selected = allLists.SingleOrDefault(l => l.ListName.EqualNoCase(_settings.ListName));
                    if (selected is not null)
                        _settings.ListID = selected.ListID;
                }
            }

            RefreshList();

            // Both handlers are removed again in Dispose.
            _loginControl.OnBeforeRelogin += new EventHandler(loginControl_OnBeforeRelogin);
            _loginControl.OnRelogin += new EventHandler(loginControl_OnAfterLogin);
        }

        /// <summary>
        /// Cancelled in Dispose, so that a relogin task already queued by Relogin returns without
        /// running.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();
        /// <summary>
        /// Held by RefreshList. Relogin, the sub item handler and the dialog branch of the list
        /// handler all check it.
        /// </summary>
        private TzEventLocker _locker = new TzEventLocker(true);

        public BaseListCustomSettingsControl()
        {
            InitializeComponent();

            this.lbl_DocumentList.TextID = 312035;
            this.btn_UpdateSettings.TextID = 312036;

            // Stays disabled until RefreshList completes without an exception.
            this.Enabled = false;
            btn_UpdateSettings.Enabled = false;
        }

        /// <summary>
        /// Cancels pending relogins and unsubscribes before disposing, so later relogins of the
        /// login control no longer call back into this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_cts is not null)
            {
                _cts.Cancel();
                _cts.Dispose();
                _cts = null;
            }

            if (_loginControl is not null)
            {
                _loginControl.OnBeforeRelogin -= new EventHandler(loginControl_OnBeforeRelogin);
                _loginControl.OnRelogin -= new EventHandler(loginControl_OnAfterLogin);
                _loginControl = null;
            }

            if (disposing && (components is not null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Skipped while RefreshList holds the lock or after cancellation. The task is scheduled on
        /// the current synchronization context, so the relogin runs after the current UI event
        /// returns. The token is checked again because Dispose may run in between.
        /// </summary>
        private void Relogin(bool force)
        {
            var token = _cts.Token;
            
            if (_locker.Locked || token.IsCancellationRequested) return;

            Task.Factory.StartNew(() =>
            {
                if (token.IsCancellationRequested) return;
                _loginControl.Relogin(force);
            }, token, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// When logged in, fills the combo with the sorted lists and selects the one whose ListID
        /// equals the stored ID. Otherwise the combo shows only the current _settings, so the
        /// stored choice stays visible. Each selection raises the list handler, which still
        /// rebuilds the sub item rows but skips the dialog while locked. After an exception the
        /// control keeps its previous Enabled state.
        /// </summary>
        private void RefreshList()
        {
            _locker.Lock();
            try
            {
                cmb_Lists.Items.Clear();
                cmb_Lists.DisplayMember = nameof(BaseListDMSFileSettingsBase.ListName);

                if (_loginControl is not null && _loginControl.Logined)
                {
                    var items = _loginControl.GetLists();
                    if (items.Count > 0)
                    {
                        items.Sort();
                        foreach (var item in items)
                        {
                            cmb_Lists.Items.Add(item);

                            // A blank stored ID matches nothing, so the selection stays at -1.
                            if (!string.IsNullOrWhiteSpace(_settings.ListID) && item.ListID == _settings.ListID)
                                cmb_Lists.SelectedItem = item;
                        }
                    }
                }
                else
                {
                    // Selecting index 0 makes the list handler copy _settings fields back onto
                    // itself.
                    cmb_Lists.Items.Add(_settings);
                    cmb_Lists.SelectedIndex = 0;
                }

                this.Enabled = true;
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogException(nameof(BaseListCustomSettingsControl) + "." + nameof(RefreshList), ex);
            }
            finally
            {
                _locker.Unlock();
            }
        }

        private void loginControl_OnBeforeRelogin(object sender, EventArgs e)
        {
            this.Enabled = false;
        }

        /// <summary>
        /// The list is refreshed first so that CheckSettings sees the new selection and login
        /// state.
        /// </summary>
        private void loginControl_OnAfterLogin(object sender, EventArgs e)
        {
            RefreshList();
            CheckSettings();
        }

        /// <summary>
        /// Add a label and a selection box for each sub item of the selected document list/library.
        /// </summary>
        private void AddSubItemControls()
        {
            if (_settings.SubItems is null || _settings.SubItems.Length == 0) return;

            // Row 0 holds the list label and combo, so sub item rows start at 1.
            var row = 1;

            for (int i = 0; i < _settings.SubItems.Length; i++)
            {
                var si = _settings.SubItems[i];

                // With two sub items, starting from the minimum height of 56, the control grows to
                // 112.
                this.Height += controlHeight;
                this.tlp_Items.Height += controlHeight;

                this.tlp_Items.RowCount++;

                var text = si.Name;

                if (text.Contains(" "))
                {
                    string firstWord = text.Substring(0, text.IndexOf(" "));
                    text = text.Replace(firstWord, TzLocalization.Localize(firstWord));
                }
                else
                    text = TzLocalization.Localize(text);

                var lbl = new Label()
                {
                    Text = text,
                    TextAlign = ContentAlignment.MiddleLeft,
                    Dock = DockStyle.Fill
                };
                this.tlp_Items.Controls.Add(lbl, 0, row);

                // Named after the sub item, because the change handler finds the sub item through
                // this Name.
                var cb = new ComboBox()
                {
                    Width = cmb_Lists.Width,
                    Name = si.Name,
                    Anchor = AnchorStyles.Left | AnchorStyles.Right,
                    DropDownStyle = ComboBoxStyle.DropDownList
                };
                this.tlp_Items.Controls.Add(cb, 1, row);

                if (si.Values is null ||
                    si.Values.Length == 0)
                {
                    cb.Items.Add(string.Empty);
                }
                else
                {
                    // Nulls are dropped and the values sorted. An empty choice is prepended unless
                    // the first sorted value is already empty: {"b","a"} gives "", "a", "b", while
                    // {"", "a"} stays as it is.
                    var values = si.Values.Where(i => i is not null).OrderBy(x => x).ToArray();

                    if (values.Length > 0 && !string.IsNullOrEmpty(values[0]))
                        cb.Items.Add(string.Empty);

                    cb.Items.AddRange(values);
                }

                // A value that is not among the items leaves nothing selected. The handler is
                // attached only afterwards, so this initial selection neither edits settings nor
                // triggers a relogin.
                cb.SelectedItem = si.Value;

                cb.SelectedIndexChanged += new EventHandler(cb_SubItem_SelectedIndexChanged);

                row++;
            }            
        }

        /// <summary>
        /// Remove items custom created for this document list/library.
        /// </summary>
        private void RemoveSubItemControls()
        {
            // The height is reset first. Rows are then removed from the bottom until only row 0
            // remains, unhooking and disposing each row's controls.
            this.Height = this.MinimumSize.Height;

            while (tlp_Items.RowCount > 1)
            {
                for (int c = 0; c < tlp_Items.ColumnCount; c++)
                {
                    var ctrl = tlp_Items.GetControlFromPosition(c, tlp_Items.RowCount - 1);

                    if (ctrl is not null)
                    {
                        if (ctrl is ComboBox)
                            (ctrl as ComboBox).SelectedIndexChanged -= new EventHandler(cb_SubItem_SelectedIndexChanged); 

                        tlp_Items.Controls.Remove(ctrl);
                        ctrl.Dispose();
                    }
                }

                tlp_Items.RowCount--;
                this.Height -= controlHeight;
                this.tlp_Items.Height -= controlHeight;
            }
        }

        private void UpdateSettings()
        {
            // The dialog receives this control. The configured state is re-evaluated after the
            // dialog closes.
            using (FormBaseListCustomSettings form = new(this))
                form.ShowDialog(this);
            CheckSettings();
        }

        /// <summary>
        /// The button needs only a selected list and an active login. The configured event is true
        /// only if every mandatory field's NewValue is also non-blank; an empty MandatoryFields
        /// list leaves enable true.
        /// </summary>
        private void CheckSettings()
        {
            //Enables only if field(s) is(are) filled.
            bool enable = true;
            foreach (BaseListMandatoryField field in MandatoryFields)
            {
                if (string.IsNullOrWhiteSpace(field.NewValue))
                {
                    enable = false;
                    break;
                }
            }
            btn_UpdateSettings.Enabled = cmb_Lists.SelectedIndex != -1 && _loginControl.Logined;
            FireEventConfigured(btn_UpdateSettings.Enabled && enable);
        }

        private void cb_SubItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the selections made while RefreshList is filling the combo.
            if (_locker.Locked) return;
            if (sender is ComboBox cb && cb.SelectedIndex >= 0)
            {
                try
                {
                    _settings.ModifyDate = DateTime.Now;
                    var item = _settings.SubItems.Where(i => i.Name == cb.Name).FirstOrDefault();

                    if (item is not null)
                        item.Value = cb.SelectedItem.ToString();

                    // Forces a relogin so the lists reload with the new sub item value;
                    // loginControl_OnAfterLogin then refreshes and re-checks.
                    Relogin(true);
                }
                catch(Exception ex)
                {
                    TzTypesSettings.LogException(nameof(BaseListCustomSettingsControl) +
                                                 "." + nameof(cb_SubItem_SelectedIndexChanged), ex);
                }
            }
        }

        private void cmb_Lists_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The sub item rows are rebuilt on every selection change, including changes made
                // while locked.
                this.RemoveSubItemControls();

                this.ListFields = cmb_Lists.SelectedIndex >= 0 ?
                                        _loginControl.GetFields(cmb_Lists.SelectedItem as BaseListDMSFileSettingsBase) :
                                        new List<FieldValue>();

                if (cmb_Lists.SelectedItem is null)
                {
                    this.ListFields = new List<FieldValue>();
                }
                else
                {
                    // In the logged-out case the selected item is _settings itself, so these
                    // assignments leave its values unchanged.
                    var listSettings = cmb_Lists.SelectedItem as BaseListDMSFileSettingsBase;
                    ListFields = _loginControl.GetFields(listSettings);
                    _settings.ListName = listSettings.ListName;
                    _settings.ListID = listSettings.ListID;
                    _settings.SubItems = listSettings.SubItems;
                    _settings.ModifyDate = DateTime.Now;
                    AddSubItemControls();
                }

                // The dialog opens only for a selection made outside RefreshList, while logged in,
                // with a list selected that has no sub items. In every other case only
                // CheckSettings runs.
                if (_locker.Unlocked &&
                    _loginControl.Logined &&
                    cmb_Lists.SelectedIndex != -1 && _settings.SubItems is null)
                {
                    List<FieldValue> fieldValues = new List<FieldValue>();

                    //Verify if there is any default value configured and use it if applicable.
                    foreach (BaseListMandatoryField field in MandatoryFields)
                    {
                        // A default applies when some field's FieldID equals it. SingleOrDefault
                        // throws on duplicates, and the catch below logs that.
                        FieldValue fieldValue = ListFields.Where(f => f.FieldID == field.DefaultValue).SingleOrDefault();
                        if (fieldValue is not null)
                        {
                            fieldValues.Add(new FieldValue
                            {
                                FieldName = field.DefaultValue,
                                FieldID = field.DefaultValue,
                            });

                            // Stores the default in the _settings property that the mandatory
                            // field points to.
                            SetPropertyValue(field.Property, field.DefaultValue);
                        }
                    }

                    UpdateSettings();
                }
                else
                    CheckSettings();
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogException(nameof(BaseListCustomSettingsControl) +
                                             "." + nameof(cmb_Lists_SelectedIndexChanged), ex);
            }
        }

        private void btn_UpdateSettings_Click(object sender, EventArgs e) => UpdateSettings();

        /// <summary>
        /// Designer layout: tlp_Items row 0 holds the list label and combo, and the button panel is
        /// docked below it. The text set here is replaced by the text IDs assigned in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_UpdateSettings = new PelriDor.TzButton();
            this.cmb_Lists = new PelriDor.TzComboBox();
            this.lbl_DocumentList = new PelriDor.TzLabel();
            this.tlp_Items = new System.Windows.Forms.TableLayoutPanel();
            this.tlb_Buttons = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_Items.SuspendLayout();
            this.tlb_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_UpdateSettings
            // 
            this.btn_UpdateSettings.BackColor = System.Drawing.SystemColors.Control;
            this.btn_UpdateSettings.Enabled = false;
            this.btn_UpdateSettings.Location = new System.Drawing.Point(153, 3);
            this.btn_UpdateSettings.Name = "btn_UpdateSettings";
            this.btn_UpdateSettings.Size = new System.Drawing.Size(83, 22);
            this.btn_UpdateSettings.TabIndex = 15;
            this.btn_UpdateSettings.Text = "Fields";
            this.btn_UpdateSettings.TextID = 0;
            this.btn_UpdateSettings.TooltipText = "";
            this.btn_UpdateSettings.UseVisualStyleBackColor = false;
            this.btn_UpdateSettings.Click += new System.EventHandler(this.btn_UpdateSettings_Click);
            // 
            // cmb_Lists
            // 
            this.cmb_Lists.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_Lists.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Lists.FormattingEnabled = true;
            this.cmb_Lists.IsLocalizableItems = true;
            this.cmb_Lists.Location = new System.Drawing.Point(153, 3);
            this.cmb_Lists.Name = "cmb_Lists";
            this.cmb_Lists.Size = new System.Drawing.Size(384, 21);
            this.cmb_Lists.TabIndex = 14;
            this.cmb_Lists.SelectedIndexChanged += new System.EventHandler(this.cmb_Lists_SelectedIndexChanged);
            // 
            // lbl_DocumentList
            // 
            this.lbl_DocumentList.AutoEllipsis = true;
            this.lbl_DocumentList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_DocumentList.Location = new System.Drawing.Point(3, 0);
            this.lbl_DocumentList.Name = "lbl_DocumentList";
            this.lbl_DocumentList.Size = new System.Drawing.Size(144, 28);
            this.lbl_DocumentList.TabIndex = 13;
            this.lbl_DocumentList.Text = "Document lists";
            this.lbl_DocumentList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_DocumentList.TextID = 0;
            this.lbl_DocumentList.TooltipText = "";
            // 
            // tlp_Items
            // 
            this.tlp_Items.ColumnCount = 2;
            this.tlp_Items.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tlp_Items.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Items.Controls.Add(this.lbl_DocumentList, 0, 0);
            this.tlp_Items.Controls.Add(this.cmb_Lists, 1, 0);
            this.tlp_Items.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlp_Items.Location = new System.Drawing.Point(0, 0);
            this.tlp_Items.Name = "tlp_Items";
            this.tlp_Items.RowCount = 1;
            this.tlp_Items.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_Items.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_Items.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_Items.Size = new System.Drawing.Size(540, 28);
            this.tlp_Items.TabIndex = 18;
            // 
            // tlb_Buttons
            // 
            this.tlb_Buttons.ColumnCount = 2;
            this.tlb_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tlb_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlb_Buttons.Controls.Add(this.btn_UpdateSettings, 1, 0);
            this.tlb_Buttons.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlb_Buttons.Location = new System.Drawing.Point(0, 28);
            this.tlb_Buttons.Name = "tlb_Buttons";
            this.tlb_Buttons.RowCount = 1;
            this.tlb_Buttons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlb_Buttons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlb_Buttons.Size = new System.Drawing.Size(540, 28);
            this.tlb_Buttons.TabIndex = 19;
            // 
            // BaseListCustomSettingsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlb_Buttons);
            this.Controls.Add(this.tlp_Items);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(320, 56);
            this.Name = "BaseListCustomSettingsControl";
            this.Size = new System.Drawing.Size(540, 56);
            this.tlp_Items.ResumeLayout(false);
            this.tlb_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
