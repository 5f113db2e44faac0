/*
 * Holds one tile's display texts plus the selection state of its two action buttons, More and
 * Favorite, and reports state changes to a parent tile view model. BindToParent must run first:
 * until then the parent-derived flags HasMore, HasFavorite and HideDescription all read false, and
 * SelectAction does nothing. Selection works in two steps. The first SelectAction selects a
 * button, and a second call runs the parent's matching command. ToggleSelectedAction moves the
 * selection between the buttons, and losing focus clears it. A PropertyChanged handler attached in
 * the constructor forwards focus, missing, favorite and button changes to the parent's
 * NotifyItemChanged.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl
{
    public class TileControlItemViewModel : ViewModelBase
    {
        private TileControlViewModel? _parent;
        private bool _focused;

        public CategoryItem Category { get; }
        public string Title { get; }
        public string SubTitle { get; }
        public string Description { get; }

        [ReactiveUI.Fody.Helpers.Reactive] public bool Favorite { get; set; }
        [ReactiveUI.Fody.Helpers.Reactive] public bool IsMissing { get; set; }
        public string Keyword { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to a new GUID in "N" format (32 hex digits, no hyphens), so tiles get distinct
        /// ids unless one is assigned.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString("N");
        public string Image { get; set; } = "Image";
        public object? Object { get; set; }

        [ReactiveUI.Fody.Helpers.Reactive] public bool MoreButtonSelected { get; set; }
        [ReactiveUI.Fody.Helpers.Reactive] public bool FavoriteButtonSelected { get; set; }
        public virtual ReactiveUI.ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> SettingsCommand { get; set; } = default!;


        public bool CanAddToFavourites => !Favorite;
        public bool CanRemoveFromFavorites => Favorite;
        /// <summary>
        /// With no parent bound, ShowDescription counts as true, so HideDescription is false and
        /// the description stays visible.
        /// </summary>
        public bool HasMore => _parent?.HasMore ?? false;
        public bool HasFavorite => _parent?.HasFavorite ?? false;
        public bool HideDescription => !(_parent?.ShowDescription ?? true);
        public bool Selected => MoreButtonSelected || FavoriteButtonSelected;

        public bool Focused
        {
            get => _focused;
            private set => this.RaiseAndSetIfChanged(ref _focused, value);
        }

        /// <summary>
        /// Clearing focus also clears both button flags, so a tile that gets focus again starts
        /// with no button selected.
        /// </summary>
        internal void SetFocused(bool value)
        {
            Focused = value;
            if (value == false)
            {
                MoreButtonSelected = false;
                FavoriteButtonSelected = false;
            }
        }

        public TileControlItemViewModel(CategoryItem category, string title, string subTitle, string description)
        {
            Category = category;
            Title = title;
            SubTitle = subTitle;
            Description = description;

            // Subscribing to its own PropertyChanged is how the notifying setters, including
            // Focused, reach the parent.
            PropertyChanged += OnDisplayPropertyChanged;
        }

        private void OnDisplayPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Stops a disposed item from still notifying its parent.
            if (IsDisposed)
                return;

            switch (e.PropertyName)
            {
                case nameof(Focused):
                case nameof(IsMissing):
                case nameof(Favorite):
                case nameof(FavoriteButtonSelected):
                case nameof(MoreButtonSelected):
                    // Only these five properties are forwarded; changes to Keyword, Image, Id or
                    // Object are not.
                    _parent?.NotifyItemChanged(this);
                    break;
            }
        }

        internal void BindToParent(TileControlViewModel parent)
        {
            _parent = parent;
        }

        internal void SelectAction()
        {
            if (_parent == null)
            {
                return;
            }

            if (Selected)
            {
                if (MoreButtonSelected)
                {
                    // ReactiveCommand.Execute returns an observable that runs the command only
                    // when subscribed, so Subscribe is what actually executes it.
                    _ = _parent.MoreCommand.Execute().Subscribe();
                }
                else if (FavoriteButtonSelected)
                {
                    _ = _parent.FavoritesCommand.Execute().Subscribe();
                }
            }
            else
            {
                // More takes precedence. For example, with HasMore and HasFavorite both true and
                // nothing selected, the first call selects More, and a second call executes
                // MoreCommand.
                if (HasMore)
                {
                    MoreButtonSelected = true;
                }
                else if (HasFavorite)
                {
                    FavoriteButtonSelected = true;
                }
            }
        }

        internal void UnselectAction()
        {
            FavoriteButtonSelected = MoreButtonSelected = false;
        }

        internal void ToggleSelectedAction()
        {
            if (!Selected) // nothing selected
            {
                return;
            }

            // Goes from More to Favorite when a favorite button exists; otherwise More is selected
            // if available. For example, with Favorite selected and HasMore false, nothing
            // changes.
            if (MoreButtonSelected && HasFavorite)
            {
                MoreButtonSelected = false;
                FavoriteButtonSelected = true;
            }
            else if (HasMore)
            {
                MoreButtonSelected = true;
                FavoriteButtonSelected = false;
            }
        }
    }
}
