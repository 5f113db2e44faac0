using System;

namespace IxtaVik;

/// <summary>
/// ObbenixData and ObbenixDataHelper rethrow this type where they swallow every other exception.
/// </summary>
public class ObbenixHaltException : Exception
{
	public ObbenixHaltException(string message)
		: base(message)
	{
	}
}
