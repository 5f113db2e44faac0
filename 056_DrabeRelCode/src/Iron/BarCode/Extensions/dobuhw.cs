/*
 * Holds a list of floats and a flag that can be serialized to JSON. Under opt-in serialization
 * only qjflgr and vbnsuq are written; vbnsup is not.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
namespace Iron.BarCode.Extensions;
[JsonObject(MemberSerialization.OptIn)]
internal class dobuhw : dobuhy
{
	private IReadOnlyList<float> values = new List<float>();
	private bool flag = dobuln.cqlxap(0) != 0;
	public IReadOnlyList<float> vbnsup
	{
		get
		{
			return values;
		}
		protected set
		{
			values = value;
		}
	}
	[JsonProperty]
	public float[] qjflgr
	{
		get
		{
			// A null list is serialized as null; otherwise a fresh array copy is returned.
			IReadOnlyList<float> result = vbnsup;
			if (result == null)
			{
				return null;
			}
			return result.ToArray();
		}
		protected set
		{
			vbnsup = value;
		}
	}
	[JsonProperty]
	public bool vbnsuq
	{
		get
		{
			return flag;
		}
		protected set
		{
			flag = value;
		}
	}
	[JsonConstructor]
	internal dobuhw()
	{
	}
	/// <summary>
	/// Copies the source values element by element, so later changes to the source list do not
	/// reach this instance.
	/// </summary>
	internal dobuhw(dobuhy source)
	{
		vbnsuq = source.vbnsuq;
		List<float> copy = new List<float>();
		foreach (float item in source.vbnsup)
		{
			copy.Add(item);
		}
		vbnsup = copy;
	}
}
