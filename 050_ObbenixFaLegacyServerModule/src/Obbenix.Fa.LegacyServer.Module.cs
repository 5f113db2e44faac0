/*
 * Declares two empty internal sealed classes; having no members, they hold no state and differ
 * only as types.
 */
namespace Obbenix.Fa.LegacyServer.Module;
using System.Security.Claims;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;


internal sealed class LegacyServerModuleScope;
internal sealed class HostServicesScope;
