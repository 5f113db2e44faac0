/*
 * Lazily filters shycod items by one type: wnfidc passes the input through unchanged when the type
 * is null, otherwise wraps it. The target is derived once, from the type's assembly-qualified
 * name, and enumeration yields each item whose tmsvqi list is null, empty, or holds an entry
 * matching that target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Numerics;
using System.Security.Permissions;

namespace DrabeRelCode.Extensions
{
	internal sealed class shycnf : IEnumerable<shycod>, IEnumerable
	{
		private IEnumerable items;

		private shycom targetName;

		public static IEnumerable<shycod> wnfidc(IEnumerable<shycod> items, Type type)
		{
			int num;
			if (!(type == null))
			{
				num = 1;
			}
			else
			{
				num = 0;
			}
			if (num == 0)
			{
				return items;
			}
			return new shycnf(items, type);
		}

		private shycnf(IEnumerable source, Type type)
		{
			int num;
			if (source == null)
			{
				num = 1;
			}
			else
			{
				num = 0;
			}
			if (num != 0)
			{
				throw new ArgumentNullException(shycxr.jhdhry("nbmncq", 59526));
			}
			items = source;
			targetName = shycmj.oqpxnw(type.AssemblyQualifiedName).nxchol;
		}

		public IEnumerator<shycod> GetEnumerator()
		{
			// Each element of the non-generic source is cast to shycod here, so an element of
			// another type throws InvalidCastException.
			foreach (shycod item in items)
			{
				if (item.tmsvqi == null || item.tmsvqi.Count == 0 || MatchesTarget(item))
				{
					yield return item;
				}
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private bool MatchesTarget(shycod item)
		{
			int num;
			if (item == null)
			{
				num = 1;
			}
			else
			{
				num = 0;
			}
			if (num != 0)
			{
				throw new ArgumentNullException(shycxr.jhdhry("ujpycm", 61347));
			}
			foreach (string entry in item.tmsvqi)
			{
				shycom pattern = shycom.gloitv(entry);
				// The entry's igigau part must equal the target's ignoring case, or pass
				// shycmy.kbrsmh and match as a shycmy pattern; otherwise the next entry is tried.
				if (!string.Equals(targetName.igigau, pattern.igigau, StringComparison.OrdinalIgnoreCase))
				{
					if (!shycmy.kbrsmh(pattern.igigau) || !new shycmy(pattern.igigau).IsMatch(targetName.igigau))
					{
						continue;
					}
				}
				// A missing igigax or igigaw part in the entry matches anything, while a present
				// one fails against a target that lacks it.
				if (pattern.igigax != null)
				{
					if (targetName.igigax == null || !pattern.igigax.Equals(targetName.igigax, StringComparison.OrdinalIgnoreCase))
					{
						continue;
					}
				}
				if (pattern.igigaw != null)
				{
					shycoo range;
					if (targetName.igigaw == null || !shycoo.xtvyoh(pattern.igigaw, out range) || !range.xtvyoi(targetName.igigaw))
					{
						continue;
					}
				}
				return true;
			}
			return false;
		}
	}
}
