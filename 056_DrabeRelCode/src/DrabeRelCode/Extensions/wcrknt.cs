/*
 * Fluent builder that collects up to four optional values in a wcrlel. On sifdeb it turns the
 * builder's result into a wcrlig wrapped in a wcrkns. Each setter skips null and returns this so
 * calls can be chained.
 */
using Org.BouncyCastle.Math;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrknt
    {
        private readonly wcrlel builder = new wcrlel();

        public wcrknt sifddx(wcrkxi value)
        {
            if (value != null)
            {
                builder.xttubi(value);
            }
            return this;
        }

        public wcrknt sifddy(wcrkyc value)
        {
            if (value != null)
            {
                builder.xttubf(value);
            }
            return this;
        }

        /// <summary>
        /// The BigInteger is wrapped in a wcrkts before it is handed to the builder.
        /// </summary>
        public wcrknt sifddz(BigInteger value)
        {
            if (value != null)
            {
                builder.xttubd(new wcrkts(value));
            }
            return this;
        }

        public wcrknt sifdea(wcrkyc value)
        {
            if (value != null)
            {
                builder.xttubh(value);
            }
            return this;
        }

        public wcrkns sifdeb()
        {
            return new wcrkns(new wcrlig(builder.xttubm()));
        }

        public wcrknt()
        {
        }
    }
}
