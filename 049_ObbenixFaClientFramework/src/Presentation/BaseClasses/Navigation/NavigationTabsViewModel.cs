/*
 * Keeps the tab whose Name equals SelectedTab marked as selected and copies that tab's Tag into
 * SelectedTag. When Tabs is replaced or NotifyTabsChanged is called, the current name is kept if
 * it still exists; otherwise the first tab's name is used, or "" when there are no tabs.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;


namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation
{
    public class NavigationTabsViewModel : ViewModelBase
    {
        public NavigationTabsViewModel()
        {
            this.SelectedTab = "";
            this.Tabs = [];

			_ = this
				.WhenAnyValue(x => x.SelectedTab)
				.WhereNotNull()
				.Subscribe(tab =>
				{
					var selectedTab = Tabs.FirstOrDefault(t => t.Name == tab);

					// Choosing a disabled tab is ignored and the previous selection and tag stay.
					// An unknown name falls through, clears Selected on every tab and leaves
					// SelectedTag null.
					if (selectedTab is { Enabled: false } ) return;

					SelectedTag = null;

					foreach (var t in Tabs)
					{
						t.Selected = t.Name == tab;

						if (t.Selected) SelectedTag = t.Tag;
					}
				})
				.DisposeWith(_disposables);

			_ = this
				.WhenAnyValue(x => x.Tabs)
				.Subscribe(items =>
				{
					var currTab = SelectedTab;

					// Clearing first makes setting the name again a real change, so the selection
					// subscription reruns against the new array. Example: tabs [a,b] with b
					// selected, replaced by [c], go to "" and then "c".
					SelectedTab = "";

					var hasItems = items.Any();

					if (!hasItems) return;

					var containsTab = items.Any(x => x.Name == currTab);

					if (containsTab)
						SelectedTab = currTab;
					else
						SelectedTab = items.First().Name;
				})
				.DisposeWith(_disposables);

			_ = this
				.WhenAnyValue(x => x.DisplayMode)
				.Subscribe(_ => this.RaisePropertyChanged(nameof(ContainerStyle)))
				.DisposeWith(_disposables);
		}

		[Reactive]
		public string SelectedTab { get; set; }

		[Reactive]
		public object? SelectedTag { get; private set; }

		[Reactive]
		public NavigationTabViewModel[] Tabs { get; set; }

		[Reactive]
		public NavigationTabsDisplayMode DisplayMode { get; set; }

		public string ContainerStyle => this.DisplayMode switch
		{
			NavigationTabsDisplayMode.Icons => "reportViews icons-only",
			_ => "reportViews",
		};

		public void NotifyTabsChanged()
		{
			var currTab = SelectedTab;

			SelectedTab = "";

			if (Tabs.Any())
				SelectedTab = Tabs.Any(x => x.Name == currTab) ? currTab : Tabs.First().Name;

			this.RaisePropertyChanged(nameof(Tabs));
		}
	}
}
