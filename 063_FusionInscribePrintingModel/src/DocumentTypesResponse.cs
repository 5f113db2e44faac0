/*
 * Wraps a list of DocTypes; the list is null until assigned.
 */
using System.Collections.Generic;

namespace Fusion.Inscribe.Printing.Model
{
    public class DocumentTypesResponse
    {
        List<Model.DocTypes> _docTypes;

        public List<Model.DocTypes> DocTypes { get => _docTypes; set => _docTypes = value; }
    }
}
