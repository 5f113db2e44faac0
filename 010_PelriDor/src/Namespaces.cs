// Namespaces that the files name in using directives but take no member from. They are declared
// here, empty, so that those directives resolve.
namespace ClientManager { }
namespace IxtaVik.Collections { }
namespace IxtaVik.Enums { }
namespace IxtaVik.Interfaces { }
namespace OBBENIX.CLib { }
namespace Obbenix.Core.Common.ObbenixEnums { }
namespace Obbenix.Fa.Communication.ComTopServices { }
namespace Obbenix.Fa.GUI.Windows.Controls { }
namespace Obbenix.Fa.Shared.Extensions { }
namespace Obbenix.SAPI { }
namespace Obbenix.Shell { }
namespace ObbenixClasses { }
namespace ObbenixClipPreview { }
namespace ObbenixCommon { }
namespace ObbenixCommonWindows { }
namespace ObbenixSAPI { }
namespace ObbenixShare { }
namespace PelriDor.Base.Localization { }
namespace PelriDor.Dialogs { }
