namespace DrabeRelCode.Extensions
{
    /// <summary>
    ///     Represents a <see cref="System.DateTime" /> value.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("({Value})")]
    internal sealed class wcrmaj : wcrmas
    {
        private System.DateTime _value;

        public wcrmaj()
        {
        }

        /// <summary>
        ///     Initializes an instance from a string.
        /// </summary>
        /// <param name="text">The date time as text.</param>
        public wcrmaj(string text)
        {
            _value = wcrmcu.qrdcxe(text, System.DateTime.MinValue);
        }

        /// <summary>
        ///     Initializes an instance from a date time.
        /// </summary>
        /// <param name="value">The date time.</param>
        public wcrmaj(System.DateTime value)
        {
            this._value = value;
        }

        /// <param name="builder">The target string builder.</param>
        internal override void yqytbq(wcrmda builder)
        {
            builder.fngabd(ToString());
        }

        /// <summary>
        ///     Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        ///     A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            string suffix;
            if ((int)_value.Kind == wcrmye.sqfrgc(2))
            {
                suffix = "";
            }
            else
            {
                suffix = _value.ToString("").Replace((char)wcrmye.sqfrgc(187), (char)wcrmye.sqfrgc(155));
            }

            return string.Format("{0} {1}", _value, suffix);
        }

        /// <summary>
        ///     Gets the <see cref="System.DateTime" /> value of the current instance.
        /// </summary>
        /// <value>
        ///     The <see cref="System.DateTime" /> value of the current
        ///     instance.
        /// </value>
        public System.DateTime ublbmh
        {
            get
            {
                return this._value;
            }
        }
    }
}
