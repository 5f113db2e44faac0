/*
 * A list of dobuim form fields with name lookup through FindFormField. It inherits indexing,
 * insertion and removal from IList, and it keeps two older lookups that are hidden from editors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Iron.BarCode.Extensions
{
    internal interface IFormFieldCollection
        : IList<dobuim>
    {
        dobuim FindFormField(string fieldName);

        /// <summary>
        /// Obsolete with the error flag set to false, so callers still compile with only a warning;
        /// GetField below also needs a field type string.
        /// </summary>
        [Obsolete("Please use FindFormField(). Alternatively, you may use LINQ in order to locate a form.", false)]
        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        dobuim GetFieldByName(string fieldName);
        
        [Obsolete("Please use the newer Form API in combination with LINQ to locate a form.", false)]
        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        dobuim GetField(string fieldName, string fieldType);
    }
}
