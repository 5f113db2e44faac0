/*
 * Replaces the PDF viewer's built-in texts for its search panel and navigation-pane bar hints with
 * strings from ReportingLocalization, and supplies a save command that suggests a file name. Apply
 * walks the control tree of the viewer and of every form owned by the viewer's form. Find controls
 * go to a recursive pass that sets texts by child control name. Thumbnail and outline panes go to
 * a pass that sets hints on their bar manager's items. Both tables hold factories, so each Apply
 * call reads the current localized string.
 */
using System.Resources;
using DevExpress.XtraBars;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraPdfViewer.Commands;
using DevExpress.XtraPdfViewer.Controls;
using DevExpress.XtraPdfViewer.FindControl;
using DevExpress.XtraPdfViewer.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Views.Reporting.Reports.PdfViewerServices
{
    public static class PdfViewerDesignerTextLocalizer
    {
        private static readonly Dictionary<string, Func<string>> FindControlTexts = new()
        {
            ["searchLabel"] = () => ReportingLocalization.PdfViewer_FindSearch,
            ["btnFindPrev"] = () => ReportingLocalization.PdfViewer_FindPrevious,
            ["btnFindNext"] = () => ReportingLocalization.PdfViewer_FindNext,
            ["btnClose"] = () => ReportingLocalization.PdfViewer_FindClose,
        };

        private static readonly Dictionary<string, Func<string>> NavigationPaneHints = new()
        {
            ["thumbnailsViewerMenu"] = () => ReportingLocalization.PdfViewer_Options,
            ["thumbnailsViewerZoomTrackBar"] = () => ReportingLocalization.PdfViewer_ZoomThumbnails,
            ["outlineViewerMenu"] = () => ReportingLocalization.PdfViewer_Options,
            ["expandCurrentNodeButton"] = () => ReportingLocalization.PdfViewer_BookmarksExpandCurrent,
        };

        public static void Apply(PdfViewer pdfViewer)
        {
            // The cast makes this call resolve to the private Control overload; passed as a
            // PdfViewer, it would bind to this method again and recurse without end.
            Apply((Control)pdfViewer);

            var ownerForm = pdfViewer.FindForm();
            if (ownerForm is not null)
            {
                // Controls hosted in separately owned forms are not children of the viewer, so the
                // tree walk alone would never reach them.
                foreach (var ownedForm in ownerForm.OwnedForms)
                {
                    Apply((Control)ownedForm);
                }
            }
        }

        private static void Apply(Control root)
        {
            foreach (Control control in root.Controls)
            {
                if (control is PdfFindControl find)
                {
                    LocalizeFindControl(find);
                    // The find control's whole subtree is handled by LocalizeFindControl, so the
                    // generic walk does not descend into it again.
                    continue;
                }

                if (control is PdfThumbnailsViewerControl or PdfOutlineViewerControl)
                {
                    LocalizeBarHints(control);
                    continue;
                }

                Apply(control);
            }
        }

        private static void LocalizeFindControl(Control root)
        {
            foreach (Control control in root.Controls)
            {
                if (FindControlTexts.TryGetValue(control.Name, out var textFactory))
                    control.Text = textFactory();

                // The method recurses into every child whether or not its name matched, so named
                // controls are found at any nesting depth.
                LocalizeFindControl(control);
            }
        }

        private static void LocalizeBarHints(Control root)
        {
            // The first dock control with a non-null manager supplies the manager; if the pane has
            // no such dock, it is left unchanged.
            var barManager = root.Controls.OfType<BarDockControl>().Select(x => x.Manager).FirstOrDefault(x => x is not null);
            if (barManager is null)
                return;

            foreach (BarItem item in barManager.Items)
            {
                // Items whose names are not keys keep their original hint; both option menus map
                // to the same Options text.
                if (NavigationPaneHints.TryGetValue(item.Name, out var hintFactory))
                    item.Hint = hintFactory();
            }
        }
    }

    public class SavePdfCommand : PdfSaveAsFileCommand
    {
        private readonly Func<string> _getSuggestedFileName;

        public SavePdfCommand(PdfViewer control, Func<string> getSuggestedFileName) : base(control)
        {
            _getSuggestedFileName = getSuggestedFileName;
        }

        protected override void ExecuteInternal()
        {
            // The dialog is disposed when the method returns, including when the user cancels.
            using var dialog = new SaveFileDialog();
            dialog.Filter = XtraPdfViewerLocalizer.GetString(XtraPdfViewerStringId.FileFilterPdf);

            if (!string.IsNullOrEmpty(Control.DefaultDocumentDirectory))
                dialog.InitialDirectory = Control.DefaultDocumentDirectory;

            // Restores the process's current directory after the dialog closes, so browsing does
            // not change it for the rest of the application.
            dialog.RestoreDirectory = true;

            // The delegate runs on every save. The chosen name is the suggestion if it is
            // non-empty, otherwise the loaded document's file name, otherwise none.
            var suggested = _getSuggestedFileName();
            if (!string.IsNullOrEmpty(suggested))
                dialog.FileName = suggested;
            else if (!string.IsNullOrEmpty(Control.DocumentFilePath))
                dialog.FileName = Path.GetFileName(Control.DocumentFilePath);

            if (dialog.ShowDialog(Control) != DialogResult.OK)
                return;

            Control.SaveDocument(dialog.FileName);
            // Remembers the chosen folder for the next save; GetDirectoryName returns null for a
            // root path, and then the previous directory is kept.
            Control.DefaultDocumentDirectory = Path.GetDirectoryName(dialog.FileName) ?? Control.DefaultDocumentDirectory;
        }
    }
}
