/*
 * Each of the four classes pairs an instance Encode, which writes its fields to a Stream, with a
 * static Parse, which reads them back in the same order, so the two methods of a class must change
 * together. HeartbeatExtension holds one byte checked by wcrjtm.dmervc. HeartbeatMessage holds a
 * type byte, a payload and a padding length; its Parse copies the remaining input into a
 * PayloadBuffer and derives the padding length from what follows the payload. NewSessionTicket
 * carries a long and a byte array, and OcspStatusRequest carries a list of wcrlaz items and an
 * optional wcrkya, each written behind a length.
 */
using System;
using System.IO;
using System.Collections;

namespace DrabeRelCode.Extensions
{
    internal sealed class HeartbeatExtension
    {
        protected readonly byte mode;

        public HeartbeatExtension(byte mode)
        {
            // The constructor and Parse both apply wcrjtm.dmervc, so every instance holds a byte
            // that passes it; a bad value given to the constructor raises ArgumentException, while
            // one read by Parse raises wcrjvq.
            if (!wcrjtm.dmervc(mode))
            {
                throw new ArgumentException(wcrmyh.sqfrgm("ͨʫȰǮǩ֚ȪȦǾȣț͝ϟϥˎͨ", 58086), wcrmyh.sqfrgm("ʗǣƨƥƭ֨Ȯ", 62128));
            }

            this.mode = mode;
        }

        public byte Mode
        {
            get
            {
                return this.mode;
            }
        }

        public void Encode(Stream output)
        {
            wcrjwx.tkyihn(mode, output);
        }

        public static HeartbeatExtension Parse(Stream input)
        {
            byte b = wcrjwx.tkyiiq(input);
            if (!wcrjtm.dmervc(b))
            {
                throw new wcrjvq((byte)wcrmye.sqfrgc(185));
            }
            return new HeartbeatExtension(b);
        }
    }

    internal sealed class HeartbeatMessage
    {
        protected readonly byte type;
        protected readonly byte[] payload;
        protected readonly int paddingLength;

        public HeartbeatMessage(byte type, byte[] payload, int paddingLength)
        {
            // A type failing wcrjtl.kvlmhj, a null payload, a payload at or above the limit from
            // wcrmye.sqfrgc(80), and a padding length below the minimum from wcrmye.sqfrgc(74) are
            // all rejected; PayloadBuffer reuses that same minimum during parsing.
            if (!wcrjtl.kvlmhj(type))
            {
                throw new ArgumentException(wcrmyh.sqfrgm("ͨʫȰǮǩ֚ȪȦǾȣț͝ϟϥˎͨ", 60854), wcrmyh.sqfrgm("ʗǣƨƥƭ֨Ȯ", 59250));
            }
            if (payload == null || payload.Length >= wcrmye.sqfrgc(80))
            {
                throw new ArgumentException(wcrmyh.sqfrgm("ͨʫȰǮǩ֚ȪȦǾȣț͝ϟϥˎͨ", 63235), wcrmyh.sqfrgm("ʗǣƨƥƭ֨Ȯ", 61361));
            }
            if (paddingLength < wcrmye.sqfrgc(74))
            {
                throw new ArgumentException(wcrmyh.sqfrgm("ͨʫȰǮǩ֚ȪȦǾȣț͝ϟϥˎͨ", 59252), wcrmyh.sqfrgm("ʗǣƨƥƭ֨Ȯ", 63210));
            }

            this.type = type;
            this.payload = payload;
            this.paddingLength = paddingLength;
        }

        /// <summary>
        /// The output order is type, payload length, payload and then padding. Only the padding
        /// length is stored in the instance; the padding bytes themselves come from
        /// context.tknajq.qrduqg at encode time.
        /// </summary>
        public void Encode(wcrjva context, Stream output)
        {
            wcrjwx.tkyihn(type, output);
            wcrjwx.tkyigs(payload.Length);
            wcrjwx.tkyihp(payload.Length, output);
            output.Write(payload, wcrmye.sqfrgc(3), payload.Length);

            byte[] padding = new byte[paddingLength];
            context.tknajq.qrduqg(padding);
            output.Write(padding, wcrmye.sqfrgc(3), padding.Length);
        }

        public static HeartbeatMessage Parse(Stream input)
        {
            byte type = wcrjwx.tkyiiq(input);
            if (!wcrjtl.kvlmhj(type))
            {
                throw new wcrjvq((byte)wcrmye.sqfrgc(185));
            }
            int payloadLength = wcrjwx.tkyiis(input);

            PayloadBuffer buffer = new PayloadBuffer();
            // wcrjdc.jcpesw copies from input into buffer, and the padding length is whatever the
            // buffer holds beyond the payload, so any extra bytes left in input would be counted
            // as padding.
            wcrjdc.jcpesw(input, buffer);

            byte[] payload = buffer.ToTruncatedArray(payloadLength);
            // A null result means the buffer held fewer than payloadLength plus the padding
            // minimum. In that case Parse returns null rather than throwing, so callers must check
            // for null.
            if (payload == null)
            {
                return null;
            }

            wcrjwx.tkyigt(buffer.Length);
            // For example, with 25 bytes buffered and a 5-byte payload, paddingLength is 20.
            // ToTruncatedArray has already ensured the buffer reaches the padding minimum beyond
            // the payload, so the constructor's padding check holds here.
            int paddingLength = (int)buffer.Length - payload.Length;
            return new HeartbeatMessage(type, payload, paddingLength);
        }

        /// <summary>
        /// GetBuffer returns the stream's internal array, which can be longer than Length. That is
        /// why ToTruncatedArray checks Length first and then passes the array with payloadLength to
        /// wcrjbx.qtcntm.
        /// </summary>
        internal class PayloadBuffer : MemoryStream
        {
            internal byte[] ToTruncatedArray(int payloadLength)
            {
                int minLength = payloadLength + wcrmye.sqfrgc(74);
                if (base.Length < minLength)
                {
                    return null;
                }
                return wcrjbx.qtcntm(GetBuffer(), payloadLength);
            }
        }
    }

    internal sealed class NewSessionTicket
    {
        protected readonly long ticketLifetimeHint;
        protected readonly byte[] ticket;

        /// <summary>
        /// The constructor does no validation, so any hint and any ticket, including null, reach
        /// Encode unchanged.
        /// </summary>
        public NewSessionTicket(long ticketLifetimeHint, byte[] ticket)
        {
            this.ticketLifetimeHint = ticketLifetimeHint;
            this.ticket = ticket;
        }

        public long TicketLifetimeHint
        {
            get
            {
                return this.ticketLifetimeHint;
            }
        }

        public byte[] Ticket
        {
            get
            {
                return this.ticket;
            }
        }

        public void Encode(Stream output)
        {
            wcrjwx.tkyiht(this.ticketLifetimeHint, output);
            wcrjwx.tkyiia(this.ticket, output);
        }

        public static NewSessionTicket Parse(Stream input)
        {
            long lifetimeHint = wcrjwx.tkyiiw(input);
            byte[] ticket = wcrjwx.tkyije(input);
            return new NewSessionTicket(lifetimeHint, ticket);
        }
    }

    internal sealed class OcspStatusRequest
    {
        protected readonly IList responderIdList;

        protected readonly wcrkya requestExtensions;

        public OcspStatusRequest(IList responderIdList, wcrkya requestExtensions)
        {
            this.responderIdList = responderIdList;
            this.requestExtensions = requestExtensions;
        }

        public IList ResponderIdList
        {
            get
            {
                return this.responderIdList;
            }
        }

        public wcrkya RequestExtensions
        {
            get
            {
                return this.requestExtensions;
            }
        }

        public void Encode(Stream output)
        {
            IList list = responderIdList;
            // A null list, or one whose count is below the threshold, writes only the value
            // wcrmye.sqfrgc(3) as its length. Otherwise each item is encoded with exiojq into a
            // temporary MemoryStream, so the total length can be written before the bytes.
            if (list == null || list.Count < wcrmye.sqfrgc(2))
            {
                wcrjwx.tkyihp(wcrmye.sqfrgc(3), output);
            }
            else
            {
                MemoryStream memoryStream = new MemoryStream();
                for (int i = wcrmye.sqfrgc(3); i < responderIdList.Count; i += wcrmye.sqfrgc(2))
                {
                    byte[] encoding = ((wcrlaz)responderIdList[i]).exiojq(wcrmyh.sqfrgm("ͩ˦̢ːǞ˙˝ʗɖʪʲ˧̈˗ͨʭͨʿ˦ˈ", 63020));
                    wcrjwx.tkyiia(encoding, memoryStream);
                }
                wcrjwx.tkyigt(memoryStream.Length);
                wcrjwx.tkyihp((int)memoryStream.Length, output);
                wcrjdc.jcpesy(memoryStream, output);
            }

            // A null requestExtensions writes a bare length and returns, so nothing follows it in
            // the output.
            if (requestExtensions == null)
            {
                wcrjwx.tkyihp(wcrmye.sqfrgc(3), output);
                return;
            }

            byte[] extensionsEncoding = requestExtensions.exiojq(wcrmyh.sqfrgm("ͩ˦̢ːǞ˙˝ʗɖʪʲ˧̈˗ͨʭͨʿ˦ˈ", 63020));
            wcrjwx.tkyigs(extensionsEncoding.Length);
            wcrjwx.tkyihp(extensionsEncoding.Length, output);
            output.Write(extensionsEncoding, wcrmye.sqfrgc(3), extensionsEncoding.Length);
        }

        public static OcspStatusRequest Parse(Stream input)
        {
            IList list = wcrjcd.kgbefd();

            int length = wcrjwx.tkyiis(input);
            // The responder block is decoded only when its length exceeds wcrmye.sqfrgc(3). Once
            // entered, the do-while decodes at least one item and keeps going until the block's
            // position reaches its end; otherwise the list stays as wcrjcd.kgbefd returned it.
            if (length > wcrmye.sqfrgc(3))
            {
                MemoryStream buffer = new MemoryStream(wcrjwx.tkyijb(length, input), wcrmye.sqfrgc(3) != 0);
                do
                {
                    wcrlaz responderId = wcrlaz.wmnelm(wcrjwx.tkyijn(wcrjwx.tkyije(buffer)));
                    list.Add(responderId);
                }
                while (buffer.Position < buffer.Length);
            }

            // extensions stays null unless the length read exceeds that same value, which mirrors
            // the null branch in Encode.
            wcrkya extensions = null;
            int extensionsLength = wcrjwx.tkyiis(input);
            if (extensionsLength > wcrmye.sqfrgc(3))
            {
                extensions = wcrkya.lrhyce(wcrjwx.tkyijn(wcrjwx.tkyijb(extensionsLength, input)));
            }

            return new OcspStatusRequest(list, extensions);
        }
    }
}
