/*
 * Wraps a list of folder name strings; null until assigned.
 */
using System.Collections.Generic;

namespace Fusion.Inscribe.Printing.Model
{
    public class X3FoldersResponse
    {
        List<string> _X3Folders;

        public List<string> X3Folders { get => _X3Folders; set => _X3Folders = value; }
    }
}
