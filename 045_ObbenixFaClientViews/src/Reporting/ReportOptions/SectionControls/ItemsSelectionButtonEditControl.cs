using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.SectionControls
{
    /// <summary>
    /// The section of a report's options that shows the chosen items of an items selection as text
    /// in a read-only button edit; its button opens the selection dialog. Laid out as
    /// ProjectButtonEditControl is.
    /// </summary>
    public class ItemsSelectionButtonEditControl : SectionControl
    {
        private DevExpress.XtraEditors.ButtonEdit buttonEdit;

        protected ItemsSelectionButtonEditControl(string name, string title, string subTitle)
        {
            InitializeComponent(name, title, subTitle);
        }

        /// <summary>
        /// Binds the view model's values text into the button edit and its button to the dialog
        /// command; both bindings end with the passed disposables.
        /// </summary>
        public void Assign<TItem, TId>(ItemsSelectionBaseViewModel<TItem, TId> viewModel, CompositeDisposable disposables)
            where TItem : ISelectableItem<TId>
            where TId : notnull
        {
            ControlHelper.ApplyResources(this, viewModel, null);
            ViewModel = viewModel;

            this.Bind(viewModel, x => x.ValuesText, y => y.buttonEdit.Text).DisposeWith(disposables);

            this.BindCommand(viewModel, x => x.ShowDialogCommand, y => y.buttonEdit).DisposeWith(disposables);
        }

        private void InitializeComponent(string name, string title, string subTitle)
        {
            buttonEdit = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            buttonEdit.Name = "buttonEdit";
            buttonEdit.Dock = System.Windows.Forms.DockStyle.Top;
            buttonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            buttonEdit.Properties.ReadOnly = true;
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            Controls.Add(buttonEdit);
            Name = name;
            SubTitle = subTitle;
            Title = title;
            Controls.SetChildIndex(buttonEdit, 0);
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }
    }
}
