// Namespaces that the files name in using directives but take no member from. They are declared
// here, empty, so that those directives resolve.
namespace TzServices { }
namespace TzTypes { }
namespace ObbenixUIControls { }
namespace PelriDorControls { }
namespace ObbenixStrings { }
namespace Obbenix.Fa.Legacy.Types.Shared.License { }
namespace Obbenix.Fa.Legacy.Types.Shared.Modules { }
