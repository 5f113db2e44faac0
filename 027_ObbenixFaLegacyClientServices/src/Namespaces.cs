// Namespaces that the services name in using directives but take no member from. They are
// declared here, empty, so that those directives resolve.
namespace Obbenix.Fa.Legacy.Client.Utils { }
namespace IxtaVik.Types.Enums { }
