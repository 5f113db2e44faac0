/*
 * Names single character constants: punctuation, brackets, quotes, whitespace and control
 * characters such as tab, newline, carriage return, form feed and vertical tab, plus a few
 * non-ASCII ones.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class kytcyz
	{
		public const char jijqjo = '@';

		public const char jijqjp = '\\';

		public const char jijqjq = '|';

		public const char jijqjr = '\a';

		public const char jijqjs = '{';

		public const char jijqjt = '}';

		public const char jijqju = '[';

		public const char jijqjv = ']';

		public const char jijqjw = '\b';

		public const char jijqjx = ':';

		public const char jijqjy = '\r';

		public const char jijqjz = '¤';

		public const char jijqka = '$';

		/// <summary>
		/// U+FFFF is a noncharacter in Unicode, so it cannot be mistaken for real text.
		/// </summary>
		public const char jijqkb = '\uffff';

		public const char jijqkc = '=';

		public const char jijqkd = '\f';

		public const char jijqke = '>';

		public const char jijqkf = '\t';

		public const char jijqkg = '-';

		public const char jijqkh = '<';

		public const char jijqki = '\n';

		/// <summary>
		/// A no-break space looks like the plain space below but compares unequal to it.
		/// </summary>
		public const char jijqkj = '\u00a0';

		public const char jijqkk = '\0';

		public const char jijqkl = '#';

		public const char jijqkm = '(';

		public const char jijqkn = ')';

		public const char jijqko = '%';

		public const char jijqkp = '.';

		public const char jijqkq = '?';

		public const char jijqkr = '"';

		public const char jijqks = '\'';

		public const char jijqkt = ';';

		public const char jijqku = '/';

		/// <summary>
		/// A soft hyphen is usually invisible when rendered.
		/// </summary>
		public const char jijqkv = '\u00ad';

		public const char jijqkw = ' ';

		public const char jijqkx = '\v';
	}
}
