/*
 * Generates a key pair. yajxkq must run first to store the parameters, since yajxkr reads that
 * field. yajxkr draws random private values until one passes three checks, derives the public
 * value from the domain and returns both keys.
 */
using System;
using Org.BouncyCastle.Math;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbnap : wbbmkl
	{
		private wbbmvn keyParameters;

		public void yajxkq(wbbmlu parameters)
		{
			if (parameters is wbbmvn) {
				keyParameters = (wbbmvn)parameters;
				return;
			}
			// Other parameter types keep only their random source, and the domain is taken from
			// wbboab.dkahwm.
			wbbmvn defaultParameters = new wbbmvn(parameters.knvrfs, wbboab.dkahwm);
			keyParameters = defaultParameters;
		}

		public wbbmjz yajxkr()
		{
			wbbmbo random = keyParameters.knvrfs;
			wbbmvp domain = keyParameters.bfvnyf;
			BigInteger order = domain.yrixtz;
			int minWeight = wbbqdx.ivdtqr(54);
			BigInteger privateValue;
			// Redraws until the sign, the vfycld comparison with the order and the hdqkok weight
			// all pass.
			do {
				privateValue = new BigInteger(wbbqdx.ivdtqr(17), (Random)random);
			}
			while (privateValue.SignValue < wbbqdx.ivdtqr(2)
				|| privateValue.vfycld(order) >= wbbqdx.ivdtqr(3)
				|| wbbmfc.hdqkok(privateValue) < minWeight);
			BigInteger generator = domain.yrixty;
			BigInteger publicPoint = domain.yrixua.vfycly(privateValue, generator);
			// A non-null bfvnyg replaces the domain attached to both keys.
			if (keyParameters.bfvnyg != null) {
				return new wbbmjz(new wbbmvr(publicPoint, keyParameters.bfvnyg), new wbbmvq(privateValue, keyParameters.bfvnyg));
			}
			return new wbbmjz(new wbbmvr(publicPoint, domain), new wbbmvq(privateValue, domain));
		}
	}
}
