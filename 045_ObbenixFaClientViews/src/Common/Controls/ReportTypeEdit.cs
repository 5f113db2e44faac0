using System.Collections;

namespace Obbenix.Fa.Client.Views.Common.Controls
{
	/// <summary>
	/// The report type picker of the create-report form: a titled list of the report types it is
	/// given, whose value is the picked type.
	/// </summary>
	public class ReportTypeEdit : XtraUserControl, ISupportInitialize
	{
		private readonly LabelControl lbl_ReportType;
		private readonly ComboBoxEdit cb_ReportType;

		public ReportTypeEdit()
		{
			lbl_ReportType = new LabelControl { Name = "lbl_ReportType", Text = "Report type", Dock = DockStyle.Top };
			cb_ReportType = new ComboBoxEdit { Name = "cb_ReportType", Dock = DockStyle.Top };
			cb_ReportType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			cb_ReportType.EditValueChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
			Controls.Add(cb_ReportType);
			Controls.Add(lbl_ReportType);
			Size = new Size(265, 48);
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(true, BindingDirection.TwoWay)]
		public object? EditValue { get => cb_ReportType.EditValue; set => cb_ReportType.EditValue = value; }

		/// <summary>Setting copies the items; null or a value that isn't a list clears them.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object? DataSource
		{
			get => cb_ReportType.Properties.Items;
			set
			{
				var current = EditValue;
				cb_ReportType.Properties.Items.Clear();
				if (value is IEnumerable items)
					foreach (var item in items)
						cb_ReportType.Properties.Items.Add(item);
				EditValue = current;
			}
		}

		public string NullValuePrompt { get => cb_ReportType.Properties.NullValuePrompt; set => cb_ReportType.Properties.NullValuePrompt = value; }

		public int MaxTextLength { get => cb_ReportType.Properties.MaxLength; set => cb_ReportType.Properties.MaxLength = value; }

		public void BeginInit() => cb_ReportType.Properties.BeginInit();

		public void EndInit() => cb_ReportType.Properties.EndInit();
	}
}
