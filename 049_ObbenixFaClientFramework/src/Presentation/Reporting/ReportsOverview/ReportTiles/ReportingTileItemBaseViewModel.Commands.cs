/*
 * Abstract base for reporting tile view models. It stores the default flag and an entity id that
 * starts empty and only subclasses can set. It exposes five commands, each built by an abstract
 * factory the first time it is read. Subclasses decide what open, favorite, delete, clone and
 * settings do, while views bind to the public properties.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles
{
    public abstract class ReportingTileItemBaseViewModel : TileControlItemViewModel
    {
        public bool IsDefault { get; set; }

        /// <summary>
        /// Starts as an empty string so bindings never see null; only this class and subclasses can
        /// assign it, and subclasses may override the getter.
        /// </summary>
        public virtual string EntityId { get; protected set; } = string.Empty;

        public ReportingTileItemBaseViewModel(CategoryItem category, string name, string text, string description,
            bool isDefault) : base(category, name, text, description)
        {
            IsDefault = isDefault;
        }

        #region OpenCommand

        private ReactiveCommand<Unit, Unit>? _openCommand;

        /// <summary>
        /// The first read calls the factory and caches the result, and later reads return the same
        /// command, so every binding shares one instance. Creation waits until the first read, so
        /// the override does not run during the base constructor and can use state the subclass
        /// constructor set, as long as nothing reads the property before construction ends.
        /// </summary>
        public ReactiveCommand<Unit, Unit> OpenCommand => _openCommand ??= OnCreateOpenCommand();

        protected abstract ReactiveCommand<Unit, Unit> OnCreateOpenCommand();

        #endregion
        #region FavoritesCommand

        private ReactiveCommand<Unit, Unit>? _favoritesCommand;

        public ReactiveCommand<Unit, Unit> FavoritesCommand => _favoritesCommand ??= OnCreateFavoritesCommand();

        protected abstract ReactiveCommand<Unit, Unit> OnCreateFavoritesCommand();

        #endregion
        #region DeleteCommand

        private ReactiveCommand<Unit, bool>? _deleteCommand;

        /// <summary>
        /// The command yields a bool to its subscribers, unlike open and favorites, which yield
        /// Unit.
        /// </summary>
        public ReactiveCommand<Unit, bool> DeleteCommand => _deleteCommand ??= OnCreateDeleteCommand();

        protected abstract ReactiveCommand<Unit, bool> OnCreateDeleteCommand();

        #endregion
        #region CloneCommand

        private ReactiveCommand<Unit, CloneResult>? _cloneCommand;

        /// <summary>
        /// Subscribers receive the CloneResult produced by the subclass's command.
        /// </summary>
        public ReactiveCommand<Unit, CloneResult> CloneCommand => _cloneCommand ??= OnCreateCloneCommand();

        protected abstract ReactiveCommand<Unit, CloneResult> OnCreateCloneCommand();

        #endregion
        #region SettingsCommand

        private ReactiveCommand<Unit, Unit>? _settingsCommand;

        /// <summary>
        /// Overrides the SettingsCommand from TileControlItemViewModel, so the base tile control
        /// uses this lazily created command.
        /// </summary>
        public override ReactiveCommand<Unit, Unit> SettingsCommand => _settingsCommand ??= OnCreateSettingsCommand();

        protected abstract ReactiveCommand<Unit, Unit> OnCreateSettingsCommand();

        #endregion
    }
}
