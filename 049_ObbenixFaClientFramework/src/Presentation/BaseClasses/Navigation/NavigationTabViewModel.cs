/*
 * One navigation tab. Its name, text, tag, icon and tooltip are fixed at construction, while the
 * selected, enabled and visible flags can change. A style string is derived from the flags.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;


namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation
{
    public class NavigationTabViewModel : ReactiveObject
    {
        public NavigationTabViewModel(string name, string text, object? tag = null, string icon = "", string? tooltip = null)
        {
			this.Enabled = true;
			this.Visible = true;
			this.Name = name;
			this.Text = text;
			this.Tag = tag;
			this.Icon = icon;
			// A null or empty tooltip falls back to the tab text.
			this.Tooltip = String.IsNullOrEmpty(tooltip) ? text : tooltip;

			// DefaultTabStyle is computed, so a change notification is raised by hand whenever
			// Selected or Enabled changes. A disabled tab shows the disabled style even when it is
			// selected.
			_ = this
				.WhenAnyValue(x => x.Selected, x => x.Enabled)
				.Subscribe(_ => this.RaisePropertyChanged(nameof(DefaultTabStyle)));

		}

		public string Name { get; }
		public string Text { get; }
		public object? Tag { get; }
		public string Icon { get; }
		public string Tooltip { get; }
		public string IconGlyph => (String.IsNullOrEmpty(this.Icon)) ? "IconNone" : this.Icon;

		[Reactive]
		public bool Selected { get; set; }

		[Reactive]
		public bool Enabled { get; set; }

		[Reactive]
		public bool Visible { get; set; }

		public string DefaultTabStyle => !Enabled ? "tab-button disabled" : Selected ? "tab-button selected" : "tab-button normal";
	}
}
