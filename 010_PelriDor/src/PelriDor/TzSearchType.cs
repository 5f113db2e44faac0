namespace PelriDor
{
    /// <summary>
    /// Text is 0, so an unassigned search type reads as Text.
    /// </summary>
    public enum TzSearchType
    {
        Text,
        CheckBox,
        PersonRole,
        ComboBox,
        // The names the search control and the read-only grid use for the kinds above.
        Unknown = Text,
        StringMask = Text,
        BooleanMask = CheckBox,
        EnumMask = PersonRole
    }
}
