namespace Iron.BarCode.Extensions
{
    using Net.Pkcs11Interop.HighLevelAPI;

    // Optional smart-card settings applied to a connection.
    // Null means "not configured": the connection keeps its own values.
    internal class jfnmcy
    {
        // When set, passed on to the connection.
        public bool? slddgw { get; set; }
        // When not blank, passed on to the connection.
        public string slddgx { get; set; }

        /// <summary>
        /// Only configured values are applied; a blank string counts as unset, so it cannot clear
        /// an existing value.
        /// </summary>
        internal void uqoujc(jfnmcl scqxeb)
        {
            if (slddgw.HasValue)
                scqxeb.lttcqb(slddgw.Value);
            if (!string.IsNullOrWhiteSpace(slddgx))
                scqxeb.lttcqc(slddgx);
        }
    }
}
