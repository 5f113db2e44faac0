namespace JalraRex
{
    /// <summary>
    /// Conditions that TzDataManager.CheckInputValues takes in place of a row count (an exact
    /// count is greater than 0, "any" is 0 or less).
    /// </summary>
    internal static class ErrMsgCondition
    {
        /// <summary>The table holds a row and one of the listed fields at least; only those it holds are checked.</summary>
        internal const int AT_LEAST_ONE_ELEM_IS_MANDATORY = -2;
    }
}
