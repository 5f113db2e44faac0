using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace DrabeRelCode.Extensions
{
	[SuppressMessage("Microsoft.Performance", "CA1812")]
	internal sealed class shygoc : shygof
    {
		/// <summary>
		/// Initializes a <b>builder</b> instance of the <see cref="shygoc"/> class.
		/// </summary>
		internal shygoc()
		{
		}

		/// <summary>
		/// Initializes a <b>new</b> instance of the <see cref="shygoc"/> class and initializes its source element.
		/// </summary>
		/// <param name="airr">The source ason element.</param>
		internal shygoc(shygog airr)
			: base(airr)
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="shygoc"/> class and import
        /// an existing <b>collection</b> of properties.
        /// </summary>
        /// <param name="airs">The properties to import.</param>
        internal shygoc(shygof airs)
			: base(airs)
		{
		}

		/// <summary>
		/// Gets or sets a property associated with the specified name.
		/// </summary>
		/// <param name="key">The property name.</param>
		public shygob this[string key]
		{
			get
			{
				shygof a = this.qhavnh.rkkekq(key);
				if (a == null)
					return null;

				var prop = a as shygob;
				if (prop == null)
					prop = new shygob(a);

				return prop;
			}
			set
			{
				var value2 = value;
				if (value2 == null)
				{
					this.qhavnh.Remove(key);
					return;
				}

				vqooly.rocaft.pdtgbl(value);
				this.qhavnh.rkkelo(key, value2);
			}
		}

		/// <summary>
		/// Gets the typing element of a <see cref="shygof.ifvygb"/> collection as a <see cref="shygoc"/> instance,
		/// adding a new one when it is missing.
		/// </summary>
		/// <param name="airt">The input.</param>
		/// <returns>A <see cref="shygoc"/> instance</returns>
		internal static shygoc sandhr(shygof.ifvygb airt)
		{
			var stamp = airt.utpjde.vqooly.rocaft.lhladu;
			shygof existing = airt.rkkekq(stamp);
			if (existing == null)
			{
				var created = new shygoc();
				airt.Add(stamp, (shygom)created);

				airt.utpjde.vqooly.rocaft.pdtgbl(created);
				return created;
			}

			var prop = existing as shygoc;
			if (prop == null)
			{
				prop = new shygoc(existing);
			}
			return prop;
		}

		/// <summary>
		/// Removes the special typing element in a <see cref="shygof.ifvygb"/> collection.
		/// </summary>
		/// <param name="airu">The source.</param>
		internal static void sandhs(shygof.ifvygb airu)
		{
			airu.Remove(airu.utpjde.vqooly.rocaft.lhladu);
		}

		/// <summary>
		/// Removes all refrences to the source collection so it can be garbage collected.
		/// </summary>
		/// <param name="airv">The collection.</param>
		public static void sandht(shygog airv)
		{
			airv.rocafn = null;
			foreach (shygpb item in airv.rocagc)
			{
				item.ftnbrd = null;
			}
		}

        /// <summary>
        /// Checks for the existant of a property by its name.
        /// </summary>
        /// <param name="airw">The property name to check.</param>
        /// <returns>
        /// 	<c>true</c> if the property collection contains the specified property; otherwise, <c>false</c>.
        /// </returns>
        public bool sandhu(string airw)
		{
			return qhavnh.ContainsKey(airw);
		}
	}
}
