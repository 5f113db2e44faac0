using Obbenix.Fa.Client.Framework.Framework;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Client.Services;

/// <summary>Places the client's temporary files (report bodies and the like) in the legacy client's temp directory.</summary>
internal class TempFilesManager : ITempFilesManager
{
    public string GetTempPath(string fileName) => Path.Combine(TzTypesSettings.GetTempDirectory(), fileName);
}
