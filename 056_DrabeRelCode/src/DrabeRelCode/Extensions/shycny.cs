/*
 * Holds a named string value with an optional identifier and reports each property read to
 * registered shycjg listeners. Each getter calls wonvet with the name field and a second value,
 * and wonvet passes them and this instance to every listener's ruucxb. Setters change fields
 * silently.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
	internal sealed class shycny : shycjh
	{
		private List<shycjg> listeners = new List<shycjg>();

		private string identifier;

		private string name;

		private string value;

		public IEnumerable<shycjg> wxumyu => listeners;

		public string wxumyv
		{
			get
			{
				wonvet(name, shycxr.jhdhry(shyhme.dpdmfv("", 62285), shyhmb.dpdmfl(1406)));
				return identifier;
			}
			set
			{
				identifier = value;
			}
		}

		public string Name
		{
			get
			{
				wonvet(name, shycxr.jhdhry(shyhme.dpdmfv("", 61536), shyhmb.dpdmfl(1407)));
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string sxgyqq
		{
			get
			{
				wonvet(name, shycxr.jhdhry(shyhme.dpdmfv("", 59626), shyhmb.dpdmfl(1408)));
				return this.value;
			}
			set
			{
				// this.value is needed because the setter's implicit parameter, also named value,
				// hides the field.
				this.value = value;
			}
		}

		protected shycny()
		{
		}

		/// <summary>
		/// Both arguments must be non-null, while the one-argument overload leaves value null.
		/// </summary>
		public shycny(string itemName, string itemValue)
			: this()
		{
			if (itemName == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 59725), shyhmb.dpdmfl(1409)));
			}
			if (itemValue == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 58958), shyhmb.dpdmfl(1410)));
			}
			name = itemName;
			value = itemValue;
		}

		public shycny(string itemName)
			: this()
		{
			if (itemName == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 63363), shyhmb.dpdmfl(1411)));
			}
			name = itemName;
		}

		/// <summary>
		/// The three strings are copied but the listeners are not, so the copy starts with the
		/// empty list from the field initializer.
		/// </summary>
		public shycny(shycny other)
		{
			if (other == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 63139), shyhmb.dpdmfl(1412)));
			}
			identifier = other.identifier;
			name = other.name;
			value = other.value;
		}

		public void wonver(shycjg listener)
		{
			if (listener == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61668), shyhmb.dpdmfl(1413)));
			}
			// Duplicates are kept, so a listener added twice is notified twice per read.
			listeners.Add(listener);
		}

		public void wonves(shycjg listener)
		{
			if (listener == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 59922), shyhmb.dpdmfl(1414)));
			}
			listeners.Remove(listener);
		}

		public void wonvet(params object[] args)
		{
			// A listener that adds or removes listeners during this loop makes the enumerator
			// throw InvalidOperationException.
			foreach (shycjg listener in listeners)
			{
				listener.ruucxb(this, args);
			}
		}
	}
}
