/*
 * Holds one wcrlzu mode fixed at construction and exposes it through Mode, while the Default and
 * Full properties each build a new instance from a value returned by wcrmye.sqfrgc.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class EmbeddingSettings {
        private readonly wcrlzu mode;

        /// <summary>
        /// Leaves mode at the default value of wcrlzu.
        /// </summary>
        internal EmbeddingSettings() {
        }

        public EmbeddingSettings(wcrlzu mode) {
            this.mode = mode;
        }

        /// <summary>
        /// The option argument is not stored; mode is set from wcrmye.sqfrgc(3) instead.
        /// </summary>
        [System.Obsolete("Must not specify an embedding option anymore.")]
        public EmbeddingSettings(wcrlzt option) {
            mode = (wcrlzu)wcrmye.sqfrgc(3);
        }

        [System.Obsolete("Must not specify an embedding option anymore.")]
        public EmbeddingSettings(wcrlzu mode, wcrlzt option) {
            this.mode = mode;
        }

        /// <summary>
        /// Reads no instance state, so every instance returns the same value.
        /// </summary>
        public wcrlzt Option {
            get {
                return (wcrlzt)wcrmye.sqfrgc(3);
            }
        }

        public wcrlzu Mode {
            get {
                return mode;
            }
        }

        public static EmbeddingSettings Default {
            get {
                return new EmbeddingSettings((wcrlzu)wcrmye.sqfrgc(2));
            }
        }

        public static EmbeddingSettings Full {
            get {
                return new EmbeddingSettings((wcrlzu)wcrmye.sqfrgc(3));
            }
        }
    }
}
