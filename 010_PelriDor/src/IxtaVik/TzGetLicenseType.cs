namespace IxtaVik
{
    /// <summary>
    /// How LicenseUtils.LicenseUpdate gets the licence data: from the licence web service, through
    /// the licence dialog, or none (License: the licence at hand is sent again).
    /// </summary>
    public enum TzGetLicenseType
    {
        License,
        Web,
        Dialog
    }
}
