/*
 * Pairs a name with a kysybg value and builds one from a single string split at a separator
 * character. Both setters clear cachedText, so any cached text no longer reflects the old parts.
 */
using System;

namespace DrabeRelCode.Extensions;

internal sealed class NamedValue
{
	private string entryName;

	private kysybg entryValue;

	private string cachedText;

	public string Name
	{
		set
		{
			entryName = value;
			cachedText = null;
		}
	}

	public kysybg Value
	{
		get
		{
			return entryValue;
		}
		set
		{
			entryValue = value;
			cachedText = null;
		}
	}

	public static NamedValue Parse(string text)
	{
		if (text == null)
		{
			throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 60124), kytdkl.bpqynq(1098)));
		}
		if (text.Length == 0)
		{
			throw new ArgumentException(kysykl.gknwmm(kytdko.bpqyoa("", 63460), kytdkl.bpqynq(1099)));
		}
		NamedValue namedValue = new NamedValue();
		// IndexOf finds only the first separator, so any later separator characters stay in the
		// value text.
		int num = text.IndexOf((char)kytdkl.bpqynq(120));
		if (num == -1)
		{
			throw new ArgumentException(kysykl.gknwmm(kytdko.bpqyoa("", 58115), kytdkl.bpqynq(1100)));
		}
		// Only the name is trimmed; the text after the separator goes to kysybg.wkqmhm untrimmed.
		namedValue.Name = text.Substring(kytdkl.bpqynq(3), num).Trim();
		namedValue.Value = kysybg.wkqmhm(text.Substring(num + kytdkl.bpqynq(2)));
		return namedValue;
	}

	internal NamedValue()
	{
	}
}
