/*
 * Pairs an id with a byte payload, checking both on construction. It writes the pair to a stream
 * as the id followed by the payload. Reading goes back through the constructor, so stream data
 * gets the same checks.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions;

internal sealed class kysyxm
{
	private readonly int paxyjm;

	private readonly byte[] paxyjn;

	/// <summary>
	/// Passes only lengths strictly between 0 and the bound from kytdkl.bpqynq(75), so an empty
	/// payload is rejected.
	/// </summary>
	private static bool gvqvyx(int length)
	{
		if (0 < length)
		{
			return length < kytdkl.bpqynq(75);
		}
		return false;
	}

	public kysyxm(int id, byte[] data)
	{
		if (!kyszbb.eldsvy(id))
		{
			throw new ArgumentException(kytdko.bpqyoa("", 62671), kytdko.bpqyoa("", 62739));
		}
		if (data == null)
		{
			throw new ArgumentNullException(kytdko.bpqyoa("", 61751));
		}
		if (!gvqvyx(data.Length))
		{
			throw new ArgumentException(kytdko.bpqyoa("", 59585), kytdko.bpqyoa("", 61751));
		}
		paxyjm = id;
		// The array is stored by reference and not copied, so later changes by the caller or
		// through oopfpi show up here.
		paxyjn = data;
	}

	public int oopfph => paxyjm;

	public byte[] oopfpi => paxyjn;

	public void gvqvyy(Stream output)
	{
		kyszbb.eldsws(oopfph, output);
		kyszbb.eldsxe(oopfpi, output);
	}

	public static kysyxm gvqvyz(Stream input)
	{
		int id = kyszbb.eldsyl(input);
		byte[] data = kyszbb.eldsza(input, 1);
		return new kysyxm(id, data);
	}
}
