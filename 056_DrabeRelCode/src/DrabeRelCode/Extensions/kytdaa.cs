/*
 * Resolves filter names to shared codec instances and applies them to data. fkstmb maps a name,
 * optionally prefixed, to one of four lazily created codecs. It returns null for names that are
 * recognized but have no codec, and throws for anything else. The decode helpers (fkstls, fkstlu,
 * fkstlv, fkstlw, fkstlx) and encode helpers (fkstly, fkstlz, fkstma) all go through it and return
 * null when no codec exists. For a filter list, decoding applies the entries front to back and
 * encoding applies them back to front, so encoding undoes a decode chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class kytdaa
	{
		/// <summary>
		/// Each codec property creates its instance on first access and caches it in a static
		/// field, so callers share one object per codec type.
		/// </summary>
		public static kytczw wtnruw
		{
			get
			{
				kytczw result;
				if ((result = kytdaa.firstCodec) == null)
				{
					result = (kytdaa.firstCodec = new kytczw());
				}
				return result;
			}
		}

		public static kytczx wtnrux
		{
			get
			{
				kytczx result;
				if ((result = kytdaa.hexCodec) == null)
				{
					result = (kytdaa.hexCodec = new kytczx());
				}
				return result;
			}
		}

		public static kytdab wtnruy
		{
			get
			{
				kytdab result;
				if ((result = kytdaa.thirdCodec) == null)
				{
					result = (kytdaa.thirdCodec = new kytdab());
				}
				return result;
			}
		}

		public static kytdac wtnruz
		{
			get
			{
				kytdac result;
				if ((result = kytdaa.fourthCodec) == null)
				{
					result = (kytdaa.fourthCodec = new kytdac());
				}
				return result;
			}
		}

		public static byte[] fkstls(byte[] data, string filterName)
		{
			kytczz codec = kytdaa.fkstmb(filterName);
			return (codec != null) ? codec.ykbwnq(data, null) : null;
		}

		public static byte[] fkstlt(byte[] data, kytcxe filter)
		{
			return kytdaa.fkstlv(data, filter, null);
		}

		public static byte[] fkstlu(byte[] data, string filterName, kytczy parameters)
		{
			kytczz codec = kytdaa.fkstmb(filterName);
			return (codec != null) ? codec.ykbwnq(data, parameters) : null;
		}

		public static byte[] fkstlv(byte[] data, kytcxe filter, kytczy parameters)
		{
			// A single filter is looked up by its ToString text. A filter list is handled by
			// recursion, and each step's output becomes the next step's input.
			if (filter is kytcxh)
			{
				kytczz codec = kytdaa.fkstmb(filter.ToString());
				return (codec != null) ? codec.ykbwnq(data, parameters) : null;
			}
			// Any other filter type yields null rather than an exception.
			if (!(filter is kytcwq))
			{
				return null;
			}
			foreach (kytcxe item in (kytcwq)filter)
			{
				data = kytdaa.fkstlv(data, item, parameters);
			}
			return data;
		}

		public static string fkstlw(byte[] data, string filterName)
		{
			kytczz codec = kytdaa.fkstmb(filterName);
			return (codec != null) ? codec.eimdox(data, null) : null;
		}

		public static string fkstlx(byte[] data, string filterName, kytczy parameters)
		{
			kytczz codec = kytdaa.fkstmb(filterName);
			return (codec != null) ? codec.eimdox(data, parameters) : null;
		}

		public static byte[] fkstly(byte[] data, string filterName)
		{
			kytczz codec = kytdaa.fkstmb(filterName);
			return (codec != null) ? codec.ykbwnr(data) : null;
		}

		public static byte[] fkstlz(string text, string filterName)
		{
			kytczz codec = kytdaa.fkstmb(filterName);
			return (codec != null) ? codec.ykbwnr(text) : null;
		}

		public static byte[] fkstma(byte[] data, kytcxe filter)
		{
			if (filter is kytcxh)
			{
				kytczz codec = kytdaa.fkstmb(filter.ToString());
				return (codec != null) ? codec.ykbwnr(data) : null;
			}
			if (!(filter is kytcwq))
			{
				return null;
			}
			// Entries are walked in reverse so the last decode step is undone first.
			foreach (kytcxe item in Enumerable.Reverse<kytcxe>((IEnumerable<kytcxe>)(kytcwq)filter))
			{
				data = kytdaa.fkstma(data, item);
			}
			return data;
		}

		public static kytczz fkstmb(string filterName)
		{
			// A leading prefix is removed before comparison, so prefixed and bare names resolve
			// alike.
			if (filterName.StartsWith(kytdko.bpqyoa("", 62133)))
			{
				filterName = filterName.Substring(kytdkl.bpqynq(2));
			}
			if (filterName == kytdko.bpqyoa("", 62717) || filterName == kytdko.bpqyoa("", 60989))
			{
				return kytdaa.wtnrux;
			}
			if (filterName == kytdko.bpqyoa("", 61760) || filterName == kytdko.bpqyoa("", 57959))
			{
				return kytdaa.wtnruw;
			}
			if (filterName == kytdko.bpqyoa("", 57600) || filterName == kytdko.bpqyoa("", 60506))
			{
				return kytdaa.wtnruz;
			}
			if (filterName == kytdko.bpqyoa("", 59553) || filterName == kytdko.bpqyoa("", 62582))
			{
				return kytdaa.wtnruy;
			}
			// These names are known but have no codec here; returning null lets callers pass null
			// back instead of throwing.
			if (filterName == kytdko.bpqyoa("", 60756) || filterName == kytdko.bpqyoa("", 57844) || filterName == kytdko.bpqyoa("", 59862) || filterName == kytdko.bpqyoa("", 59809) || filterName == kytdko.bpqyoa("", 58420) || filterName == kytdko.bpqyoa("", 63340))
			{
				return null;
			}
			// Any unrecognized name ends in a NotImplementedException whose message includes the
			// name.
			throw new NotImplementedException(kytdko.bpqyoa("", 60664) + filterName);
		}

		private static kytczw firstCodec;

		private static kytczx hexCodec;

		private static kytdab thirdCodec;

		private static kytdac fourthCodec;
	}
}
