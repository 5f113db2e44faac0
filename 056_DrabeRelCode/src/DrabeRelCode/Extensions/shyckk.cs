/*
 * Collector that writes facts about the running process into the shared shycms. It writes two
 * values from a shycix when one is registered in shycjt.bakvqr, whether the process is 64-bit,
 * whether a debugger is attached, and a value that shycmx.kmynqp derives from the current Process
 * using options.cfqctc.
 */
using System;
using System.Diagnostics;

namespace DrabeRelCode.Extensions;

internal sealed class shyckk : shyckl
{
	private shyckx options;

	public shyckk(shycms data, shyckx settings)
		: base(data)
	{
		options = settings;
	}

	public override void yuxlrg()
	{
		shycix overrides = shycjt.bakvqr.rurofl(typeof(shycix)) as shycix;
		// With no shycix registered, both of its entries are skipped rather than written empty.
		if (!(overrides == null))
		{
			ulhotz.uciqru(shycxr.jhdhry(shyhme.dpdmfv("", 62358), shyhmb.dpdmfl(760)), overrides.wjaxsb);
			ulhotz.uciqru(shycxr.jhdhry(shyhme.dpdmfv("", 63123), shyhmb.dpdmfl(761)), overrides.wjaxsc);
		}
		ulhotz.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 58698), shyhmb.dpdmfl(369)), Environment.Is64BitProcess);
		ulhotz.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 63216), shyhmb.dpdmfl(762)), Debugger.IsAttached);
		Process currentProcess = Process.GetCurrentProcess();
		ulhotz.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 62044), shyhmb.dpdmfl(763)), shycmx.kmynqp(currentProcess, options.cfqctc));
	}
}
