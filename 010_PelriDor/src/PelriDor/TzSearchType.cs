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
        ComboBox
    }
}
