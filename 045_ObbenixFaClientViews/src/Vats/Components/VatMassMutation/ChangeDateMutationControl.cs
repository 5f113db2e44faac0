/*
 * Provides the date editor for a mass mutation, bound two-way to the Date property of a
 * ChangeDateMassMutationViewModel. Binding starts only when a non-null model of that type is
 * assigned through the untyped IViewFor.ViewModel setter. It converts between the model's DateOnly
 * and the editor's DateTime. The binding is held in _disposables and released when the control is
 * disposed, not in Dispose(bool).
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
    public class ChangeDateMutationControl : UserControl, IViewFor<ChangeDateMassMutationViewModel>
    {
        private IContainer components;
        private DevExpress.XtraEditors.LabelControl lbl_Mutation;
        private DevExpress.XtraEditors.ObbenixDateEdit editDocDate;

        object IViewFor.ViewModel
        {
            get => ViewModel;
            set
            {
                // A null or wrongly typed value is ignored, or turns ViewModel into null, and in
                // both cases no binding is made; a second assignment adds a second binding.
                if (value != null)
                {
                    ViewModel = value as ChangeDateMassMutationViewModel;
                    OnAssignModel();
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChangeDateMassMutationViewModel ViewModel { get; set; }

        private readonly CompositeDisposable _disposables = new CompositeDisposable();

        public ChangeDateMutationControl()
        {
            InitializeComponent();
            // Ties the binding's lifetime to the control, since components never holds it.
            Disposed += (_, _) => { _disposables.Dispose(); };
        }

        private void OnAssignModel()
        {
            if (ViewModel != null)
            {
                // To the editor the date becomes midnight of that day (2024-03-15 becomes
                // 2024-03-15 00:00); back from it the time part is dropped. A cleared edit value
                // keeps the current date.
                this.Bind(ViewModel, x => x.Date, 
                    x => x.editDocDate.EditValue,
                    x => x.ToDateTime(TimeOnly.MinValue),
                    x => x is DateTime d ? DateOnly.FromDateTime(d) : ViewModel.Date)
                .DisposeWith(_disposables);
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

        /// <summary>
        /// The fixed EditValue set here only shows until a model is bound, when the model's Date
        /// overwrites it; the calendar properties end their init before the outer properties, the
        /// reverse of how they began.
        /// </summary>
        private void InitializeComponent()
        {
            lbl_Mutation = new DevExpress.XtraEditors.LabelControl();
            editDocDate = new DevExpress.XtraEditors.ObbenixDateEdit();
            ((ISupportInitialize)editDocDate.Properties).BeginInit();
            ((ISupportInitialize)editDocDate.Properties.CalendarTimeProperties).BeginInit();
            SuspendLayout();

            lbl_Mutation.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lbl_Mutation.Appearance.Options.UseFont = true;
            lbl_Mutation.Location = new Point(3, 3);
            lbl_Mutation.Name = "lbl_Mutation";
            lbl_Mutation.Size = new Size(51, 13);
            lbl_Mutation.TabIndex = 5;
            lbl_Mutation.Text = "Doc Date";

            editDocDate.EditValue = new DateTime(2024, 2, 29, 0, 0, 0, 0);
            editDocDate.Location = new Point(1, 22);
            editDocDate.Name = "editDocDate";
            editDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            editDocDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            editDocDate.Size = new Size(160, 20);
            editDocDate.TabIndex = 6;

            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(editDocDate);
            Controls.Add(lbl_Mutation);
            MinimumSize = new Size(162, 54);
            Name = "ChangeDateMutationControl";
            Size = new Size(162, 54);
            ((ISupportInitialize)editDocDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)editDocDate.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
