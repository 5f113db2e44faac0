/*
 * Wraps a tile view model and derives display strings from its flags: class names, image names and
 * texts for the tile, its labels and its buttons. The display mode chooses an `ITypeStyle` that
 * supplies the mode-specific tile and button class names. A missing item switches labels to
 * "missing" classes, shows a localized not-found description and replaces favorite and more
 * buttons with delete and refresh. Values are computed on each read, so they follow later model
 * changes.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Views.Common.Controls;

public class OverviewTypeStyle() : ITypeStyle
{
    public string CardTile => "cardTileOverview";
    public string SelectedTile => "selectedTileOverview";
    public string Button => "buttonOverview";
    public string ButtonFocused => "buttonFocusedOverview";
}


public class ClickableButtonsTypeStyle() : ITypeStyle
{
    public string CardTile => "cardTileClickableButtons";
    public string SelectedTile => "selectedTileClickableButtons";
    public string Button => "buttonClickableButtons";
    public string ButtonFocused => "buttonFocusedClickableButtons";
}
public class TilePresentation
{
    private readonly ITypeStyle _typeStyle;
    public TilePresentation(TileControlItemViewModel model, TileDisplayMode mode)
    {
        ArgumentNullException.ThrowIfNull(model);
        Model = model;
        Mode = mode;
        // Any mode other than Overview or ClickableButtons throws here, so an instance always has
        // a style.
        _typeStyle = Mode switch
        {
            TileDisplayMode.Overview => new OverviewTypeStyle(),
            TileDisplayMode.ClickableButtons => new ClickableButtonsTypeStyle(),
            _ => throw new NotImplementedException($"TileDisplayMode {Mode} is not implemented."),
        };
    }
    public TileControlItemViewModel Model { get; }
    public TileDisplayMode Mode { get; }
    public CategoryItem Category => Model.Category;
    public string Id => Model.Id;
    public string Title => Model.Title;
    public string SubTitle => Model.SubTitle;
    public string Description => IsMissing ? ReportingLocalization.Item_not_found : Model.Description;
    public bool Favorite => Model.Favorite;
    public bool HasMore => Model.HasMore;
    public string FavoriteImage => Model.Favorite ? "FavoriteStarFill" : "FavoriteStar";
    /// <summary>
    /// False only when the subtitle equals the literal text "SubTitle"; any other value, including
    /// empty, counts as present.
    /// </summary>
    public bool HasSubTitle => Model.SubTitle != "SubTitle";
    public string Image => Model.Image;
    public bool IsMissing => Model.IsMissing;
    public string DescriptionClass => Model.HideDescription ? "noDisplay" : Model.IsMissing ? " cardDescriptionMissing" : "cardDescriptionNormal";
    public string SubtitleStyle => Model.IsMissing ? "subtitleMissing" : "subtitleNormal";
    public string TitleStyle => Model.IsMissing ? " titleMissing" : "titleNormal";
    public string CardIconStyle => Model.IsMissing ? " card-icon-img-missing" : "card-icon-img-normal";
    /// <summary>
    /// For example, in Overview mode a focused tile with a hidden description that is not missing
    /// yields "cardTileOverview selectedTileOverview cardTileWithoutDescription".
    /// </summary>
    public string CurrentTileStyle
    {
        get
        {
            var tileStyle = Model.Focused
                ? $"{_typeStyle.CardTile} {_typeStyle.SelectedTile}"
                : _typeStyle.CardTile ?? "";
            return $"{tileStyle}{(Model.HideDescription ? " cardTileWithoutDescription" : "")}{(Model.IsMissing ? " missingTile" : "")}";
        }
    }
    /// <summary>
    /// The star appears only when the item supports favorites and is either already a favorite or
    /// currently focused.
    /// </summary>
    public bool ShowFavorite => Model.HasFavorite && (Model.Favorite || Model.Focused);
    /// <summary>
    /// Without a more button the spacer is hidden. A focused or missing tile shows it as flex;
    /// otherwise it gets the plain spacer classes.
    /// </summary>
    public string ButtonSpacerStyle => !Model.HasMore ? "noDisplayNone" : Model.Focused || IsMissing ? "buttonSpacerStyle yesDisplayFlex" : "buttonSpacer buttonSpacerStyle";
    public string DeleteButtonStyle => !IsMissing ? "noDisplayNone" : _typeStyle.Button;
    public string RefreshButtonStyle => !IsMissing ? "noDisplayNone" : _typeStyle.Button;
    /// <summary>
    /// For example, in ClickableButtons mode a focused tile with the favorite button selected
    /// yields "buttonClickableButtons yesDisplay buttonFocusedClickableButtons". An unfocused tile
    /// instead gets the "favoriteButton" class.
    /// </summary>
    public string FavoriteButtonStyle
    {
        get
        {
            if (!Model.HasFavorite || IsMissing)
            {
                return _typeStyle.Button + " noDisplayNone";
            }
            return Model.Focused switch
            {
                true when Model.FavoriteButtonSelected => _typeStyle.Button + " yesDisplay " + _typeStyle.ButtonFocused,
                true => _typeStyle.Button + " yesDisplay",
                _ => _typeStyle.Button + " favoriteButton"
            };
        }
    }
    /// <summary>
    /// Uses the same rules as `FavoriteButtonStyle`, keyed on `HasMore` and `MoreButtonSelected`.
    /// Missing tiles always hide it.
    /// </summary>
    public string MoreButtonStyle
    {
        get
        {
            if (!Model.HasMore || IsMissing)
            {
                return _typeStyle.Button + " noDisplayNone";
            }
            return Model.Focused switch
            {
                true when Model.MoreButtonSelected => _typeStyle.Button + " yesDisplay " + _typeStyle.ButtonFocused,
                true => _typeStyle.Button + " yesDisplay",
                _ => _typeStyle.Button + " moreButton"
            };
        }
    }
}
