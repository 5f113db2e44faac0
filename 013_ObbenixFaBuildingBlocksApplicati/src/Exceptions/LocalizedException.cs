using System;

namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

/// <summary>
/// Derives from ApplicationException, not ObbenixBaseException, so handlers catching the base type
/// miss it.
/// </summary>
public class LocalizedException(string message, Exception? ordiginalException) : ApplicationException(message, ordiginalException)
{
}
