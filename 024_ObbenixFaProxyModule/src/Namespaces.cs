// Namespaces that the files name in using directives but take no member from. They are declared
// here, empty, so that those directives resolve.
namespace Obbenix.Fa.Proxy.Module.Application.Services { }
namespace Obbenix.Fa.Legacy.Types.Shared.Infrastructure { }
