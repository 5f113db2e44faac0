using System;
using System.IO;
using System.Windows.Forms;

namespace TelbeNix.Dialogs;

/// <summary>
/// Provides extension methods for the <see cref="SaveFileDialog"/> class, offering a obbenix-specific behavior.
/// </summary>
/// <remarks>Use these extensions to customize how the save file dialog displays and behaves, replacing the WinForms GUI element.</remarks>
public static class SaveFileDialogExtention
{
    /// <summary>
    /// Shows the obbenix save dialog, ensuring the selected filename will be displayed.
    /// </summary>
    /// <param name="dialog">The SaveFileDialog instance to display.</param>
    /// <param name="owner">The owning window for the dialog.</param>
    /// <returns>A DialogResult value indicating the user's selection and filter state.</returns>
    public static DialogResult ShowObbenixDialog ( this SaveFileDialog dialog, IWin32Window owner )
    {
        // Lowercased so the match against filter patterns ignores case; stays empty when the file
        // name has no extension.
        string? extFromTargetFile = Path.GetExtension ( dialog.FileName )?.ToLowerInvariant ( );

        if (!string.IsNullOrEmpty ( dialog.Filter ))
        {
            bool found = false;
            // A filter string alternates description and pattern ("Text|*.txt|All|*.*"), so odd
            // positions hold the patterns.
            string [ ] splits = dialog.Filter.Split ( '|' );
            int defaultFilterIndex = 0;

            // With "Text|*.txt|All|*.*", i = 1 gives index 1 and i = 3 gives index 2.
            for (var i = 1; i < splits.Length; i += 2)
            {
                string filter = splits [ i ].Trim ( );
                // filter index is 1-based
                int index = ( i + 1 ) / 2;

                if (filter == "*.*")
                {
                    // Remembers the catch-all entry as the fallback but keeps looking for a
                    // specific match.
                    defaultFilterIndex = index;
                    continue;
                }

                // Substring match, so ".htm" also matches "*.html"; the first matching pattern
                // wins.
                if (!string.IsNullOrEmpty(extFromTargetFile) && filter.Contains ( extFromTargetFile ))
                {
                    dialog.FilterIndex = index;
                    found = true;
                    break;
                }
            }

            // set back to default filter if current filter is not found
            if (!found)
                dialog.FilterIndex = defaultFilterIndex;
        }

        return dialog.ShowDialog ( owner );
    }
}
