namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Represents an ASN.1 OCTET-string value (or 'byte-array') that owns its data (copies it).
	/// </summary>
	internal sealed class shygob : shygof
	{
		public shygnl rgqjka;
		/// <summary>
		/// Initializes a <b>builder</b> instance of the <see cref="shygob"/> class.
		/// </summary>
		/// <remarks>The underlying value is allocated to the 'int' size (4 bytes).</remarks>
		internal shygob(shygog airo)
			: base(airo)
		{
			somxbp(new byte[sizeof(int)]);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="shygob"/> class and import
		/// an existing <b>collection</b> of properties.
		/// </summary>
		/// <param name="airp">The properties to import.</param>
		internal shygob(shygof airp)
			: base(airp)
		{
		}
        /// <summary>
        /// Initializes a <b>builder</b> instance of the <see cref="shygob"/> class.
        /// </summary>
        /// <remarks>The underlying value is allocated to the 'int' size (4 bytes).</remarks>
        public shygob()
		{
            somxbp(new byte[sizeof(int)]);
        }

		/// <summary>
		/// Creates a new allocated <see cref="shygob"/> instance.
		/// </summary>
		/// <param name="airq">
		/// The bytes to set as value.
		/// </param>
		public shygob(byte[] airq)
		{
            somxbp(airq);
        }

		/// <summary>
		/// Gets or sets the underlying byte-array value.
		/// </summary>
		public byte[] dysykl
		{
			get
			{
				return qhavni.bnrhmf;
			}
			set
			{
                qhavni.bnrhmf = value;
            }
		}
	}
}
