namespace TelbeNix.UserManagement.ViewModel
{
    /// <summary>A language that the program can be shown in for a user.</summary>
    public class LocLanaguageViewModel
    {
        public LocLanaguageViewModel(int locLanguageID, string name)
        {
            LocLanguageID = locLanguageID;
            Name = name;
        }

        public int LocLanguageID { get; }
        public string Name { get; }
    }
}
