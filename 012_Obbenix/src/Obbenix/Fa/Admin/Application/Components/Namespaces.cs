// Namespaces that Components/_Imports.razor names in using directives but takes no member from.
// They are declared here, empty, so that those directives resolve.
namespace Obbenix.Fa.Admin.Application.Pages { }
namespace Obbenix.Fa.Admin.Application.Components.Common { }
namespace Obbenix.Fa.Admin.Application.Components.Version { }
namespace Obbenix.Fa.Admin.Application.Components.Tenants { }
