// Stand-in for DevExpress's localizers (DevExpress.Utils.Localization and the localizers of the editors,
// bars, grid, filtering, printing and PDF viewer): a localizer gives the text for a string id; the
// application sets its own as Active. The stand-in's own texts are the ids' names.
using System;

namespace DevExpress.Utils.Localization
{
    public abstract class XtraLocalizer<T> where T : struct, Enum
    {
        /// <summary>The localizer that the controls ask; null means the built-in texts.</summary>
        public static XtraLocalizer<T> Active { get; set; }

        /// <summary>
        /// Gives the id's name, such as TextEditMenuCopy, where DevExpress's built-in localizers
        /// give display texts.
        /// </summary>
        public virtual string GetLocalizedString(T id) => id.ToString();

        public string GetEnumTypeName() => typeof(T).Name;
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum StringId { None, OK, Cancel, Yes, No, TextEditMenuCopy, TextEditMenuCut, TextEditMenuPaste, TextEditMenuDelete, TextEditMenuSelectAll, DateEditToday, DateEditClear }

    public class Localizer : DevExpress.Utils.Localization.XtraLocalizer<StringId>
    {
    }
}

namespace DevExpress.XtraBars.Localization
{
    public enum BarString { None, AccordionControlSearchBoxPromptText, AddOrRemove }

    public class BarLocalizer : DevExpress.Utils.Localization.XtraLocalizer<BarString>
    {
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId { None, FindControlFindButton, FindControlClearButton, GridGroupPanelText }

    public class GridLocalizer : DevExpress.Utils.Localization.XtraLocalizer<GridStringId>
    {
    }
}

namespace DevExpress.Utils.Filtering.Internal
{
    public enum FilteringLocalizerStringId { None }

    public enum FilterUIElementLocalizerStringId { None }

    public class FilteringLocalizer : DevExpress.Utils.Localization.XtraLocalizer<FilteringLocalizerStringId>
    {
    }

    public class FilterUIElementLocalizer : DevExpress.Utils.Localization.XtraLocalizer<FilterUIElementLocalizerStringId>
    {
    }
}

namespace DevExpress.XtraPrinting.Localization
{
    public enum PreviewStringId { None, Msg_EmptyDocument }

    public class PreviewLocalizer : DevExpress.Utils.Localization.XtraLocalizer<PreviewStringId>
    {
    }
}

namespace DevExpress.XtraPdfViewer.Localization
{
    public enum XtraPdfViewerStringId
    {
        None, ZoomInCommand, ZoomInCommandShortcut, ZoomOutCommand, ZoomOutCommandShortcut, FindCommand, PrintCommand,
        CurrentPageNumbersCommandFormatStringPdfJs, CurrentPageNumbersCommandPromptPdfJs, FindNextCommand, FindPreviousCommand,
        FindCommandShortcut, FindOptionsCaseSensitiveFlagPdfJs, FindOptionsWholeWordsFlagPdfJs, FindMenuCaptionPdfJs,
        FindResultNotPhrasePdfJs, FindResultPhrasePdfJs, ViewThumbnailCommand, ViewThumbnailCommandDescription,
        PrintPagesThumbnailsCommand, ZoomInMenuCaptionPdfJs, ZoomInMenuCaptionGeneric, ZoomOutMenuCaptionPdfJs, ZoomOutMenuCaptionGeneric,
        ViewBookmarksCommand, ViewBookmarksCommandDescription, BookmarksPrintSectionMenuCaptionGeneric,
        BookmarksExpandTopLevelMenuCaptionGeneric, BookmarksCollapseTopLevelMenuCaptionGeneric, BookmarksGoToMenuCaptionPdfJs,
        BookmarksHideAfterUseMenuCaptionPdfJs, BookmarksExpandCurrentMenuCaptionPdfJs, BookmarksWrapLongLinesMenuCaptionGeneric,
        BookmarksTextSizeMenuCaptionGeneric, BookmarksTextSizeLargeMenuCaptionGeneric, BookmarksTextSizeMediumMenuCaptionGeneric,
        BookmarksTextSizeSmallMenuCaptionGeneric
    }

    public class XtraPdfViewerLocalizer : DevExpress.Utils.Localization.XtraLocalizer<XtraPdfViewerStringId>
    {
    }
}
