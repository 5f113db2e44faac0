/*
 * Collector built the same way as shyckm, but with fourteen string keys. It hands them together
 * with one further string to dtgphh and stores the result in the shycms through uciqrr under a
 * single key.
 */
namespace DrabeRelCode.Extensions;

internal sealed class shyckn : shyckl
{
	public shyckn(shycms data)
		: base(data)
	{
	}

	public override void yuxlrg()
	{
		// The list is larger here than the eight in shyckm, but dtgphh takes the whole array, so
		// the same call works for either length.
		string[] obj = new string[14]
		{
			shycxr.jhdhry(shyhme.dpdmfv("", 63130), shyhmb.dpdmfl(778)),
			shycxr.jhdhry(shyhme.dpdmfv("", 58678), shyhmb.dpdmfl(779)),
			shycxr.jhdhry(shyhme.dpdmfv("", 61664), shyhmb.dpdmfl(780)),
			shycxr.jhdhry(shyhme.dpdmfv("", 59547), shyhmb.dpdmfl(781)),
			shycxr.jhdhry(shyhme.dpdmfv("", 62802), shyhmb.dpdmfl(782)),
			shycxr.jhdhry(shyhme.dpdmfv("", 59377), shyhmb.dpdmfl(783)),
			shycxr.jhdhry(shyhme.dpdmfv("", 60011), shyhmb.dpdmfl(784)),
			shycxr.jhdhry(shyhme.dpdmfv("", 59018), shyhmb.dpdmfl(785)),
			shycxr.jhdhry(shyhme.dpdmfv("", 60822), shyhmb.dpdmfl(786)),
			shycxr.jhdhry(shyhme.dpdmfv("", 62608), shyhmb.dpdmfl(787)),
			shycxr.jhdhry(shyhme.dpdmfv("", 57947), shyhmb.dpdmfl(788)),
			shycxr.jhdhry(shyhme.dpdmfv("", 62777), shyhmb.dpdmfl(789)),
			shycxr.jhdhry(shyhme.dpdmfv("", 62060), shyhmb.dpdmfl(790)),
			shycxr.jhdhry(shyhme.dpdmfv("", 59148), shyhmb.dpdmfl(791))
		};
		// This is the only write this collector makes. A change to the key list changes only what
		// dtgphh receives, not the key the result is stored under.
		ulhotz.uciqrr(shycxr.jhdhry(shyhme.dpdmfv("", 58322), shyhmb.dpdmfl(792)), dtgphh(obj, shycxr.jhdhry(shyhme.dpdmfv("", 57391), shyhmb.dpdmfl(793))));
	}
}
