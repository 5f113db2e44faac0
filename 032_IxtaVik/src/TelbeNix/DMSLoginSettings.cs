namespace TelbeNix
{
    /// <summary>Login to DocuWare: its address, user and password.</summary>
    public class DocuwareLoginSettings : DMSWebLoginSettings
    {
        protected override DMSType OnGetDMSType() => DMSType.DocuWare;
    }

    /// <summary>Login to an M-Files vault: the server's address, user and password, and the vault.</summary>
    public class MFilesLoginSettings : DMSWebLoginSettings
    {
        public string Vault { get; set; }
        protected override DMSType OnGetDMSType() => DMSType.MFiles;
    }
}
