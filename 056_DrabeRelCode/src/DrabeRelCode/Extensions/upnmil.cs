/*
 * Parses a string character by character into a tree of upnmig nodes, and records the deepest
 * nesting reached in avajvx. fjfhvg keeps a stack of enclosing nodes and a current node. Specific
 * characters open or close upnmii or upnmij containers, turn buffered text into the key of a new
 * upnmih, or flush the buffer as a value. ReadQuoted copies delimited text into the shared buffer
 * and decodes escapes, and ConvertValue turns the buffer into a string, number or bool. Malformed
 * input raises upnmik, usually with the character index.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnmil
	{
		/// <summary>
		/// fjfhvg only ever raises this value and never resets it, so a reused instance keeps the
		/// largest depth seen across all calls.
		/// </summary>
		private int maxDepth;

		public int avajvx
		{
			get
			{
				return maxDepth;
			}
			set
			{
				maxDepth = value;
			}
		}

		public upnmig fjfhvg(string anh)
		{
			bool quoted = upnrho.qvqupb(3) != 0;
			// Opening an object pushes the new upnmij itself. Opening a list pushes the parent it
			// was added to, or the list itself when it is the top-level node.
			Stack<upnmig> stack = new Stack<upnmig>();
			StringBuilder buffer = new StringBuilder();
			int index = upnrho.qvqupb(3);
			upnmig current = null;
			while (index < anh.Length)
			{
				char c = anh[index];
				// Whitespace outside delimited text is dropped, so plain text such as 1 2 is
				// buffered as 12.
				if (char.IsWhiteSpace(c))
				{
					index += upnrho.qvqupb(2);
					continue;
				}
				if (c == upnrho.qvqupb(126))
				{
					quoted = upnrho.qvqupb(2) != 0;
					// ReadQuoted returns the index of the closing delimiter, and the increment at
					// the end of the loop steps past it.
					index = ReadQuoted(buffer, index, anh);
					if (current != null)
					{
						// The text becomes a value only when current's npawsu or ppqqod flag is
						// set. Otherwise it stays buffered, for example for the key branch.
						if (current.npawsu || current.ppqqod)
						{
							current.Add(ConvertValue(buffer, quoted));
							buffer.Length = upnrho.qvqupb(3);
						}
						if (!current.npawsu)
						{
							current = stack.Peek();
						}
					}
				}
				else if (c == upnrho.qvqupb(94))
				{
					bool toParent = upnrho.qvqupb(3) != 0;
					if (buffer.Length > upnrho.qvqupb(3))
					{
						if (current == null || current.rkptef)
						{
							throw new upnmik(upnmti.vjwmtr(upnrhr.qvqupl("", 63057), upnrho.qvqupb(1138)), index);
						}
						current.Add(ConvertValue(buffer, quoted));
						buffer.Length = upnrho.qvqupb(3);
					}
					if (!current.npawsu)
					{
						toParent = upnrho.qvqupb(2) != 0;
					}
					// toParent is set only when current's npawsu is false. current then returns to
					// the stack top, and an empty stack means there is no enclosing node.
					if (toParent)
					{
						if (stack.Count == 0)
						{
							throw new upnmik(upnmti.vjwmtr(upnrhr.qvqupl("", 59731), upnrho.qvqupb(1139)), index);
						}
						current = stack.Peek();
					}
				}
				else if (c == upnrho.qvqupb(155))
				{
					// A key must be non-empty delimited text with no plain characters after it,
					// and current must be a upnmij.
					if (buffer.Length == 0)
					{
						throw new upnmik(upnmti.vjwmtr(upnrhr.qvqupl("", 63672), upnrho.qvqupb(1090)), index);
					}
					if (!quoted)
					{
						throw new upnmik(string.Format(upnmti.vjwmtr(upnrhr.qvqupl("", 61808), upnrho.qvqupb(1136)), buffer), index);
					}
					string key = buffer.ToString();
					buffer.Length = upnrho.qvqupb(3);
					// The new upnmih starts with a null ppqqoc. Closing the object rejects it if
					// it is still null and no text is buffered.
					upnmih property = new upnmih(key, null);
					upnmij owner = current as upnmij;
					if (owner == null)
					{
						throw new upnmik(upnmti.vjwmtr(upnrhr.qvqupl("", 58202), upnrho.qvqupb(1137)), index);
					}
					owner.Add(property);
					current = property;
				}
				else if (c == upnrho.qvqupb(203))
				{
					upnmii list = new upnmii();
					// A nested list pushes its parent, so the matching close pops back to that
					// parent.
					if (current != null)
					{
						current.Add(list);
						stack.Push(current);
					}
					else if (stack.Count == 0)
					{
						stack.Push(list);
					}
					else
					{
						throw new upnmik(upnmti.vjwmtr(upnrhr.qvqupl("", 63672), upnrho.qvqupb(1090)), index);
					}
					buffer.Length = upnrho.qvqupb(3);
					current = list;
					// Depth is counted after the push, so a top-level list holding one object
					// reaches 2.
					if (stack.Count > avajvx)
					{
						avajvx = stack.Count;
					}
				}
				else if (c == upnrho.qvqupb(207))
				{
					if (stack.Count == 0)
					{
						throw new upnmik(upnmti.vjwmtr(upnrhr.qvqupl("65Fbcp3ddxaf1FK7nP7sT6oo0oeeHKl3+yp/g+DRHiLshIpdPswvuRxsyEGfpnXIfQ==", 58754), upnrho.qvqupb(1133)));
					}
					// Only a upnmii flushes trailing text here, so a last element with no
					// separator after it is still added.
					if (current is upnmii && buffer.Length != 0)
					{
						current.Add(ConvertValue(buffer, quoted));
					}
					current = stack.Pop();
					buffer.Length = upnrho.qvqupb(3);
				}
				else if (c == upnrho.qvqupb(253))
				{
					upnmij obj = new upnmij();
					stack.Push(obj);
					if (current != null)
					{
						if (current.rkptef)
						{
							throw new upnmik(upnmti.vjwmtr(upnrhr.qvqupl("65Fbcp3ddxaf1FK7nP7sT6oo0oeeHKl3+yp/g+DRHiLshIpdPswvuRxsyEGfpnXIfQstill7PkBX3/XRoEKO2hyA==", 62703), upnrho.qvqupb(1132)), index);
						}
						current.Add(obj);
					}
					buffer.Length = upnrho.qvqupb(3);
					current = obj;
					if (stack.Count > avajvx)
					{
						avajvx = stack.Count;
					}
				}
				else if (c == upnrho.qvqupb(163))
				{
					if (stack.Count == 0)
					{
						throw new upnmik(upnmti.vjwmtr(upnrhr.qvqupl("65Fbcp3ddxaf1FK7nP7sT6oo0oeeHKl3+yp/g+DRHiLshIpdPswvuRxsyEGfpnXIfQ==", 58754), upnrho.qvqupb(1133)), index);
					}
					// Buffered text becomes the value of an open upnmih. Text with no upnmih to
					// receive it raises upnmik.
					upnmih property = current as upnmih;
					if (buffer.Length != 0)
					{
						if (property != null)
						{
							property.ppqqoc = ConvertValue(buffer, quoted);
						}
						else
						{
							throw new upnmik(string.Format(upnmti.vjwmtr(upnrhr.qvqupl("", 62366), upnrho.qvqupb(1134)), buffer), index);
						}
					}
					else if (property != null && property.ppqqoc == null)
					{
						throw new upnmik(upnmti.vjwmtr(upnrhr.qvqupl("", 58929), upnrho.qvqupb(1135)), index);
					}
					// The popped entry must be a upnmij, so closing an object while a list's
					// parent is on top fails.
					current = stack.Pop() as upnmij;
					if (current == null)
					{
						throw new upnmik(upnmti.vjwmtr(upnrhr.qvqupl("65Fbcp3ddxaf1FK7nP7sT6oo0oeeHKl3+yp/g+DRHiLshIpdPswvuRxsyEGfpnXIfQstill7PkBX3/XRoEKO2hyA==", 62703), upnrho.qvqupb(1132)), index);
					}
					buffer.Length = upnrho.qvqupb(3);
				}
				else
				{
					// Appending a plain character resets the quoted flag, so delimited text
					// followed by plain characters is converted as unquoted.
					buffer.Append(anh[index]);
					quoted = upnrho.qvqupb(3) != 0;
				}
				index += upnrho.qvqupb(2);
			}
			// Any container left unclosed leaves entries on the stack and is rejected.
			if (stack.Count != 0)
			{
				throw new upnmik(upnmti.vjwmtr(upnrhr.qvqupl("", 57830), upnrho.qvqupb(1140)), index);
			}
			return current;
		}

		/// <summary>
		/// Delimited text stays a string. Other text tries int, long, double and bool in turn: 42
		/// gives int, 3000000000 overflows int and gives long, 1.5 gives double, and true gives
		/// bool. double.TryParse uses the current culture.
		/// </summary>
		private static object ConvertValue(StringBuilder buffer, bool quoted)
		{
			string text = buffer.ToString();
			if (quoted)
			{
				return text;
			}
			int intValue;
			if (int.TryParse(text, out intValue))
			{
				return intValue;
			}
			long longValue;
			if (long.TryParse(text, out longValue))
			{
				return longValue;
			}
			double doubleValue;
			if (double.TryParse(text, out doubleValue))
			{
				return doubleValue;
			}
			bool boolValue;
			if (bool.TryParse(text, out boolValue))
			{
				return boolValue;
			}
			return text;
		}

		/// <summary>
		/// Scans from the character after start and returns the index of the next unescaped
		/// delimiter. After the escape character, the following character selects what is appended.
		/// </summary>
		private static int ReadQuoted(StringBuilder buffer, int start, string text)
		{
			int position = start + upnrho.qvqupb(2);
			while (position < text.Length)
			{
				char c = text[position];
				if (c == upnrho.qvqupb(234))
				{
					position += upnrho.qvqupb(2);
					c = text[position];
					if (c > upnrho.qvqupb(229))
					{
						if (c == upnrho.qvqupb(232))
						{
							buffer.Append((char)upnrho.qvqupb(55));
						}
						else if (c == upnrho.qvqupb(219))
						{
							buffer.Append((char)upnrho.qvqupb(15));
						}
						else
						{
							switch (c - upnrho.qvqupb(195))
							{
								case 0:
									buffer.Append((char)upnrho.qvqupb(52));
									break;
								case 2:
									buffer.Append((char)upnrho.qvqupb(72));
									break;
								case 3:
								{
									// Reads a fixed-length run of characters after the selector as
									// a number in the style given by upnrho.qvqupb(53), appends it
									// as one char, and advances past the run.
									string code = text.Substring(position + upnrho.qvqupb(2), upnrho.qvqupb(10));
									position += upnrho.qvqupb(10);
									buffer.Append((char)int.Parse(code, (NumberStyles)upnrho.qvqupb(53)));
									break;
								}
								default:
									buffer.Append((char)upnrho.qvqupb(234));
									buffer.Append(c);
									break;
							}
						}
					}
					else if (c == upnrho.qvqupb(229))
					{
						buffer.Append((char)upnrho.qvqupb(4));
					}
					else if (c == upnrho.qvqupb(234))
					{
						buffer.Append(c);
					}
					else
					{
						buffer.Append((char)upnrho.qvqupb(234));
						buffer.Append(c);
					}
					position += upnrho.qvqupb(2);
					continue;
				}
				if (c == upnrho.qvqupb(126))
				{
					return position;
				}
				buffer.Append(c);
				position += upnrho.qvqupb(2);
			}
			// Input that ends without a closing delimiter raises upnmik at the end position.
			throw new upnmik(upnmti.vjwmtr(upnrhr.qvqupl("wXdtJKgM1VW44vebvpLbpzt73HGjY/3/aOooCzYMi2E=", 60499), upnrho.qvqupb(291)), position);
		}
	}
}
