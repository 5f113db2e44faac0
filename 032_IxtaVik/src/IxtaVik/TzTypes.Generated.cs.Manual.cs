using IxtaVik;

namespace IxtaVik
{
    public enum TzTreeViewType 
    { 
        Report 
    }
    public enum TzTreeItemType 
    {
        None,
        /// <summary>
        /// Numeric ids are localization keys and need not follow member order.
        /// </summary>
        [TzLocalization(22001, "Account")]      Account,
        [TzLocalization(22003, "Account Group")]      AccountGroup,
        [TzLocalization(22005, "Counter")]      Counter,
        [TzLocalization(22006, "Mirror Account")]      AccountMirror,
        [TzLocalization(22002, "Account Copy")]      AccountCopy,
        [TzLocalization(22007, "Result")]      Result,
        [TzLocalization(22004, "Commentary Line")]      Comment
    }
    /// <summary>
    /// Member order gives Sub 0, Add 1, None 2, so None is not the default value.
    /// </summary>
    public enum TzTreeItemState 
    { 
        Sub, 
        Add, 
        None 
    }
}
