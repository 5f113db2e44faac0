namespace IxtaVik
{
    /// <summary>
    /// The defaults that the chart-of-accounts tree form starts a new item with, and whether the
    /// item may be changed; the server sends them as the table "Settings". IDs of -1 name no entry.
    /// </summary>
    public class TzCOATreeViewSettingsConfig
    {
        [TzConfigItem]
        public int compareFIDDefault = -1;

        [TzConfigItem]
        public bool debitCreditDefault;

        [TzConfigItem]
        public int keyCurrency = -1;

        [TzConfigItem]
        public int accTypeDefault = -1;

        [TzConfigItem]
        public bool isMoneyAccDefault;

        [TzConfigItem]
        public int vatFIDDefault = -1;

        [TzConfigItem]
        public bool isModifiable = true;
    }
}
