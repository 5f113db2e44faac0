/*
 * Collector that passes eight fixed string keys and one further string to dtgphh. It stores the
 * result in the shycms through uciqrr under a single key.
 */
namespace DrabeRelCode.Extensions;

internal sealed class shyckm : shyckl
{
	public shyckm(shycms data)
		: base(data)
	{
	}

	public override void yuxlrg()
	{
		string[] source = new string[8]
		{
			shycxr.jhdhry(shyhme.dpdmfv("", 62402), shyhmb.dpdmfl(768)),
			shycxr.jhdhry(shyhme.dpdmfv("", 61981), shyhmb.dpdmfl(769)),
			shycxr.jhdhry(shyhme.dpdmfv("", 60180), shyhmb.dpdmfl(770)),
			shycxr.jhdhry(shyhme.dpdmfv("", 58067), shyhmb.dpdmfl(771)),
			shycxr.jhdhry(shyhme.dpdmfv("", 60243), shyhmb.dpdmfl(772)),
			shycxr.jhdhry(shyhme.dpdmfv("", 59969), shyhmb.dpdmfl(773)),
			shycxr.jhdhry(shyhme.dpdmfv("", 58784), shyhmb.dpdmfl(774)),
			shycxr.jhdhry(shyhme.dpdmfv("", 63167), shyhmb.dpdmfl(775))
		};
		// The result of dtgphh is the only entry this collector writes, so every one of the eight
		// keys ends up under that one key.
		ulhotz.uciqrr(shycxr.jhdhry(shyhme.dpdmfv("", 57719), shyhmb.dpdmfl(776)), dtgphh(source, shycxr.jhdhry(shyhme.dpdmfv("", 59271), shyhmb.dpdmfl(777))));
	}
}
