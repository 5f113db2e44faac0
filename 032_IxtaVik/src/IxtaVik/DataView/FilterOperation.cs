namespace IxtaVik.DataView
{
    /// <summary>
    /// Filter operation, defines how the filter is used to filter data.
    /// </summary>
    ///
    public enum FilterOperation
    {
        /// <summary>
        /// Equals.
        /// </summary>
        [FilterOperationAttribute("=")]
        equals,
        /// <summary>
        /// Not equals.
        /// </summary>
        [FilterOperationAttribute("!=")]
        notEquals,
        /// <summary>
        /// Less than.
        /// </summary>
        [FilterOperationAttribute("<")]
        lessThan,
        /// <summary>
        /// Less than or equals.
        /// </summary>
        [FilterOperationAttribute("<=")]
        lessThanEquals,
        /// <summary>
        /// Greater than.
        /// </summary>
        [FilterOperationAttribute(">")]
        greaterThan,
        /// <summary>
        /// Greater than or equals.
        /// </summary>
        [FilterOperationAttribute(">=")]
        greaterThanEquals,
        /// <summary>
        /// Begins with.
        /// </summary>
        [FilterOperationAttribute("starts-with")]
        startsWith,
        /// <summary>
        /// Ends with.
        /// </summary>
        [FilterOperationAttribute("ends-with")]
        endsWith,
        /// <summary>
        /// In.
        /// </summary>
        [FilterOperationAttribute("in")]
        @in,
        /// <summary>
        /// This is a dummy filter operation. It opperates on all kind of data components
        /// (e.a. DataComponent, DataView, DataRowCollection, DataRow)
        /// If the data component contains no data, the filter result is true, otherwise false. 
        /// </summary>
        [FilterOperationAttribute("empty")]
        empty
    }
}
