namespace DrabeRelCode.Extensions
{
    internal sealed class wbbmcc : wbblvu
    {
        #region Fields

        private wbbnwz innerFormat;

        #endregion

        #region properties

        /// <summary>
        /// Gets the value of the zxing format associated with the current instance
        /// </summary>
        public wbbmbt pfnlak()
        {
            return new wbbmbt(innerFormat.dqexft);
        }

        /// <summary>
        /// Gets the value of the zxing format associated with the current instance
        /// </summary>
        public wbbnty nyscjr
        {
            get
            {
                return innerFormat.dqexfu;
            }
        }

        #endregion

        #region overrides
        public wbbmcc(wbbnwz innerFormat)
        {
            this.innerFormat = innerFormat;
        }
        protected override wbbnty xmqeso()
        {
            return nyscjr;
        }

        #endregion
    }
}
