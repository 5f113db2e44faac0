/*
 * Assembles a upnonh result with a fluent builder whose setters forward data to an inner upnphr or
 * queue upnphi entries and upnmzh algorithms, each returning this. A build method then passes the
 * source's upnovg key and queued entries to the builder and takes the resulting upnphq header. It
 * writes the encoded header and the required settings into the source's upnnph calculator to get a
 * checksum, and wraps header, settings, checksum and any algorithm preferences.
 */
using System.Collections;
namespace DrabeRelCode.Extensions
{
    internal sealed class upnoni
    {
        private upnphr builder;
        private upnphm settings;
        /// <summary>
        /// Uses upnphq.xqmule as the version passed on to upnphr.
        /// </summary>
        public upnoni(upnowd first, upnowd second) :
            this(upnphq.xqmule, first, second)
        {
        }
        /// <summary>
        /// Kept in lists and copied into a typed array only at build time; an empty list means
        /// jxaxba is never called.
        /// </summary>
        private IList entries = upnnar.fbjmvo();
        private IList algorithms = upnnar.fbjmvo();
        public upnoni(int version, upnowd first, upnowd second)
        {
            this.builder = new upnphr(version, first, second);
        }
        public upnoni ofebim(byte[] data)
        {
            this.builder.jxaxas(data);
            return this;
        }
        public upnoni ofebin(upnphp value)
        {
            this.builder.jxaxax(value);
            return this;
        }
        public upnoni ofebio(upnphi entry)
        {
            this.entries.Add(entry);
            return this;
        }
        public upnoni ofebip(upnote value)
        {
            this.builder.jxaxal(value);
            return this;
        }
        public upnoni ofebiq(byte[] data)
        {
            this.builder.jxaxaq(data);
            return this;
        }
        public upnoni ofebir(byte[] data)
        {
            this.builder.jxaxaw(data);
            return this;
        }
        public upnoni ofebis(byte[] data)
        {
            this.builder.jxaxao(data);
            return this;
        }
        public upnoni ofebit(byte[] data)
        {
            this.builder.jxaxau(data);
            return this;
        }
        /// <summary>
        /// Required, because both build methods throw InvalidOperationException while this is null;
        /// the value is encoded into the checksum and also stored in the result.
        /// </summary>
        public upnoni ofebiu(upnphm value)
        {
            this.settings = value;
            return this;
        }
        public upnoni ofebiv(upnmzh algorithm)
        {
            // List order is kept, so each upnphc preference appears in the order its algorithm was
            // added.
            this.algorithms.Add(algorithm);
            return this;
        }
        public upnonh ofebiw(upnnpe source)
        {
            if (settings == null)
            {
                throw new System.InvalidOperationException(upnrhr.qvqupl(saeqmxgd.lhtdaja(), 61530));
            }
            upnnph calculator = source.njvbaf();
            // Checked with as, so a source key of another type yields ArgumentException before the
            // builder is touched.
            upnovg sourceKey = source.swxyfp as upnovg;
            if (sourceKey == null)
            {
                throw new System.ArgumentException(upnrhr.qvqupl(saeqmxgd.lhtdaja(), 57776));
            }
            ApplySource((upnovg)source.swxyfp);
            upnphq header = builder.jxaxbb();
            upnosy checksum = new upnosy(ComputeChecksum(calculator, header, settings));
            return CreateResult(header, checksum);
        }
        public upnonh ofebix(upnnpb source)
        {
            if (settings == null)
            {
                throw new System.InvalidOperationException(upnrhr.qvqupl(saeqmxgd.lhtdaja(), 62311));
            }
            upnnph calculator = source.xuaxqx();
            // There is no type check here; a luyelx that is not upnovg makes the cast throw
            // InvalidCastException.
            ApplySource((upnovg)source.luyelx);
            upnphq header = builder.jxaxbb();
            upnosy checksum = new upnosy(ComputeChecksum(calculator, header, settings));
            return CreateResult(header, checksum);
        }
        private void ApplySource(upnovg sourceKey)
        {
            // The key is set on every build, whether or not any entries were queued.
            builder.jxaxam(sourceKey);
            if (entries.Count <= 0)
            {
                return;
            }
            upnphi[] items = new upnphi[entries.Count];
            for (int index = 0; index < items.Length; index++)
            {
                items[index] = (upnphi)entries[index];
            }
            builder.jxaxba(items);
        }
        private upnonh CreateResult(upnphq header, upnosy checksum)
        {
            // With no algorithms the three-argument upnphs constructor is used, so no empty
            // preference array is passed.
            if (algorithms.Count > 0)
            {
                upnphc[] preferences = new upnphc[algorithms.Count];
                for (int index = 0; index < preferences.Length; index++)
                {
                    byte[] encoded = ((upnmzh)algorithms[index]).sthevw();
                    preferences[index] = upnphc.gchamp(upnors.hauraz(encoded));
                }
                return new upnonh(new upnphs(header, settings, checksum, preferences));
            }
            return new upnonh(new upnphs(header, settings, checksum));
        }

        private byte[] ComputeChecksum(upnnph calculator, upnphq header, upnphm options)
        {
            upnoro stream = new upnoro();
            // Header is written before options; swapping them changes the encoded bytes and hence
            // the checksum.
            stream.hxqadw(header);
            stream.hxqadw(options);
            byte[] encoded = new upnotr(stream).xuskwk();
            calculator.xppgpr.Write(encoded, 0, encoded.Length);
            object result = calculator.ytxaml();
            // Only upnobu, upnnoi or a raw byte array are accepted as the calculator's result; any
            // other type throws InvalidOperationException.
            if (result is upnobu)
            {
                return ((upnobu)result).xtgpbu();
            }
            if (result is upnnoi)
            {
                return ((upnnoi)result).xtgpbu();
            }
            if (result is byte[])
            {
                return (byte[])result;
            }
            throw new System.InvalidOperationException(upnrhr.qvqupl(saeqmxgd.lhtdaja(), 59564));
        }

    }
}
