using System;
using System.Runtime.Versioning;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Class for parsing <see cref="TargetFrameworkAttribute"/> values.
	/// </summary>
	internal sealed partial class shycom
	{
		/// <summary>
		/// Gets or sets the identifier for the parser.
		/// </summary>
		private string bfbdsh;

        /// <summary>
        /// Gets or sets the version of the framework.
        /// </summary>
        private string bfbdsi;

		/// <summary>
		/// Gets or sets the profile of the framework.
		/// </summary>
		private string bfbdsj;

		/// <summary>
		/// Gets or sets the platform of the framework.
		/// </summary>
		private string bfbdsk;

        /// <summary>
        /// Gets or sets the cached display name value.
        /// </summary>
        private string bfbdsl;

		/// <summary>
		/// Gets or sets a flag that indicates whether a client profile is being used.
		/// </summary>
		private bool bfbdsm;

		/// <summary>
		/// Gets or sets a flag that indicates whether this is the portable library framework.
		/// </summary>
		private bool bfbdsn;

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		public string igigau
		{
			get
			{
				return bfbdsh;
			}
			set
			{
				bfbdsh = value;
				bfbdsl = default;
			}
		}

		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		public string igigav
		{
			get
			{
				return bfbdsi;
			}

			set
			{
				bfbdsi = value;
				bfbdsl = default;
			}
		}

		/// <summary>
		/// Gets or sets the profile.
		/// </summary>
		public string igigaw
		{
			get
			{
				return bfbdsj;
			}

			set
			{
				bfbdsj = value;
				bfbdsl = default;
			}
		}

		/// <summary>
		/// Gets or sets the platform.
		/// </summary>
		public string igigax
		{
			get
			{
				return bfbdsk;
			}

			set
			{
				bfbdsk = value;
				bfbdsl = default;
			}
		}

		/// <summary>
		/// Sets a flag that indicates whether a client profile is being used.
		/// </summary>
		public bool igigay
		{
			set
			{
				bfbdsm = value;
				bfbdsl = default;
			}
		}

		/// <summary>
		/// Sets a flag that indicates whether this is the portable profile.
		/// </summary>
		public bool igigaz
		{
			set
			{
				bfbdsn = value;
				bfbdsl = default;
			}
		}

		/// <summary>
		/// Parses the specified framework name.
		/// </summary>
		/// <param name="awz">Name of the framework.</param>
		/// <returns>The result of parsing the framework name.</returns>
		public static shycom gloitv(string awz)
		{
			if (awz == null)
			{
				throw new ArgumentNullException(axgsfv.ekqijq(60227));
			}

			if (awz.Length == 0)
			{
				throw new ArgumentException(axgsfv.ekqijq(60396));
			}

			shycom info = new shycom();
			string[] components = awz.Split(',');

			for (int i = 0; i < components.Length; i++)
			{
				string current = components[i].Trim();

				if (i == 0)
				{
                    info.igigau = current;
				}
				else
				{
					string[] subComponents = current.Split('=');

					if (subComponents.Length != 2)
					{
						throw new ArgumentException(axgsfv.ekqijq(61721));
					}

					string key = subComponents[0].ToLowerInvariant();

					if (key == axgsfv.ekqijq(63015))
					{
                        info.igigaw = subComponents[1];
					}
					else if (key == axgsfv.ekqijq(62602))
					{
						info.igigav = subComponents[1];
					}
					else if (key == axgsfv.ekqijq(61383))
					{
						info.igigav = subComponents[1];
					}
					else if (key == axgsfv.ekqijq(57920))
					{
						info.igigax = subComponents[1];
					}
					else if (key == axgsfv.ekqijq(62652))
					{
						string value = subComponents[1];
						info.igigay = axgsfv.ekqijq(58946).Equals(value, StringComparison.OrdinalIgnoreCase);
					}
					else if (key == axgsfv.ekqijq(61707))
					{
						string value = subComponents[1];
						info.igigaz = axgsfv.ekqijq(63341).Equals(value, StringComparison.OrdinalIgnoreCase);
					}
				}
			}

			return info;
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return igigba;
		}

        /// <summary>
        /// Initializes a new instance of the parser.
        /// </summary>
        internal shycom()
		{
		}

        /// <summary>
        /// Initializes a new instance of the parser.
        /// </summary>
        /// <param name="axa">The identifier.</param>
        /// <exception cref="ArgumentNullException"><paramref name="axa"/> is <strong>null</strong>.</exception>
        public shycom(string axa)
		{
			if (axa == null)
			{
				throw new ArgumentNullException(axgsfv.ekqijq(59480));
			}

			bfbdsh = axa;
		}

        /// <summary>
        /// Initializes a new instance of the parser.
        /// </summary>
        /// <param name="axb">The identifier.</param>
        /// <param name="axc">The profile.</param>
        /// <exception cref="ArgumentNullException"><paramref name="axb"/> is <strong>null</strong>.</exception>
        public shycom(string axb, string axc)
		{
			if (axb == null)
			{
				throw new ArgumentNullException(axgsfv.ekqijq(59196));
			}

			bfbdsh = axb;
			bfbdsj = axc;
		}
	}
}
