/*
 * Value struct of three constants and five numeric fields; chuead returns shyhmb.dpdmfl(74) when
 * flag is set, else shyhmb.dpdmfl(4).
 */
namespace DrabeRelCode.Extensions
{
	internal struct shydbv
	{
		public const int hxqdci = 2;
		public const int hxqdcj = 2;
		public const int hxqdck = 4;
	
		public short hxqdcl;
		public short hxqdcm;
		public ulong hxqdcn;
		public short hxqdco;
		public short hxqdcp;
		
		
		public static int chuead(bool flag)
		{
			if(flag)
			{
				return shyhmb.dpdmfl(74);
			}
			else
			{
				return shyhmb.dpdmfl(4);
			}
		}
	}
}
