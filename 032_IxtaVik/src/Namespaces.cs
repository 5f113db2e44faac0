// Namespaces that the files name in using directives but take no member from. They are declared
// here, empty, so that those directives resolve; VallaFen.tz.TzAppInfo and IxtaVik.TzTypesConsts
// are named by "using static" and so must be types.
namespace TzCommon { }
namespace ZXC { }
namespace Obbenix.Db { }
namespace Obbenix.Utilities { }
namespace Obbenix.Fa.Legacy.Types.Shared { }
namespace Obbenix.Fa.Legacy.Types.Shared.Services.Localization { }
namespace ObbenixCommon.NLogger.Attributes { }
namespace ObbenixCommon.NLogger.NLogger { }
namespace ObbenixCommon.NLogger.Services { }
namespace IxtaVik
{
    /// <summary>Named by "using static" in the server's files, which take no member from it.</summary>
    public static class TzTypesConsts { }
}
namespace VallaFen.tz
{
    internal static class TzAppInfo { }
}
