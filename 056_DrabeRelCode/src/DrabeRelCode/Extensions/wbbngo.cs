/*
 * Holds a derived key passed through wbblwq.bvnxvn, plus its parameters. Each ljvjaq call builds a
 * fresh MAC from the parameters' algorithm and keys it with that key.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class wbbngo : wbbmlh
	{
		protected readonly wbbodr parameters;
		private readonly byte[] key;

		public wbbngo(byte[] key, wbbodr parameters)
		{
			this.key = wbblwq.bvnxvn(key);
			this.parameters = parameters;
		}

		public object hlnrgk
		{
			get
			{
				return new wbbnrm(wbbodj.qmkivw, parameters);
			}
		}

		public wbbmln ljvjaq()
		{
			wbbmlf mac = wbbmbj.nvjvtv(parameters.kgbbxx.lhjrpd);
			mac.yefwoq(new wbbmwb(key));
			return new wbbngn(mac);
		}
	}
}
