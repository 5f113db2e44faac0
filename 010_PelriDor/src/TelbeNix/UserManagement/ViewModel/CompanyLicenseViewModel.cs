namespace TelbeNix.UserManagement.ViewModel
{
    /// <summary>
    /// A company licence that a user can run under, shown with its company; the one made without
    /// arguments stands for none (the installation's licence).
    /// </summary>
    public class CompanyLicenseViewModel
    {
        public CompanyLicenseViewModel() : this(string.Empty, string.Empty) { }

        public CompanyLicenseViewModel(string licenseName, string companyName)
        {
            LicenseName = licenseName;
            DisplayName = string.IsNullOrEmpty(companyName) || companyName == licenseName ? licenseName : licenseName + " (" + companyName + ")";
        }

        public string LicenseName { get; }
        public string DisplayName { get; }
    }
}
