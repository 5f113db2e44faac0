/*
 * Read-only wrapper around a wcrlig. The three properties reach into its nhosyu part, with rcbyyz
 * unwrapping sdlfxy into a BigInteger, and cbeosm returns the wrapped object itself.
 */
using Org.BouncyCastle.Math;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrkns
    {
        private readonly wcrlig content;

        public wcrkns(wcrlig content)
        {
            this.content = content;
        }

        public wcrkyc rcbyyx
        {
            get { return content.nhosyu.sdlfyb; }
        }

        public wcrkyc rcbyyy
        {
            get { return content.nhosyu.sdlfxx; }
        }

        public BigInteger rcbyyz
        {
            get { return content.nhosyu.sdlfxy.maaetu; }
        }

        public wcrlig cbeosm()
        {
            return content;
        }
    }
}
