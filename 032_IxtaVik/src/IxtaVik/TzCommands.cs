namespace IxtaVik
{
    /// <summary>The licence commands under the names the licence management screen gives them.</summary>
    public static class TzCommands
    {
        /// <summary>The company licences with their user counts, and the installation's licence (LicenseInfo).</summary>
        public const TzCommand COMMAND_GET_LICENCE_COMPANY_LIST = TzCommand.GetCompanyLincenses;
        /// <summary>The connection string and licence XML of a company's licence.</summary>
        public const TzCommand COMMAND_GET_LICENSER_INFO = TzCommand.GetLicenseInfo;
        /// <summary>Stores a company's new licence XML, or gives the licence a new company name.</summary>
        public const TzCommand COMMAND_SET_LICENSER_INFO = TzCommand.UpdateLicense;
        public const TzCommand COMMAND_DELETE_LICENSE = TzCommand.DeleteCompanyLicense;
    }
}
