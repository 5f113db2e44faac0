/*
 * Defines a dictionary type that keeps its kid objects under one entry, stored either as a list or
 * as a single value, and creates kids of a requested type on demand. Kids in a list may be
 * references, which are resolved to the dictionary they point to before being inspected. The
 * override wsuogy tidies the entry in a fixed order: it collapses a one-item list, culls empty
 * kids and then recurses into every remaining kid dictionary. It reuses the static fieqet both for
 * that recursion and from the sibling dictionary type.
 */
using System.Collections.Generic;
namespace DrabeRelCode.Extensions
{
	internal sealed class kytcyl : kytcwx
	{
		public kytcyl() : base()
		{
			// Both constructors write an entry through xsttma, so the entry is set whichever
			// constructor builds the object.
			qbsvpf.xsttma(kytdko.bpqyoa("", 58274), kytdko.bpqyoa("", 60448));
		}

		public kytcyl(kytcwy owner) : base(owner)
		{
			qbsvpf.xsttma(kytdko.bpqyoa("", 59398), kytdko.bpqyoa("", 58234));
		}

		// true when the dictionary is empty or holds only the one marker entry
		private bool IsEmpty(kytcwx dictionary)
		{
			if(dictionary.qbsvpf.Count == 0)
			{
				return true;
			}
			// A dictionary whose only entry is under this key is treated as empty, so it is culled
			// like a dictionary with no entries at all.
			if(dictionary.qbsvpf.Count == 1 && dictionary.qbsvpf.ContainsKey(kytdko.bpqyoa("", 60462)))
			{
				return true;
			}
			return false;
		}

		// returns the first kid of the requested type, adding a new one when there is none
		private T GetOrAddKid<T>() where T: kytcyg, new()
		{
			T created = null;

			kytcxe value = qbsvpf[kytdko.bpqyoa("", 63598)];
			kytcwq kids = value as kytcwq;
			// A missing or single stored value is wrapped in a new list, and the list is stored
			// back, so from here on the entry always holds a list.
			if(kids==null)
			{
				kids = new kytcwq(hwlxyw);
				if(value != null)
				{
					kids.ltffkk.Add(value);
				}
				qbsvpf.xsttmb(kytdko.bpqyoa("", 63598), kids);
			}
			for(int index = 0; index < kids.ltffkk.Count; index++)
			{
				kytcxe item =  kids.ltffkk[index];
				// Items are tested as they are stored, so a reference pointing at a T does not
				// match, and a new T is added instead.
				if(item is T)
				{
					return item as T;
				}
			}
			created = new T();
			// The new kid is given this object's hwlxyw before it joins the list.
			created.hwlxyv = (hwlxyw);
			kids.ltffkk.Add(created);
			return created;
		}

		// resolves a reference to the dictionary it points to
		private static kytcwx AsDictionary(kytcxe item)
		{
			kytdcm reference = item as kytdcm;
			if(reference != null)
			{
				return reference.wnmcza as kytcwx;
			}
			return item as kytcwx;
		}

		// removes empty kids and collapses a single remaining kid
		private void CullKids()
		{
			kytcxe value = qbsvpf[kytdko.bpqyoa("", 57838)];
			kytcwq kids = value as kytcwq;
			if(kids != null)
			{
				for(int index = 0; index < kids.ltffkk.Count; index++)
				{
					kytcwx kid = AsDictionary(kids.ltffkk[index]);
					if(kid != null)
					{
						if(IsEmpty(kid))
						{
							// The index is decremented after removal so the item that slides into
							// this slot is not skipped. For example, with [empty, full], the empty
							// item is removed, the loop checks full at index 0, and the count of 1
							// then collapses the entry to full.
							kids.ltffkk.RemoveAt(index--);
						}
					}
				}
				if(kids.ltffkk.Count == 1)
				{
					// A single survivor replaces the list itself, and an empty list removes the
					// entry.
					qbsvpf[kytdko.bpqyoa("", 57838)] = kids.ltffkk[0];
				}
				else if(kids.ltffkk.Count == 0)
				{
					qbsvpf.Remove(kytdko.bpqyoa("", 57838));
				}
			}
			else
			{
				kytcwx kid = AsDictionary(value);
				// A single value that resolves to an empty dictionary removes the entry. Values
				// that do not resolve to a dictionary are kept.
				if(kid != null && IsEmpty(kid))
				{
					qbsvpf.Remove(kytdko.bpqyoa("", 57838));
				}
			}
		}

		// replaces a list holding a single item by that item
		private void CollapseSingleKid()
		{
			kytcwq kids = qbsvpf[kytdko.bpqyoa("", 60687)] as kytcwq;
			if(kids != null)
			{
				if(kids.ltffkk.Count == 1)
				{
					qbsvpf[kytdko.bpqyoa("", 60687)] = kids.ltffkk[0];
				}
			}
		}

		// yields the kid dictionaries, whether stored as a list or as a single value
		internal static IEnumerable<kytcwx> fieqet(kytcwx.ehraiw dictionary)
		{
			if(dictionary == null)
			{
				// A null dictionary yields nothing instead of throwing.
				yield break;
			}
			kytcxe value = dictionary.xsttlm(kytdko.bpqyoa("", 59472));
			kytcwq kids = value as kytcwq;
			if(kids != null)
			{
				foreach(kytcxe item in kids)
				{
					kytcwx kid = AsDictionary(item);
					// Items that do not resolve to a dictionary are skipped silently.
					if(kid != null)
					{
						yield return kid;
					}
				}
			}
			else
			{
				kytcwx kid = AsDictionary(value);
				if(kid != null)
				{
					yield return kid;
				}
			}
		}

		/// <summary>
		/// Collapsing runs before culling, and the cleanup recurses only after this level is tidy,
		/// so kids are visited as they will finally be stored.
		/// </summary>
		internal override void wsuogy()
		{
			CollapseSingleKid();
			CullKids();
			foreach(var kid in fieqet(qbsvpf))
			{
				kid.wsuogy();
			}
		}
		/// <summary>
		/// The first read creates and stores a kytcyn kid. Later reads return that same kid, or the
		/// first kytcyn already in the list.
		/// </summary>
		public kytcyn vybpyc
		{
			get
			{
				return GetOrAddKid<kytcyn>();
			}
		}
		public kytcyh vybpyb
		{
			get
			{
				return GetOrAddKid<kytcyh>();
			}
		}
	/// <summary>
	/// Maps each key name to kytcwb flags. Only /Type also carries a fixed value, StructElem,
	/// through aeyuwk.
	/// </summary>
	internal class mcanqt : kytcwn
	{
		[kytcwb(kytcwa.epynpd | kytcwa.epynpf)] public const string hepsgh = "/A";

		[kytcwb(kytcwa.epynog | kytcwa.epynoj | kytcwa.epynon | kytcwa.epynpf)] public const string hepsiq = "/ActualText";

		[kytcwb(kytcwa.epynog | kytcwa.epynoj | kytcwa.epynon | kytcwa.epynpf)] public const string hepsir = "/Alt";

		[kytcwb(kytcwa.epynpd | kytcwa.epynpf)] public const string hepsgi = "/C";

		[kytcwb(kytcwa.epynog | kytcwa.epynoj | kytcwa.epynon | kytcwa.epynpf)] public const string hepsis = "/E";

		[kytcwb(kytcwa.epynoh | kytcwa.epynoj | kytcwa.epynon | kytcwa.epynpf)] public const string hepsha = "/ID";

		[kytcwb(kytcwa.epynpd | kytcwa.epynpf)] public const string hepsit = "/K";

		[kytcwb(kytcwa.epynog | kytcwa.epynoj | kytcwa.epynon | kytcwa.epynpf)] public const string hepsiu = "/Lang";

		[kytcwb(kytcwa.epynog | kytcwa.epynon | kytcwa.epynpg)] public const string hepsiv = "/P";

		[kytcwb(kytcwa.epynog | kytcwa.epynon | kytcwa.epynpf)] public const string hepsij = "/Pg";

		[kytcwb(kytcwa.epynog | kytcwa.epynpg)] public const string hepsiw = "/S";

		[kytcwb(kytcwa.epynog | kytcwa.epynoj | kytcwa.epynon | kytcwa.epynpf)] public const string hepsix = "/T";

		[kytcwb(kytcwa.epynog | kytcwa.epynpf, aeyuwk = "StructElem")] public const string hepsgc = "/Type";
	}
	}
}
