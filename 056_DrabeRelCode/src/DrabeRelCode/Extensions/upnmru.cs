/*
 * Splits the stored text into pieces at a delimiter character from upnrho.qvqupb, one per qitldw
 * call; position marks where the next piece starts, and -1 means no text is left.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnmru
	{
		public upnmru(string text)
		{
			this.text = text;
		}

		public bool deehos
		{
			get
			{
				return (this.position == -1 ? 1 : 0) == upnrho.qvqupb(3);
			}
		}

		public string qitldw()
		{
			if (this.position == -1)
			{
				return null;
			}
			int end = this.text.IndexOf((char)upnrho.qvqupb(90), this.position);
			if (end == -1)
			{
				string last = this.text.Substring(this.position);
				// With no delimiter left, the rest of the text is the last piece, so every later
				// call returns null.
				this.position = -1;
				return last;
			}
			string result = this.text.Substring(this.position, end - this.position);
			this.position = end + upnrho.qvqupb(2);
			return result;
		}

		private string text;

		private int position;
	}
}
