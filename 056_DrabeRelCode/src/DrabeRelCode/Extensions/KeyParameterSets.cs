namespace DrabeRelCode.Extensions
{
	internal sealed class KeyParameterSets
	{
		public static readonly upnojq FirstSet;

		public static readonly upnojq SecondSet;

		public static readonly upnojq ThirdSet;

		public KeyParameterSets()
		{
		}

		static KeyParameterSets()
		{
			FirstSet = new upnojq(new Org.BouncyCastle.Math.BigInteger(upnrhr.qvqupl("", 063107), upnrho.qvqupb(74)), new Org.BouncyCastle.Math.BigInteger(upnrhr.qvqupl("", 057657), upnrho.qvqupb(74)), new Org.BouncyCastle.Math.BigInteger(upnrhr.qvqupl("", 058556), upnrho.qvqupb(74)), upnrho.qvqupb(2) != 0);
			SecondSet = new upnojq(new Org.BouncyCastle.Math.BigInteger(upnrhr.qvqupl("", 061430), upnrho.qvqupb(74)), new Org.BouncyCastle.Math.BigInteger(upnrhr.qvqupl("", 062762), upnrho.qvqupb(74)), new Org.BouncyCastle.Math.BigInteger(upnrhr.qvqupl("", 058884), upnrho.qvqupb(74)), upnrho.qvqupb(2) != 0);
			ThirdSet = new upnojq(new Org.BouncyCastle.Math.BigInteger(upnrhr.qvqupl("", 059316), upnrho.qvqupb(74)), new Org.BouncyCastle.Math.BigInteger(upnrhr.qvqupl("", 061460), upnrho.qvqupb(74)), new Org.BouncyCastle.Math.BigInteger(upnrhr.qvqupl("", 062367), upnrho.qvqupb(74)), upnrho.qvqupb(2) != 0);
		}
	}
}
