/*
 * Decodes an encoded key string, builds key parameters from its bytes, hashes the data, and passes
 * the hash, the signature and a second decoded key field to the verifier.
 */
namespace DrabeRelCode.Extensions;

internal sealed class shycik
{
	public shycik()
	{
	}

	public bool ebbhxw(string encodedKey, byte[] data, byte[] signature)
	{
		shycnr decoder = new shycnr();
		byte[] keyBytes = decoder.wrjikw(encodedKey);
		shycib keyInfo = shycic.tfcxqq(keyBytes);
		shycst keyParameters = new shycst(keyInfo.ugvkmp.tdpjvp(keyBytes), keyInfo.ugvkmq);
		shycsf verifier = new shycsf();
		verifier.uvoqxo(shyhmb.dpdmfl(3) != 0, keyParameters);
		shycth digest = new shycth();
		digest.uspeen(data, shyhmb.dpdmfl(3), data.Length);
		byte[] hash = new byte[shyhmb.dpdmfl(41)];
		digest.yiwnll(hash, shyhmb.dpdmfl(3));
		// ugvkmr goes through the same decoder as the key string, and the verifier's answer is
		// returned unchanged.
		return verifier.uvoqxq(hash, new shycpc(decoder.wrjikw(keyInfo.ugvkmr)), new shycpc(signature));
	}
}
