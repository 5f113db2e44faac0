// Namespaces that the files name in using directives but take no member from. They are declared
// here, empty, so that those directives resolve; VallaFen.tz.TzAppInfo is named by "using static"
// and so must be a type.
namespace TzCommon { }
namespace ZXC { }
namespace Obbenix.Db { }
namespace Obbenix.Utilities { }
namespace Obbenix.Fa.Legacy.Types.Shared { }
namespace Obbenix.Fa.Legacy.Types.Shared.Services.Localization { }
namespace ObbenixCommon.NLogger.Attributes { }
namespace ObbenixCommon.NLogger.NLogger { }
namespace ObbenixCommon.NLogger.Services { }
namespace VallaFen.tz
{
    internal static class TzAppInfo { }
}
