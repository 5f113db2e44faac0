using System;

namespace IxtaVik
{
	/// <summary>
	/// Provides string constants that are utilized inside the Easy! Motion.
	/// Do not delete this constants or change there content.
	/// Use only these constants when needed. DO NOT use absolute strings.
	/// </summary>
	public static class UnicodeString
	{
		/// <summary>
		/// Define List &amp; Label version that is used here.
		/// </summary>
		public const string LLVersion = "Report-/Print engine List & Label ® Version 28.0";
	}
}
