/*
 * Base for collectors that fill one shycms. Subclasses write their entries in yuxlrg, dtgphf turns
 * caught exceptions into shycms records, and dtgphe attaches those records to a target.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions;

internal abstract partial class shyckl : shyckp
{
	private shycms data;

	private readonly List<shycms> errors;

	public abstract void yuxlrg();

	public List<shycms> ulhoty => errors;

	public shycms ulhotz => data;

	public shyckl(shycms target)
	{
		data = target;
		errors = new List<shycms>();
	}

	protected void dtgphe(shycms target)
	{
		// An empty list writes nothing, so a target gets this entry only after something failed.
		if (ulhoty.Count != 0)
		{
			target.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 59419), shyhmb.dpdmfl(764)), ulhoty);
		}
	}

	protected void dtgphf(Exception exception)
	{
		try
		{
			// A failure while converting the exception is swallowed, so recording an error never
			// throws out of the collector.
			ulhoty.Add(shycmx.kmynqm(exception, false, true));
		}
		catch (Exception)
		{
		}
	}
}
