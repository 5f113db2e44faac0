/*
 * Holds a named item with an identifier, description, optional timestamp and two byte arrays, and
 * reports each property read to registered shycjg listeners. Every getter first calls wonvet with
 * the name field and a second computed value, and wonvet forwards those arguments and this
 * instance to each listener's ruucxb. Setters change fields without notifying anyone.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
	internal sealed class shycnx : shycjh
	{
		/// <summary>
		/// Every instance starts with its own empty list, including copies, because field
		/// initializers run for each constructor.
		/// </summary>
		private List<shycjg> listeners = new List<shycjg>();

		private string identifier;

		private string name;

		private string description;

		private DateTime? timestamp;

		private byte[] data;

		private byte[] extraData;

		public IEnumerable<shycjg> wxumyu => listeners;

		public string wxumyv
		{
			get
			{
				wonvet(name, shycxr.jhdhry(shyhme.dpdmfv("", 60533), shyhmb.dpdmfl(1395)));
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
				wonvet(name, shycxr.jhdhry(shyhme.dpdmfv("", 58496), shyhmb.dpdmfl(1396)));
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string ajnhnu
		{
			get
			{
				wonvet(name, shycxr.jhdhry(shyhme.dpdmfv("", 59637), shyhmb.dpdmfl(1397)));
				return description;
			}
			set
			{
				description = value;
			}
		}

		public DateTime? wxumyw
		{
			get
			{
				wonvet(name, shycxr.jhdhry(shyhme.dpdmfv("", 58167), shyhmb.dpdmfl(986)));
				return timestamp;
			}
			set
			{
				timestamp = value;
			}
		}

		public byte[] ajnhnv
		{
			get
			{
				wonvet(name, shycxr.jhdhry(shyhme.dpdmfv("", 60667), shyhmb.dpdmfl(1398)));
				return data;
			}
			set
			{
				data = value;
			}
		}

		public byte[] ajnhnw
		{
			get
			{
				wonvet(name, shycxr.jhdhry(shyhme.dpdmfv("", 57838), shyhmb.dpdmfl(1399)));
				return extraData;
			}
			set
			{
				extraData = value;
			}
		}

		protected shycnx()
		{
		}

		public shycnx(string itemName)
			: this()
		{
			if (itemName == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 60190), shyhmb.dpdmfl(1400)));
			}
			name = itemName;
		}

		public shycnx(string itemName, byte[] itemData)
			: this()
		{
			if (itemName == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 58043), shyhmb.dpdmfl(1401)));
			}
			if (itemData == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61524), shyhmb.dpdmfl(1402)));
			}
			name = itemName;
			// The caller's array reference is stored as is, so later changes to that array show
			// through ajnhnv.
			data = itemData;
		}

		/// <summary>
		/// Listeners of other are not carried over to the copy.
		/// </summary>
		public shycnx(shycnx other)
		{
			if (other == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 57952), shyhmb.dpdmfl(1403)));
			}
			identifier = other.identifier;
			name = other.name;
			description = other.description;
			timestamp = other.timestamp;
			// Null arrays stay null in the copy, and non-null ones are cloned so the copy and the
			// source never share a byte buffer.
			if (other.data != null)
			{
				data = (byte[])other.data.Clone();
			}
			if (other.extraData != null)
			{
				extraData = (byte[])other.extraData.Clone();
			}
		}

		public void wonver(shycjg listener)
		{
			if (listener == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 59401), shyhmb.dpdmfl(1404)));
			}
			// Duplicates are allowed, so a listener added twice is notified twice and needs two
			// wonves calls to be dropped.
			listeners.Add(listener);
		}

		public void wonves(shycjg listener)
		{
			if (listener == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 57402), shyhmb.dpdmfl(1405)));
			}
			// List.Remove drops only the first match and does nothing if the listener is absent.
			listeners.Remove(listener);
		}

		public void wonvet(params object[] args)
		{
			// Listeners run in registration order, and one that calls wonver or wonves during this
			// loop makes the enumerator throw InvalidOperationException.
			foreach (shycjg listener in listeners)
			{
				listener.ruucxb(this, args);
			}
		}
	}
}
