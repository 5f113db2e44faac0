/*
 * Maps selected DevExpress PDF viewer command, menu and message texts to ReportingLocalization
 * strings, and leaves every other id to the DevExpress default. Several ids share one text.
 * FindCommand and FindMenuCaptionPdfJs both show the Find text. Both find-result messages show the
 * same search-finished text. The PdfJs and generic zoom menu captions both map to the
 * enlarge-thumbnails and reduce-thumbnails texts.
 */
using DevExpress.XtraPdfViewer.Localization;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Views.Common.Localization.Localizers
{
    public class PdfViewerStringIdLocalizer : XtraPdfViewerLocalizer
    {
        /// <summary>
        /// Each call is answered from the switch alone, so a changed translation in
        /// ReportingLocalization shows up the next time DevExpress asks for the string.
        /// </summary>
        public override string GetLocalizedString(XtraPdfViewerStringId id)
        {
            // The ids mapped to string.Empty, namely the page-number prompt, find next, find
            // previous and the find shortcut, show no text at all rather than the default. To
            // localize another id, add an arm above the discard, because the discard must stay
            // last to catch everything unlisted.
            return id switch
            {
                XtraPdfViewerStringId.ZoomInCommand => ReportingLocalization.PdfViewer_ZoomIn,
                XtraPdfViewerStringId.ZoomInCommandShortcut => ReportingLocalization.PdfViewer_ZoomInShortcut,
                XtraPdfViewerStringId.ZoomOutCommand => ReportingLocalization.PdfViewer_ZoomOut,
                XtraPdfViewerStringId.ZoomOutCommandShortcut => ReportingLocalization.PdfViewer_ZoomOutShortcut,

                XtraPdfViewerStringId.FindCommand => ReportingLocalization.PdfViewer_Find,
                XtraPdfViewerStringId.PrintCommand => ReportingLocalization.PdfViewer_Print,

                XtraPdfViewerStringId.CurrentPageNumbersCommandFormatStringPdfJs => ReportingLocalization.PdfViewer_PageOf,
                XtraPdfViewerStringId.CurrentPageNumbersCommandPromptPdfJs => string.Empty,
                XtraPdfViewerStringId.FindNextCommand => string.Empty,
                XtraPdfViewerStringId.FindPreviousCommand => string.Empty,
                XtraPdfViewerStringId.FindCommandShortcut => string.Empty,

                XtraPdfViewerStringId.FindOptionsCaseSensitiveFlagPdfJs => ReportingLocalization.PdfViewer_FindCaseSensitive,
                XtraPdfViewerStringId.FindOptionsWholeWordsFlagPdfJs => ReportingLocalization.PdfViewer_FindWholeWordsOnly,

                XtraPdfViewerStringId.FindMenuCaptionPdfJs => ReportingLocalization.PdfViewer_Find,

                XtraPdfViewerStringId.FindResultNotPhrasePdfJs => ReportingLocalization.PdfViewer_SearchFinished,
                XtraPdfViewerStringId.FindResultPhrasePdfJs => ReportingLocalization.PdfViewer_SearchFinished,

                // Thumbnails
                XtraPdfViewerStringId.ViewThumbnailCommand => ReportingLocalization.PdfViewer_Thumbnails,
                XtraPdfViewerStringId.ViewThumbnailCommandDescription => ReportingLocalization.PdfViewer_ThumbnailsDescription,
                XtraPdfViewerStringId.PrintPagesThumbnailsCommand => ReportingLocalization.PdfViewer_PrintPages,
                XtraPdfViewerStringId.ZoomInMenuCaptionPdfJs => ReportingLocalization.PdfViewer_EnlargeThumbnails,
                XtraPdfViewerStringId.ZoomInMenuCaptionGeneric => ReportingLocalization.PdfViewer_EnlargeThumbnails,
                XtraPdfViewerStringId.ZoomOutMenuCaptionPdfJs => ReportingLocalization.PdfViewer_ReduceThumbnails,
                XtraPdfViewerStringId.ZoomOutMenuCaptionGeneric => ReportingLocalization.PdfViewer_ReduceThumbnails,

                // Bookmarks
                XtraPdfViewerStringId.ViewBookmarksCommand => ReportingLocalization.PdfViewer_Bookmarks,
                XtraPdfViewerStringId.ViewBookmarksCommandDescription => ReportingLocalization.PdfViewer_BookmarksDescription,
                XtraPdfViewerStringId.BookmarksPrintSectionMenuCaptionGeneric => ReportingLocalization.PdfViewer_BookmarksPrintSections,
                XtraPdfViewerStringId.BookmarksExpandTopLevelMenuCaptionGeneric => ReportingLocalization.PdfViewer_BookmarksExpandTopLevel,
                XtraPdfViewerStringId.BookmarksCollapseTopLevelMenuCaptionGeneric => ReportingLocalization.PdfViewer_BookmarksCollapseTopLevel,
                XtraPdfViewerStringId.BookmarksGoToMenuCaptionPdfJs => ReportingLocalization.PdfViewer_BookmarksGoTo,
                XtraPdfViewerStringId.BookmarksHideAfterUseMenuCaptionPdfJs => ReportingLocalization.PdfViewer_BookmarksHideAfterUse,
                XtraPdfViewerStringId.BookmarksExpandCurrentMenuCaptionPdfJs => ReportingLocalization.PdfViewer_BookmarksExpandCurrent,
                XtraPdfViewerStringId.BookmarksWrapLongLinesMenuCaptionGeneric => ReportingLocalization.PdfViewer_BookmarksWrapLongLines,
                XtraPdfViewerStringId.BookmarksTextSizeMenuCaptionGeneric => ReportingLocalization.PdfViewer_BookmarksTextSize,
                XtraPdfViewerStringId.BookmarksTextSizeLargeMenuCaptionGeneric => ReportingLocalization.PdfViewer_BookmarksTextSizeLarge,
                XtraPdfViewerStringId.BookmarksTextSizeMediumMenuCaptionGeneric => ReportingLocalization.PdfViewer_BookmarksTextSizeMedium,
                XtraPdfViewerStringId.BookmarksTextSizeSmallMenuCaptionGeneric => ReportingLocalization.PdfViewer_BookmarksTextSizeSmall,

                _ => base.GetLocalizedString(id),
            };
        }
    }
}
