/*
 * Runs hqxalt on nine strings and reworks the first record it returns before storing it on the
 * ngncws member. Entry names are rewritten, a target entry takes over a second entry's value, the
 * second entry is dropped, and the Is64BitOperatingSystem flag is added. Nothing is stored when
 * hqxalt returns an empty list.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions;

internal sealed class OperatingSystemSection(kysyae section) : kysxyt(section)
{
	public override void wugiif()
	{
		string[] array = new string[9]
		{
			kysykl.gknwmm(kytdko.bpqyoa("Jh$\u00018&i?<*ld\"", 59342), kytdkl.bpqynq(888)),
			kysykl.gknwmm(kytdko.bpqyoa("Jh$\u00018&i?<*l8'&3\u001a(*?", 57439), kytdkl.bpqynq(889)),
			kysykl.gknwmm(kytdko.bpqyoa("Jh$\u00018&i?<*l8'&3\u001a(*?", 58935), kytdkl.bpqynq(890)),
			kysykl.gknwmm(kytdko.bpqyoa("Jh$\u00018&i?<*l8'&3\u001a(*?", 60478), kytdkl.bpqynq(891)),
			kysykl.gknwmm(kytdko.bpqyoa("Jh$\u00018&i?<*l8'&3\u001a(*?", 58195), kytdkl.bpqynq(892)),
			kysykl.gknwmm(kytdko.bpqyoa("Jh$\u00018&i?<*l8'&3\u001a(*?", 61182), kytdkl.bpqynq(893)),
			kysykl.gknwmm(kytdko.bpqyoa("Jh$\u00018&i?<*l8'&3\u001a(*?", 61936), kytdkl.bpqynq(894)),
			kysykl.gknwmm(kytdko.bpqyoa("\u0017d'", 62249), kytdkl.bpqynq(895)),
			kysykl.gknwmm(kytdko.bpqyoa("\u0017d'", 58795), kytdkl.bpqynq(896))
		};
		// The results of hqxalt come back as a list; only its first element is used below.
		List<kysyae> list = hqxalt(array, kysykl.gknwmm(kytdko.bpqyoa("Jh$\u00018&i?<*l8'&3\u001a(*?", 60978), kytdkl.bpqynq(430)));
		if (list.Count <= 0)
		{
			return;
		}
		kysyae result = list[0];
		kysyac targetEntry = null;
		kysyac appendedEntry = null;
		// The else-if chain means each entry is handled by the first test it passes. If several
		// entries match the last two tests, the last match is kept.
		foreach (kysyac entry in result.ivuejl)
		{
			if (entry.hprkog == kysykl.gknwmm(kytdko.bpqyoa("\u0017d'", 63236), kytdkl.bpqynq(897)))
			{
				entry.hprkog = kysykl.gknwmm(kytdko.bpqyoa("\u0017d'", 61651), kytdkl.bpqynq(898));
			}
			else if (entry.hprkog.StartsWith(kysykl.gknwmm(kytdko.bpqyoa("\u0017d'", 59319), kytdkl.bpqynq(899))))
			{
				// Drops the first two characters of the name and passes the rest to kysyaj.ovssqw.
				entry.hprkog = kysyaj.ovssqw(entry.hprkog.Substring(2));
			}
			else if (entry.hprkog == kysykl.gknwmm(kytdko.bpqyoa("Jh$\u00018&i?<*ld\"", 58553), kytdkl.bpqynq(900)))
			{
				targetEntry = entry;
			}
			else if (entry.hprkog == kysykl.gknwmm(kytdko.bpqyoa("Jh$\u00018&i?<*l8'&3\u001a(*?", 61622), kytdkl.bpqynq(901)))
			{
				appendedEntry = entry;
			}
		}
		// The target is renamed, and its value becomes its own text, joined by a separator to the
		// second entry's text when that entry exists.
		if (targetEntry != null)
		{
			string text = Convert.ToString(targetEntry.hprkoh);
			targetEntry.hprkog = kysykl.gknwmm(kytdko.bpqyoa("Jh$\u00018&i?<*l8'&3\u001a(*?", 57427), kytdkl.bpqynq(902));
			if (appendedEntry != null)
			{
				text = text + kysykl.gknwmm(kytdko.bpqyoa("Jh$\u00018&i?<*l8'&3\u001a(*?", 61723), kytdkl.bpqynq(903)) + Convert.ToString(appendedEntry.hprkoh);
			}
			targetEntry.hprkoh = text;
		}
		// Removal waits until after the foreach so that the collection is not changed while it is
		// enumerated. It also happens when no target entry was found.
		if (appendedEntry != null)
		{
			result.ivuejl.Remove(appendedEntry);
		}
		// The flag is added to the reworked record itself before the record is stored.
		result.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("Jh$\u00018&i?<*l8'&3\u001a(*?", 59087), kytdkl.bpqynq(904)), Environment.Is64BitOperatingSystem);
		ngncws.xiqfwk(kysykl.gknwmm(kytdko.bpqyoa("\u0017d'", 60265), kytdkl.bpqynq(905)), result);
	}
}
