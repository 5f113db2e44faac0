/*
 * Publishes ten upnotm values taken from upnpaa fields, plus a Root value built from and2.andar
 * and two values derived from Root through qeamji.
 */
namespace DrabeRelCode.Extensions
{
	internal abstract class NameGroupB
	{
		protected NameGroupB()
		{
		}

		public static readonly upnotm Name1 = upnpaa.nofefo;

		public static readonly upnotm Name2 = upnpaa.nofefp;

		public static readonly upnotm Name3 = upnpaa.nofefq;

		public static readonly upnotm Name4 = upnpaa.nofefr;

		public static readonly upnotm Name5 = upnpaa.nofefs;

		public static readonly upnotm Name6 = upnpaa.nofeft;

		public static readonly upnotm Name7 = upnpaa.nofehd;

		public static readonly upnotm Name8 = upnpaa.nofehf;

		public static readonly upnotm Name9 = upnpaa.nofehg;

		public static readonly upnotm Name10 = upnpaa.nofehh;

		/// <summary>
		/// Static initializers run in declaration order, so Root must stay above RootChildA and
		/// RootChildB, or they would see it still at its default value.
		/// </summary>
		public static readonly upnotm Root = new upnotm(and2.andar);

		public static readonly upnotm RootChildA = Root.qeamji(and2.andap);

		public static readonly upnotm RootChildB = Root.qeamji(and2.andas);
	}
}
