/*
 * Builds seven strings in the same way as the other sections, passes them with one more string to
 * the inherited hqxalt, and stores the result on the ngncws member through xiqfwk under its own
 * key.
 */
namespace DrabeRelCode.Extensions;

internal sealed class SystemQuerySection(kysyae section) : kysxyt(section)
{
	public override void wugiif()
	{
		string[] array = new string[7]
		{
			kysykl.gknwmm(kytdko.bpqyoa("QxcE\0\b\0", 59258), kytdkl.bpqynq(879)),
			kysykl.gknwmm(kytdko.bpqyoa("QxcE\0\b\u000e\u001a\n", 58937), kytdkl.bpqynq(880)),
			kysykl.gknwmm(kytdko.bpqyoa("QxcE\0\b\u001e!$?\u001b\u0019 'ca\u0003<+\u0017>fn", 61580), kytdkl.bpqynq(881)),
			kysykl.gknwmm(kytdko.bpqyoa("QxcE\0\b\0'\u001a\u0010?2\u0016<<\u007f", 59515), kytdkl.bpqynq(882)),
			kysykl.gknwmm(kytdko.bpqyoa("QxcE\0\b\0'\u001a\u0010?2\u0016<<\u007f", 58131), kytdkl.bpqynq(883)),
			kysykl.gknwmm(kytdko.bpqyoa("QxcE\0\b\u0016\u0012<9$?\0\n$?\u001f\fv", 59774), kytdkl.bpqynq(884)),
			kysykl.gknwmm(kytdko.bpqyoa("Pj+\u000e\u0016<9$?\0\n$?\u001f\fv", 60178), kytdkl.bpqynq(885))
		};
		// As in ComponentQuerySection, the list is used only as input to hqxalt. Nothing here
		// inspects the result before it is stored.
		ngncws.xiqfwk(kysykl.gknwmm(kytdko.bpqyoa("Ch+\u000e\u0016<9$?\0\n$?\u001f\fv", 58681), kytdkl.bpqynq(886)), hqxalt(array, kysykl.gknwmm(kytdko.bpqyoa("\n*<\u0003~1.\f-,-:!", 59453), kytdkl.bpqynq(887))));
	}
}
