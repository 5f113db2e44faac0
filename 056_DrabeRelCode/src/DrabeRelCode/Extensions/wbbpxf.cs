/*
 * Process-wide cache of font objects, held by one lazily created instance and keyed by strings
 * that wbbpxq derives from a name, a name and style, or a descriptor. Every lookup runs between
 * wbbqdt.eccxlq and wbbqdt.eccxls, the latter in a finally block so it runs even when creation
 * throws. On a miss, bunhsa builds a descriptor and goes through bunhsc, bunhsb builds from raw
 * bytes, and bunhsc constructs a wbbpxv directly.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbpxf
	{
		private static volatile wbbpxf instance;

		private readonly Dictionary<string, wbbpxq> cache;

		private wbbpxf()
		{
			cache = new Dictionary<string, wbbpxq>();
		}

		private static wbbpxv CreateFromData(string key, string name, byte[] data)
		{
			return new wbbpxv(key, name, data);
		}

		private static wbbpxf Instance
		{
			get
			{
				if (instance == null)
				{
					try
					{
						wbbqdt.eccxlq();
						// Checked again after eccxlq, so two callers that both saw null still
						// create only one instance.
						if (instance == null)
						{
							instance = new wbbpxf();
						}
					}
					finally
					{
						wbbqdt.eccxls();
					}
				}
				return instance;
			}
		}

		public static wbbpxq bunhsa(string name, wbbpzn style)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException(wbbqea.ivdtrb("", 63496));
			}
			string text = wbbpxq.vtbnwp(name, style);
			try
			{
				wbbqdt.eccxlq();
				wbbpxq value;
				if (!Instance.cache.TryGetValue(text, out value))
				{
					value = bunhsc(new wbbqax(name, wbbqdx.ivdtqu(99), style));
					// bunhsc may already have stored a value under this key, so the value is added
					// only when absent, avoiding the exception Dictionary.Add throws on a
					// duplicate key.
					if (!Instance.cache.ContainsKey(text))
					{
						Instance.cache.Add(text, value);
					}
					else
					{
						Instance.GetType();
					}
				}
				return value;
			}
			finally
			{
				wbbqdt.eccxls();
			}
		}

		public static wbbpxq bunhsb(string name, byte[] data)
		{
			string text = wbbpxq.vtbnwo(name);
			try
			{
				wbbqdt.eccxlq();
				wbbpxq value;
				if (!Instance.cache.TryGetValue(text, out value))
				{
					value = CreateFromData(text, name, data);
					Instance.cache.Add(text, value);
				}
				return value;
			}
			finally
			{
				wbbqdt.eccxls();
			}
		}

		public static wbbpxq bunhsc(wbbqax descriptor)
		{
			if (descriptor == null)
			{
				throw new ArgumentNullException(wbbqea.ivdtrb("", 61303));
			}
			string text = wbbpxq.vtbnwn(descriptor);
			try
			{
				wbbqdt.eccxlq();
				wbbpxq value;
				if (!Instance.cache.TryGetValue(text, out value))
				{
					value = new wbbpxv(text, descriptor);
					Instance.cache.Add(text, value);
				}
				return value;
			}
			finally
			{
				wbbqdt.eccxls();
			}
		}
	}
}
