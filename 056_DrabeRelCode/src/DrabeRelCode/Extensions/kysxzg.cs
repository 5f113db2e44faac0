/*
 * Keeps one record per string key, holding a license or an exception, and counts how often each
 * name/value pair is reported against that key. Update sorts observer reports by source type into
 * one of three per-record tables and drops reports for keys without a record. Every access to the
 * record table happens under one lock.
 */
using System;
using System.Collections.Generic;
using Torsavex.Licensing;
using System.Collections.ObjectModel;
using System.Text;

namespace DrabeRelCode.Extensions
{
	internal sealed class kysxzg : kysxzf, IObjectListener
	{
		private object syncRoot;

		private Dictionary<string, kysxzj> entries;

		public IEnumerable<kysxzj> tocegj
		{
			get
			{
				lock (syncRoot)
				{
					// Copies the records under the lock, giving callers a snapshot that later
					// additions do not change.
					return new ReadOnlyCollection<kysxzj>(new List<kysxzj>(entries.Values));
				}
			}
		}

		public kysxzg()
		{
			syncRoot = new object();
			entries = new Dictionary<string, kysxzj>();
		}

		public void enayqu(string key, ILicense license)
		{
			if (license == null)
			{
				return;
			}
			lock (syncRoot)
			{
				// The first license or error stored for a key wins, and later calls for that key
				// are ignored.
				if (entries.ContainsKey(key))
				{
					return;
				}
				kysxzj entry = new kysxzj();
				entry.ymsutn = license;
				entries.Add(key, entry);
			}
		}

		public void enayqv(string key, Exception error)
		{
			if (error == null)
			{
				return;
			}
			lock (syncRoot)
			{
				if (entries.ContainsKey(key))
				{
					return;
				}
				kysxzj entry = new kysxzj();
				entry.ymsuto = error;
				entries.Add(key, entry);
			}
		}

		public void Update(IObservableObject source, params object[] args)
		{
			// Reports without the expected argument count are ignored; the key is read from the
			// slot that kytdkl.bpqynq(9) gives.
			if (args.Length != kytdkl.bpqynq(20))
			{
				return;
			}
			string name = (string)args[0];
			string value = (string)args[1];
			string key = (string)args[kytdkl.bpqynq(9)];
			// Other source types are ignored.
			if (source is Field)
			{
				RecordFieldUse(key, name, value);
				return;
			}
			if (source is Feature)
			{
				RecordFeatureUse(key, name, value);
				return;
			}
			if (source is Restriction)
			{
				RecordRestrictionUse(key, name, value);
			}
		}

		private void RecordFieldUse(string key, string name, string value)
		{
			lock (syncRoot)
			{
				kysxzj entry = FindEntry(key);
				if (entry == null)
				{
					return;
				}
				// Each distinct name/value pair gets its own counter, created on its first report
				// and incremented on every report.
				kysxzi usageKey = new kysxzi(name, value);
				kysxzh usage;
				if (!entry.ymsutq.TryGetValue(usageKey, out usage))
				{
					usage = new kysxzh(usageKey.ywawsm, usageKey.ywawsn);
					entry.ymsutq.Add(usageKey, usage);
				}
				usage.icbvxp();
			}
		}

		private void RecordFeatureUse(string key, string name, string value)
		{
			lock (syncRoot)
			{
				kysxzj entry = FindEntry(key);
				if (entry == null)
				{
					return;
				}
				kysxzi usageKey = new kysxzi(name, value);
				kysxzh usage;
				if (!entry.ymsutp.TryGetValue(usageKey, out usage))
				{
					usage = new kysxzh(usageKey.ywawsm, usageKey.ywawsn);
					entry.ymsutp.Add(usageKey, usage);
				}
				usage.icbvxp();
			}
		}

		private void RecordRestrictionUse(string key, string name, string value)
		{
			lock (syncRoot)
			{
				kysxzj entry = FindEntry(key);
				if (entry == null)
				{
					return;
				}
				kysxzi usageKey = new kysxzi(name, value);
				kysxzh usage;
				if (!entry.ymsutr.TryGetValue(usageKey, out usage))
				{
					usage = new kysxzh(usageKey.ywawsm, usageKey.ywawsn);
					entry.ymsutr.Add(usageKey, usage);
				}
				usage.icbvxp();
			}
		}

		private kysxzj FindEntry(string key)
		{
			// A null key means there is no record.
			if (key == null)
			{
				return null;
			}
			kysxzj entry;
			if (entries.TryGetValue(key, out entry))
			{
				return entry;
			}
			return null;
		}

		/// <summary>
		/// Empty or null text yields an empty string; otherwise the UTF-8 bytes go through a kysybd
		/// and its xdbmrd result is Base64-encoded.
		/// </summary>
		public string enayqt(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}
			kysybd hash = new kysybd(0);
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			hash.fljvqt(bytes, 0, bytes.Length);
			return Convert.ToBase64String(hash.xdbmrd);
		}
	}
}
