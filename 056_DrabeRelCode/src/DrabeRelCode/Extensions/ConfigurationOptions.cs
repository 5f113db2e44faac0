namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Switchable options kept as bits in one flag word on the owner's shared settings, so every
	/// instance built on the same owner reads and writes the same state.
	/// </summary>
	internal sealed class ConfigurationOptions
	{
		private readonly wcrmam owner;

		private wcrmce mode;

		internal bool enabled;

		/// <summary>
		/// Read again on every access rather than cached, so a settings object replaced on the
		/// owner is picked up.
		/// </summary>
		internal wcrmcl Settings
		{
			get
			{
				return owner.csaqpl.xqskhd;
			}
		}

		public wcrmce Mode
		{
			get
			{
				return mode;
			}
			set
			{
				mode = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return enabled;
			}
		}

		public string PrimaryValue
		{
			set
			{
				Settings.hoshte = value;
			}
		}

		public string SecondaryValue
		{
			set
			{
				Settings.hoshtf = value;
			}
		}

		public bool Option1
		{
			get
			{
				// Compares the masked flag word as unsigned, so a set high bit still counts as on
				// and does not read as a negative number.
				return ((uint)((int)Settings.hoshtc & wcrmye.sqfrgc(10)) > (uint)wcrmye.sqfrgc(3));
			}
			set
			{
				// Read, change and write back the whole word so that flags owned by the other
				// options are kept.
				var flags = (int)Settings.hoshtc;
				if (value)
				{
					flags = flags | wcrmye.sqfrgc(10);
				}
				else
				{
					flags = flags & wcrmye.sqfrgc(178);
				}
				// Cast back to the flag type because the bit operations above work on int.
				Settings.hoshtc = (wcrmcf)flags;
			}
		}

		public bool Option2
		{
			get
			{
				return ((uint)((int)Settings.hoshtc & wcrmye.sqfrgc(4)) > (uint)wcrmye.sqfrgc(3));
			}
			set
			{
				var flags = (int)Settings.hoshtc;
				if (value)
				{
					flags = flags | wcrmye.sqfrgc(4);
				}
				else
				{
					flags = flags & wcrmye.sqfrgc(204);
				}
				Settings.hoshtc = (wcrmcf)flags;
			}
		}

		public bool Option3
		{
			get
			{
				return ((uint)((int)Settings.hoshtc & wcrmye.sqfrgc(74)) > (uint)wcrmye.sqfrgc(3));
			}
			set
			{
				var flags = (int)Settings.hoshtc;
				if (value)
				{
					flags = flags | wcrmye.sqfrgc(74);
				}
				else
				{
					flags = flags & wcrmye.sqfrgc(3385);
				}
				Settings.hoshtc = (wcrmcf)flags;
			}
		}

		public bool Option4
		{
			get
			{
				return ((uint)((int)Settings.hoshtc & wcrmye.sqfrgc(75)) > (uint)wcrmye.sqfrgc(3));
			}
			set
			{
				var flags = (int)Settings.hoshtc;
				if (value)
				{
					flags = flags | wcrmye.sqfrgc(75);
				}
				else
				{
					flags = flags & wcrmye.sqfrgc(2226);
				}
				Settings.hoshtc = (wcrmcf)flags;
			}
		}

		public bool Option5
		{
			get
			{
				return ((uint)((int)Settings.hoshtc & wcrmye.sqfrgc(17)) > (uint)wcrmye.sqfrgc(3));
			}
			set
			{
				var flags = (int)Settings.hoshtc;
				if (value)
				{
					flags = flags | wcrmye.sqfrgc(17);
				}
				else
				{
					flags = flags & wcrmye.sqfrgc(3386);
				}
				Settings.hoshtc = (wcrmcf)flags;
			}
		}

		public bool Option6
		{
			get
			{
				return ((uint)((int)Settings.hoshtc & wcrmye.sqfrgc(52)) > (uint)wcrmye.sqfrgc(3));
			}
			set
			{
				var flags = (int)Settings.hoshtc;
				if (value)
				{
					flags = flags | wcrmye.sqfrgc(52);
				}
				else
				{
					flags = flags & wcrmye.sqfrgc(2413);
				}
				Settings.hoshtc = (wcrmcf)flags;
			}
		}

		public bool Option7
		{
			get
			{
				return ((uint)((int)Settings.hoshtc & wcrmye.sqfrgc(53)) > (uint)wcrmye.sqfrgc(3));
			}
			set
			{
				var flags = (int)Settings.hoshtc;
				if (value)
				{
					flags = flags | wcrmye.sqfrgc(53);
				}
				else
				{
					flags = flags & wcrmye.sqfrgc(2371);
				}
				Settings.hoshtc = (wcrmcf)flags;
			}
		}

		public bool Option8
		{
			get
			{
				return ((uint)((int)Settings.hoshtc & wcrmye.sqfrgc(59)) > (uint)wcrmye.sqfrgc(3));
			}
			set
			{
				var flags = (int)Settings.hoshtc;
				if (value)
				{
					flags = flags | wcrmye.sqfrgc(59);
				}
				else
				{
					flags = flags & wcrmye.sqfrgc(3387);
				}
				Settings.hoshtc = (wcrmcf)flags;
			}
		}

		internal ConfigurationOptions(wcrmam owner)
		{
			// The result is taken from the same helper that Validate uses for its return values.
			enabled = (wcrmye.sqfrgc(2) != 0);
			this.owner = owner;
		}

		/// <summary>
		/// Fills in message only on failure and leaves it untouched when the check passes.
		/// </summary>
		internal bool Validate(ref string message)
		{
			// Passes when no mode is chosen or either required value is filled in. A null or empty
			// string counts as missing.
			if (mode == 0
				|| !string.IsNullOrEmpty(Settings.csaqrg)
				|| !string.IsNullOrEmpty(Settings.csaqrf))
			{
				return wcrmye.sqfrgc(2) != 0;
			}
			message = wcrlyk.nlbshl;
			return wcrmye.sqfrgc(3) != 0;
		}
	}
}
