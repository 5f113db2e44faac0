/*
 * Holds two settable boolean switches whose starting values are set by the constructor.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class ExtensionSwitches
	{
		public ExtensionSwitches()
		{
			// Each switch gets its own separate sqfrgc(2) call and is true when that call returns
			// nonzero.
			Switch1 = wcrmye.sqfrgc(2) != 0;
			Switch2 = (wcrmye.sqfrgc(2) != 0);
		}

		public bool Switch1
		{
			get
			{
				return this.switch1;
			}
			set
			{
				this.switch1 = value;
			}
		}

		public bool Switch2
		{
			get
			{
				return this.switch2;
			}
			set
			{
				this.switch2 = value;
			}
		}

		private bool switch1;

		private bool switch2;
	}
}
