/*
 * Edits a category through an editable combo box next to a localize button, and keeps a
 * CategoryInfo value and the button's localized string in step with the combo's current value.
 * Picking a list item, typing text and changes pushed through BindString all end in the combo's
 * EditValueChanged handler. That handler rebuilds Category and copies its localized text into the
 * button's view model.
 */
using System.Collections;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Models.Common;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Client.Views.Common.Controls
{
	public partial class CategoryEdit : DevExpress.XtraEditors.XtraUserControl, ISupportInitialize
	{
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public event EventHandler LocalizeClick
		{
			add => btnLocalize.Click += value;
			remove => btnLocalize.Click -= value;
		}

		/// <summary>
		/// This is the button view model's string object, which BindString binds and the change
		/// handler overwrites.
		/// </summary>
		private LocalizedString LocString => btnLocalize.ViewModel.LocalizedString;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(true, BindingDirection.TwoWay)]
		public object? EditValue { get => cb_Category.EditValue; set => cb_Category.EditValue = value; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(true, BindingDirection.TwoWay)]
		public object? DataSource
		{
			// The getter returns the combo's item collection, not the object that was assigned.
			get => cb_Category.Properties.Items;
			set
			{
				this.cb_Category.Properties.Items.Clear();

				// Null or non-enumerable values leave the list empty. A string is enumerable, so
				// it would add one item per character.
				if (value is IEnumerable items)
					foreach (var item in items)
						this.cb_Category.Properties.Items.Add(item);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Localizable(true)]
		public string Title { get => cb_Category.ToolTipTitle; set => cb_Category.ToolTipTitle = value; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[Description("Gets or sets the placeholder text shown when the editor is empty.")]
		public string NullValuePrompt { get => cb_Category.Properties.NullValuePrompt; set => cb_Category.Properties.NullValuePrompt = value; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int MaxTextLength { get => cb_Category.Properties.MaxLength; set => cb_Category.Properties.MaxLength = value; }

		private CategoryInfo _category = new CategoryInfo(string.Empty, LocalizedStringDto.Empty);

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(true, BindingDirection.TwoWay)]
		public CategoryInfo Category
		{
			get => _category;
			set
			{
				// CategoryInfo supports the with expression, so the comparison uses record value
				// equality and assigning an equal value does nothing.
				if (_category != value)
				{
					_category = value;
				}
			}
		}

		public CategoryEdit()
		{
			InitializeComponent();
			cb_Category.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			cb_Category.Properties.ReadOnly = false;
			cb_Category.Properties.ImmediatePopup = true;

			cb_Category.EditValueChanged += (s, e) =>
			{
				if (cb_Category.EditValue is CategoryInfo meta)
				{
					// When Category already has a value, the with expression keeps its other
					// members and replaces only Name and Category.
					if (Category != null)
						Category = Category with { Name = meta.Name, Category = meta.Category };
					else
						Category = meta;
				}
				else
				{
					// Free text becomes a new category whose localized value repeats that same
					// text in all four fields. For example, typing "Travel" gives
					// CategoryInfo("Travel", dto("Travel", "Travel", "Travel", "Travel")).
					var text = cb_Category.EditValue as string ?? cb_Category.Text ?? "";
					Category = new CategoryInfo(text, new LocalizedStringDto(text, text, text, text));
				}

				btnLocalize.ViewModel.LocalizedString.CopyFrom(LocalizedString.CreateFrom(Category.Category ?? LocalizedStringDto.Empty));
			};
		}

		public void BindString(LocalizedString bindString, System.Reactive.Disposables.CompositeDisposable disposables)
		{
			btnLocalize.ViewModel.BindString(bindString, disposables);
			// Seeding the combo from the bound string runs the change handler, which copies the
			// text back into LocString.
			cb_Category.EditValue = new CategoryInfo(LocString.Text, LocString.ToDto());

			// Each later JsonChanged re-seeds the combo on the UI scheduler, and disposing the
			// passed CompositeDisposable ends that subscription.
			LocString.JsonChanged
				.ObserveOn(ReactiveUI.RxApp.MainThreadScheduler)
				.Subscribe(_ => cb_Category.EditValue = new CategoryInfo(LocString.Text, LocString.ToDto()))
				.DisposeWith(disposables);
		}


		/// <summary>
		/// Only the combo's properties take part in batch initialization.
		/// </summary>
		public void BeginInit()
		{
			cb_Category.Properties.BeginInit();
		}

		public void EndInit()
		{
			cb_Category.Properties.EndInit();
		}
	}
}
