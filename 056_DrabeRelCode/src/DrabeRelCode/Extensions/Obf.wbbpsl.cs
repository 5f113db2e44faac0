/*
 * Names single characters as compile-time constants: punctuation, brackets, quote marks, and
 * control or whitespace characters. Because each is a const char, it can appear in switch cases
 * and other constant expressions.
 */
#pragma warning disable
namespace DrabeRelCode.Extensions {
#pragma warning disable 1591
	internal sealed class wbbpsl {
		public const char hdnipp = '@';
		public const char hdnipq = '\\';
		public const char hdnipr = '|';
		public const char hdnips = '\u0007';
		public const char hdnipt = '{';
		public const char hdnipu = '}';
		public const char hdnipv = '[';
		public const char hdnipw = ']';
		public const char hdnipx = '\u0008';
		public const char hdnipy = ':';
		public const char hdnipz = '\r';
		/// <summary>
		/// '¤' is the generic currency sign.
		/// </summary>
		public const char hdniqa = '¤';
		public const char hdniqb = '$';
		public const char hdniqc = '\uFFFF';
		public const char hdniqd = '=';
		public const char hdniqe = '\f';
		public const char hdniqf = '>';
		public const char hdniqg = '\t';
		public const char hdniqh = '-';
		public const char hdniqi = '<';
		public const char hdniqj = '\n';
		public const char hdniqk = '\u00A0';
		public const char hdniql = '\0';
		public const char hdniqm = '#';
		public const char hdniqn = '(';
		public const char hdniqo = ')';
		public const char hdniqp = '%';
		public const char hdniqq = '.';
		public const char hdniqr = '?';
		public const char hdniqs = '"';
		public const char hdniqt = '\'';
		public const char hdniqu = ';';
		public const char hdniqv = '/';
		public const char hdniqw = '\u00AD';
		public const char hdniqx = ' ';
		public const char hdniqy = '\v';
	} // class wbbpsl
#pragma warning restore 1591
} // namespace DrabeRelCode.Extensions
