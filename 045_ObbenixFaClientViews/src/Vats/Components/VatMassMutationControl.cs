/*
 * Hosts the mass-mutation strip: a lookup of available mutations, a slot for the selected
 * mutation's own editor, an Apply button and a close button. Assigning a VatMassMutationViewModel
 * fills the lookup from Mutations and binds SelectedMutation two-way to it. The Apply button is
 * wired to ApplyCommand. Each time a non-null mutation is selected, the old editor is torn down
 * and a view built from that mutation's ViewModel is put in its place. Subscriptions live in
 * _disposables until the control is disposed.
 */
using System.Reactive.Linq;
using Utils = Obbenix.Fa.Client.Framework.Utils;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;
using Obbenix.Fa.Client.Framework.Contracts;
using Obbenix.Fa.Client.Framework.Framework.Events;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Infrastructure;
using Obbenix.Fa.Client.Services.FaClientRestService;
using Obbenix.Fa.Client.Uow;
using Obbenix.Fa.Client.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Common;
using System.Reactive.Disposables;
using ReactiveUI;
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.Headers.Handlers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obbenix.Fa.Shared.Dto;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.MassMutation;

namespace Obbenix.Fa.Client.Views.Vats.Components
{
    public class VatMassMutationControl : UserControl, IViewFor<VatMassMutationViewModel>
    {
        /// <summary>
        /// Held as object and cast on read, so ViewModel returns null if the stored value is not a
        /// VatMassMutationViewModel.
        /// </summary>
        private object _viewModel;
        private IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl;
        private Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit cb_Mutation;
        private DevExpress.XtraEditors.LabelControl lbl_Mutation;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private Panel panelMutation;
        private Panel panelMutationControls;
        private Panel panelApply;
        private DevExpress.XtraEditors.SimpleButton btn_Apply;

        object IViewFor.ViewModel
        {
            get => _viewModel;
            // Routes through the typed setter, so null or a value of another type is ignored and
            // the current model stays.
            set => ViewModel = value as VatMassMutationViewModel;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VatMassMutationViewModel ViewModel
        {
            get => _viewModel as VatMassMutationViewModel;
            set
            {
                if (value != null)
                {
                    _viewModel = value;
                    OnAssignModel();
                }
            }
        }

        private readonly CompositeDisposable _disposables = new CompositeDisposable();

        public VatMassMutationControl()
        {
            InitializeComponent();

            Disposed += (_, _) =>
            {
                _disposables.Dispose();
            };
        }

        private void OnAssignModel()
        {
            if (ViewModel != null)
            {
                // Marshals Mutations changes onto the UI thread before they touch the lookup
                // editor.
                ViewModel.WhenAnyValue(x => x.Mutations).ObserveOn(RxApp.MainThreadScheduler).Subscribe(x =>
                {
                    cb_Mutation.Properties.DataSource = x;
                    cb_Mutation.Properties.DisplayMember = nameof(MutationItem.Name);
                }).DisposeWith(_disposables);


                // A cleared selection is filtered out, so the editor for the last selected
                // mutation stays shown.
                ViewModel.WhenAnyValue(x => x.SelectedMutation)
                    .WhereNotNull()
                    .Subscribe(x =>
                    {
                        // Clean previous content:

                        panelMutationControls.Visible = false;
                        panelApply.Visible = false;
                        // The children are copied out before Clear and disposed afterwards, so
                        // nothing is disposed while the Controls collection is being emptied.
                        Control[] previousControls = new Control[panelMutationControls.Controls.Count];
                        panelMutationControls.Controls.CopyTo(previousControls, 0);
                        panelMutationControls.Controls.Clear();
                        foreach (Control previousControl in previousControls)
                        {
                            previousControl.Dispose();
                        }
                       
                        // Apply new content:

                        if (x.ViewModel != null)
                        {
                            try
                            {
                                Control ctrl = ClientModule.CreateViewByModel(x.ViewModel, null);

                                // The slot takes the editor's size, for example 162 by 54 for the
                                // date or account editor; docked left, the Apply panel follows
                                // right after it.
                                panelMutationControls.Size = ctrl.Size;
                                panelMutationControls.Controls.Add(ctrl);

                                panelApply.Visible = true;
                                panelMutationControls.Visible = true;
                            }
                            catch (Exception e)
                            {
                                // If the view cannot be built, the message is shown and both
                                // panels stay hidden.
                                MessageBox.Show(e.Message);
                            }
                        }
                    }).DisposeWith(_disposables);

                this.Bind(ViewModel, x => x.SelectedMutation, x => x.cb_Mutation.EditValue).DisposeWith(_disposables);
                // The button starts disabled in the designer; once bound, its enabled state
                // follows the command's ability to run.
                btn_Apply.BindCommand(ViewModel.ApplyCommand).DisposeWith(_disposables);
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Closing only hides the strip; its bindings and current editor stay alive.
            this.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VatMassMutationControl));
            lbl_Mutation = new DevExpress.XtraEditors.LabelControl();
            cb_Mutation = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit();
            panelControl = new DevExpress.XtraEditors.PanelControl();
            panelApply = new Panel();
            btn_Apply = new DevExpress.XtraEditors.SimpleButton();
            panelMutationControls = new Panel();
            panelMutation = new Panel();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)cb_Mutation.Properties).BeginInit();
            ((ISupportInitialize)panelControl).BeginInit();
            panelControl.SuspendLayout();
            panelApply.SuspendLayout();
            panelMutation.SuspendLayout();
            SuspendLayout();

            lbl_Mutation.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lbl_Mutation.Appearance.Options.UseFont = true;
            lbl_Mutation.Location = new Point(3, 3);
            lbl_Mutation.Name = "lbl_Mutation";
            lbl_Mutation.Size = new Size(84, 13);
            lbl_Mutation.TabIndex = 4;
            lbl_Mutation.Text = "Mass mutation";

            cb_Mutation.Location = new Point(3, 22);
            cb_Mutation.Name = "cb_Mutation";
            cb_Mutation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            cb_Mutation.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
            {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 160, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)
            });
            cb_Mutation.Properties.PopupWidth = 160;
            cb_Mutation.Properties.PopupWidthMode = DevExpress.XtraEditors.PopupWidthMode.UseEditorWidth;
            cb_Mutation.Size = new Size(200, 20);
            cb_Mutation.TabIndex = 5;

            panelControl.Appearance.BackColor = Color.White;
            panelControl.Appearance.Options.UseBackColor = true;
            panelControl.Controls.Add(panelApply);
            panelControl.Controls.Add(panelMutationControls);
            panelControl.Controls.Add(panelMutation);
            panelControl.Controls.Add(simpleButton1);
            panelControl.Dock = DockStyle.Fill;
            panelControl.Location = new Point(0, 0);
            panelControl.Name = "panelControl";
            panelControl.Size = new Size(998, 63);
            panelControl.TabIndex = 0;

            panelApply.BackColor = Color.Transparent;
            panelApply.Controls.Add(btn_Apply);
            panelApply.Dock = DockStyle.Left;
            panelApply.Location = new Point(633, 2);
            panelApply.Name = "panelApply";
            panelApply.Size = new Size(107, 59);
            panelApply.TabIndex = 9;

            btn_Apply.Enabled = false;
            btn_Apply.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btn_Apply.ImageOptions.SvgImage");
            btn_Apply.ImageOptions.SvgImageSize = new Size(16, 16);
            btn_Apply.Location = new Point(6, 25);
            btn_Apply.Name = "btn_Apply";
            btn_Apply.Size = new Size(96, 27);
            btn_Apply.TabIndex = 0;
            btn_Apply.Text = "Apply";

            panelMutationControls.BackColor = Color.Transparent;
            panelMutationControls.Dock = DockStyle.Left;
            panelMutationControls.Location = new Point(210, 2);
            panelMutationControls.Name = "panelMutationControls";
            panelMutationControls.Size = new Size(423, 59);
            panelMutationControls.TabIndex = 8;
            panelMutationControls.Visible = false;

            panelMutation.BackColor = Color.Transparent;
            panelMutation.Controls.Add(lbl_Mutation);
            panelMutation.Controls.Add(cb_Mutation);
            panelMutation.Dock = DockStyle.Left;
            panelMutation.Location = new Point(2, 2);
            panelMutation.Name = "panelMutation";
            panelMutation.Size = new Size(208, 59);
            panelMutation.TabIndex = 7;

            simpleButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButton1.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("simpleButton1.ImageOptions.SvgImage");
            simpleButton1.ImageOptions.SvgImageSize = new Size(16, 20);
            simpleButton1.Location = new Point(969, 5);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new Size(24, 24);
            simpleButton1.TabIndex = 6;
            simpleButton1.Click += simpleButton1_Click;

            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelControl);
            Name = "VatMassMutationControl";
            Size = new Size(998, 63);
            ((ISupportInitialize)cb_Mutation.Properties).EndInit();
            ((ISupportInitialize)panelControl).EndInit();
            panelControl.ResumeLayout(false);
            panelApply.ResumeLayout(false);
            panelMutation.ResumeLayout(false);
            panelMutation.PerformLayout();
            ResumeLayout(false);
        }
    }
}
