using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace DrabeRelCode.Extensions
{

	/// <summary>
	/// Writes JSON text.
	/// </summary>
	internal sealed partial class wbblfe
	{
		#region Fields

		// the indent depth of the next appends when indent is enabled.
		private int mjbaoq;

		// the buffer that receives the written text.
		private StringBuilder mjbaor;

		// new lines are terminated by the newline option (default: Environment.NewLine)
		private string mjbaos = Environment.NewLine;

		// if true, the output is indented.
		private bool mjbaot;

		// indent controls
		private int mjbaou = 2;

		#endregion Fields

		/// <summary>
		///   Gets or sets string to use for new lines.
		/// </summary>
		/// <value>
		///   The default value is Environment.NewLine.
		/// </value>
		public string wcnjrc
		{
			get { return mjbaos; }
			set { mjbaos = value; }
		}

		public bool wcnjrd
		{
			get { return mjbaot; }
			set { mjbaot = value; }
		}

		public int wcnjre
		{
			get { return mjbaou; }
			set { mjbaou = value; }
		}

		/// <summary>
		///   Creates an instance that writes into a new buffer.
		/// </summary>
		public wbblfe()
		{
			mjbaor = new StringBuilder();
		}

		#region Methods

		/// <summary>
		/// Converts the value of this instance to a <see cref="String" />.
		/// </summary>
		/// <returns>A <see cref="String" /> that represents the value of this
		/// instance.</returns>
		public override string ToString()
		{
			return mjbaor.ToString();
		}

		public void enlete(wbblfi sq)
		{
			int j;
			int i = sq.pwpllq.Count;
			// An object with no members is written as null, not as an empty pair of braces.
			if ((i == 0))
			{
				mjbaor.Append("null");
				return;
			}
			mjbaor.Append((char)123);
			mjbaoq++;
			for (j = 0; (j < sq.pwpllq.Count); j = (j + 1))
			{
				if ((j > 0))
				{
					// The comma is written before the line break, so with indenting each comma
					// ends the previous member's line.
					mjbaor.Append((char)44);
				}
				wbblfg b = sq.pwpllq[j];
				if (wcnjrd)
				{
					enleto();
				}
				enletg(b);
			}
			// Depth drops before the closing line break, so the closing brace lines up with the
			// line that opened the object.
			mjbaoq--;
			if (wcnjrd)
			{
				enleto();
			}
			mjbaor.Append(NewLineValuesDictionary["Right_curly"]);
		}

		public void enletf(wbblfh sr)
		{
			enletk(sr.ctralt);
		}

		public void enletg(wbblfg ss)
		{
			enleth(ss.esnuyb, ss.esnuyc);
		}

		public void enleth(string st, object su)
		{
			if ((st == null))
			{
				throw new ArgumentNullException("name");
			}

			// write name
			enletl(st);

			// write value
			mjbaor.Append((char)58);
			if (wcnjrd)
			{
				mjbaor.Append((char)32);
			}
			enleti(su);
		}

		private void enletj(IDictionary sw)
		{
			int i;
			int h = sw.Count;
			if ((h == 0))
			{
				mjbaor.Append(NewLineValuesDictionary["Null_value"]);
				return;
			}

			mjbaor.Append((char)123);
			mjbaoq++;

			i = 0;
			foreach (DictionaryEntry j in sw)
			{
				// Entries whose key is not a string are skipped. The counter only counts written
				// entries, so commas still fall between the written ones.
				if ((j.Key is string) == false)
				{
					continue;
				}
				if ((i > 0))
				{
					mjbaor.Append((char)44);
				}
				i++;
				if (wcnjrd)
				{
					enleto();
				}
				enleth((string)j.Key, j.Value);
			}
			mjbaoq--;
			if (wcnjrd)
			{
				enleto();
			}
			mjbaor.Append((char)125);
		}

		private void enletk(IEnumerable sx)
		{
			int i;
			mjbaor.Append((char)91);
			mjbaoq++;

			i = 0;
			foreach (object j in sx)
			{
				if ((i > 0))
				{
					mjbaor.Append((char)44);
				}
				i++;
				if (wcnjrd)
				{
					enleto();
				}
				enleti(j);
			}
			mjbaoq--;
			// Only a non-empty list gets a closing line break, so an empty list stays as [] on one
			// line even when indenting.
			if (wcnjrd && (i > 0))
			{
				enleto();
			}
			mjbaor.Append((char)93);
		}

		private void enletl(string sy)
		{
			mjbaor.Append((char)34);
			// Names get the same escaping that enletn applies to string values.
			enletn(sy);
			mjbaor.Append((char)34);
			return;
		}

		private void enletm(string sz)
		{
			mjbaor.Append((char)34);
			enletn(sz);
			mjbaor.Append((char)34);
			return;
		}

		private void enletn(string ta)
		{
			int k = 0;
			for (int l = ta.Length; (k < l); ++k)
			{
				char a = ta[k];
				switch (a)
				{
					case (char)34:
					case (char)92:
					{
						mjbaor.Append((char)92);
						mjbaor.Append(a);
						break;
					}
					// Slash is escaped as well, even though JSON only requires quote and backslash
					// to be escaped.
					case (char)47:
					{
						mjbaor.Append((char)92);
						mjbaor.Append(a);
						break;
					}
					case (char)8:
					{
						mjbaor.Append(NewLineValuesDictionary["Escape_backspace_value"]);
						break;
					}
					case (char)9:
					{
						mjbaor.Append(NewLineValuesDictionary["Escape_tab_value"]);
						break;
					}
					case (char)10:
					{
						mjbaor.Append(NewLineValuesDictionary["Escape_linefeed_value"]);
						break;
					}
					case (char)12:
					{
						mjbaor.Append(NewLineValuesDictionary["Escape_formfeed_value"]);
						break;
					}
					case (char)13:
					{
						mjbaor.Append(NewLineValuesDictionary["Escape_return_value"]);
						break;
					}
					default:
					{
						if (a < 32)
						{
							// Append the unhandled escape character as 4-nibble 
							// hex, to comply with bare minimum JSON spec.
							// see: http://www.ietf.org/rfc/rfc4627.txt p.3
							mjbaor.Append("\\u" + ((int)a).ToString((string)NewLineValuesDictionary["Escape_4_digit_hex_string"], CultureInfo.InvariantCulture));
						}
						else
						{
							mjbaor.Append(a);
						}
						break;
					}
				}
			} // for each each character
			return;
		}

		private void enleto()
		{
			enletq();
			enletp();
		}

		private void enletp()
		{
			// Indent width is depth times the step, for example depth 2 with step 2 gives 4
			// spaces. A negative product makes the String constructor throw.
			mjbaor.Append(new String((char)32, (mjbaoq * wcnjre)));
		}

		private void enletq()
		{
			mjbaor.Append(wcnjrc);
		}

		#endregion Methods

		#region Date Functions

		/// <summary>
		/// Converts the DateTime into the JavaScript format
		/// </summary>
		public static string enletr(DateTime tb)
		{
			// Converting to universal time first keeps the local offset out of the text.
			return tb.ToUniversalTime().ToString((string)NewLineValuesDictionary["Datetime_6_digit_fraction_minute_second_year_string"]);
		}

		/// <summary>
		/// Converts the TimeSpan into the JavaScript format
		/// </summary>
		internal static string enlets(TimeSpan tc)
		{
			return tc.ToString();
		}

		#endregion Date Functions

	}
}
