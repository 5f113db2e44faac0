namespace Fusion.Inscribe.ArchiveBuilder;

using System.Runtime.Versioning;
using static Helpers.ConfigHelper;

/// <summary>
/// Marks the type as Windows-only, so the platform analyzer does not flag its Windows Forms calls.
/// </summary>
[SupportedOSPlatform("windows")]
internal static class Program
{
    // The main entry point for the application.
    [STAThread]
    private static void Main()
    {
        // Set rendering for svgs (e.g. used of navigation icons) 
        DevExpress.XtraEditors.WindowsFormsSettings.AllowDefaultSvgImages = DevExpress.Utils.DefaultBoolean.True; 

        // Dummy code to ensure Drawing extension methods are loaded (for system icons, e.g. for file browser dialog)
        var _ = typeof(System.Drawing.Icon).Assembly;

        // Prepare app config
        SeedAppSettingsConfig();

        // Setup apps
        Application.EnableVisualStyles();
        // This must run before the first window is created, or Windows Forms throws
        // InvalidOperationException.
        Application.SetCompatibleTextRenderingDefault(false);

        // Blocks until the main form closes.
        Application.Run(new Forms.MainForm());
    }    
}
