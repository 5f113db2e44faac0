/*
 * Provides the account editor for a mass mutation, kept in sync with a
 * ChangeAccountMassMutationViewModel. When a non-null model arrives through the untyped
 * IViewFor.ViewModel setter, OnAssignModel binds NewAccount two-way to the lookup's edit value. It
 * also loads each new AllVats value into the lookup as its row source. Every subscription is kept
 * in _disposables, which is emptied only when the control is disposed.
 */
using System.Reactive.Linq;
using Utils = Obbenix.Fa.Client.Framework.Utils;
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

namespace Obbenix.Fa.Client.Views.Vats.Components.VatMassMutation
{
    public class ChangeAccountMutationControl : UserControl, IViewFor<ChangeAccountMassMutationViewModel>
    {
        private IContainer components;
        private DevExpress.XtraEditors.LabelControl lbl_Mutation;
        private Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit editAccount;

        object IViewFor.ViewModel
        {
            get => ViewModel;
            set
            {
                // A value of another type becomes null through the cast, so OnAssignModel then
                // does nothing; setting the typed ViewModel property directly never runs
                // OnAssignModel.
                if (value != null)
                {
                    ViewModel = value as ChangeAccountMassMutationViewModel;
                    OnAssignModel();
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChangeAccountMassMutationViewModel ViewModel { get; set; }

        private readonly CompositeDisposable _disposables = new CompositeDisposable();

        public ChangeAccountMutationControl()
        {
            InitializeComponent();
            // Dispose(bool) only releases designer components, so the reactive bindings are torn
            // down here instead.
            Disposed += (_, _) => { _disposables.Dispose(); };
        }

        private void OnAssignModel()
        {
            if (ViewModel != null)
            {
                // Because ValueMember is Code, the edit value pushed into NewAccount is the
                // selected row's Code, not the whole row.
                this.Bind(ViewModel, x => x.NewAccount, x => x.editAccount.EditValue).DisposeWith(_disposables);

                ViewModel.WhenAnyValue(x => x.AllVats).Subscribe(x =>
                {
                    // Each new AllVats value replaces the whole row source; the Code and Name
                    // popup columns set up in InitializeComponent read from these rows.
                    editAccount.Properties.DataSource = x;
                    editAccount.Properties.DisplayMember = nameof(Account.Code);
                    editAccount.Properties.ValueMember = nameof(Account.Code);

                }).DisposeWith(_disposables);
            }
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
            lbl_Mutation = new DevExpress.XtraEditors.LabelControl();
            editAccount = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit();
            ((ISupportInitialize)editAccount.Properties).BeginInit();
            SuspendLayout();

            lbl_Mutation.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lbl_Mutation.Appearance.Options.UseFont = true;
            lbl_Mutation.Location = new Point(3, 3);
            lbl_Mutation.Name = "lbl_Mutation";
            lbl_Mutation.Size = new Size(46, 13);
            lbl_Mutation.TabIndex = 5;
            lbl_Mutation.Text = "Account";

            editAccount.Location = new Point(1, 22);
            editAccount.Name = "editAccount";
            editAccount.Size = new Size(160, 20);
            editAccount.TabIndex = 6;
            editAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            editAccount.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
            {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code", 60),
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 120)
            });
            editAccount.Properties.PopupWidth = 480;

            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(editAccount);
            Controls.Add(lbl_Mutation);
            MinimumSize = new Size(162, 54);
            Name = "ChangeAccountMutationControl";
            Size = new Size(162, 54);
            ((ISupportInitialize)editAccount.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
