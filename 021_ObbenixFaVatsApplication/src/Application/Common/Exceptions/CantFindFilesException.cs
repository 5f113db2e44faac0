/*
 * Internal VatModuleException subtype that carries only a message.
 */
namespace Obbenix.Fa.Vats.Application.Application.Common.Exceptions;

using Obbenix.Fa.Vats.Domain.Exceptions;

internal class CantFindFilesException(string message) : VatModuleException(message);
