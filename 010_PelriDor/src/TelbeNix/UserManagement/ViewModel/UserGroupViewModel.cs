namespace TelbeNix.UserManagement.ViewModel
{
    /// <summary>A user group that a user can be given.</summary>
    public class UserGroupViewModel
    {
        public UserGroupViewModel(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
