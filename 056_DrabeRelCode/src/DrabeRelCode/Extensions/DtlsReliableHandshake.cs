/*
 * Runs the reliable message layer of a DTLS handshake on top of the record layer: outgoing
 * messages are split into fragments and kept as the current outbound flight, and incoming
 * fragments are reassembled by message sequence number into the current inbound flight. A flight
 * ends when the direction changes: SendMessage after receiving starts a new outbound flight, and
 * ReceiveMessage after sending starts a new inbound one. The previous inbound flight is kept so
 * that a full repeat of it from the peer triggers a resend, as does a receive timeout with
 * exponential back-off. Every delivered or sent message, apart from a few types, is fed into the
 * handshake hash.
 */
using System;
using System.Collections;
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class DtlsReliableHandshake
	{
		/// <summary>
		/// Receive window: fragments whose sequence number is at or beyond nextReceiveSeq plus this
		/// value are not buffered.
		/// </summary>
		private const int MaxReceiveAhead = 16;
		/// <summary>
		/// Handshake header: type (1 byte), total length (3), message sequence (2), fragment offset
		/// (3), fragment length (3).
		/// </summary>
		private const int MessageHeaderLength = 12;
		internal const int InitialResendMillis = 1000;
		/// <summary>
		/// Ceiling for BackOff; doubling from 1000 gives 2000, 4000 … 32000, then 60000 rather than
		/// 64000.
		/// </summary>
		private const int MaxResendMillis = 60000;

		private DtlsRecordLayer		recordLayer;
		private Timeout				handshakeTimeout;
		private TlsHandshakeHash	handshakeHash;

		private IDictionary			currentInboundFlight = Platform.CreateHashtable();
		private IDictionary			previousInboundFlight;
		private IList				outboundFlight = Platform.CreateArrayList();

		/// <summary>
		/// -1 and a null resendTimeout mean the last action was sending; ReceiveMessage sets both
		/// when it starts waiting.
		/// </summary>
		private int					resendMillis = -1;
		private Timeout				resendTimeout;

		private int					messageSeq;
		private int					nextReceiveSeq;

		/// <summary>
		/// Accepts the record only if it holds one complete, unfragmented ClientHello: type,
		/// length, offset 0 and fragment length all have to agree, or null is returned.
		/// </summary>
		internal static DtlsRequest ReceiveClientHelloRecord(byte[] data, int dataOff, int dataLen, Stream dtlsOutput)
		{
			byte[] message = DtlsRecordLayer.ReceiveClientHelloRecord(data, dataOff, dataLen);
			if (message == null || message.Length < MessageHeaderLength)
				return null;

			// In the DTLS record header the 48-bit record sequence number follows type, version
			// and epoch, at offset 5.
			long recordSeq = TlsUtilities.ReadUint48(data, dataOff + 5);

			short msgType = TlsUtilities.ReadUint8(message, 0);
			if (msgType != HandshakeType.client_hello)
				return null;

			int length = TlsUtilities.ReadUint24(message, 1);
			if (message.Length != MessageHeaderLength + length)
				return null;

			int fragmentOffset = TlsUtilities.ReadUint24(message, 6);
			if (fragmentOffset != 0)
				return null;

			int fragmentLength = TlsUtilities.ReadUint24(message, 9);
			if (length != fragmentLength)
				return null;

			ClientHello clientHello = ClientHello.Parse(
				new MemoryStream(message, MessageHeaderLength, length, false), dtlsOutput);

			return new DtlsRequest(recordSeq, message, clientHello);
		}

		/// <summary>
		/// Builds the HelloVerifyRequest body as a 2-byte version plus an 8-bit-length cookie, so a
		/// 20-byte cookie gives length 23 and a 35-byte message; message sequence and fragment
		/// offset stay zero from the new array.
		/// </summary>
		internal static void SendHelloVerifyRequestRecord(DatagramSender sender, long recordSeq, byte[] cookie)
		{
			TlsUtilities.CheckUint8(cookie.Length);

			int length = 3 + cookie.Length;

			byte[] message = new byte[MessageHeaderLength + length];
			TlsUtilities.WriteUint8(HandshakeType.hello_verify_request, message, 0);
			TlsUtilities.WriteUint24(length, message, 1);
			TlsUtilities.WriteUint24(length, message, 9);

			TlsUtilities.WriteVersion(ProtocolVersion.DTLSv10, message, MessageHeaderLength);
			TlsUtilities.WriteOpaque8(cookie, message, MessageHeaderLength + 2);

			DtlsRecordLayer.SendHelloVerifyRequestRecord(sender, recordSeq, message);
		}

		/// <summary>
		/// A non-null request means a server continuing after a cookie exchange; that ClientHello
		/// is already hashed and counts as the inbound flight just received.
		/// </summary>
		internal DtlsReliableHandshake(TlsContext context, DtlsRecordLayer transport, int timeoutMillis, DtlsRequest request)
		{
			this.recordLayer = transport;
			this.handshakeHash = new DeferredHash(context);
			this.handshakeTimeout = Timeout.ForWaitMillis(timeoutMillis);

			if (request != null)
			{
				resendMillis = InitialResendMillis;
				resendTimeout = new Timeout(resendMillis);

				long recordSeq = request.RecordSeq;
				int requestMessageSeq = request.MessageSeq;
				byte[] message = request.Message;

				recordLayer.ResetHelloVerifyRequestServer(recordSeq);

				// The reassembler only records the ClientHello's sequence number; it becomes the
				// previous flight once receiving starts again.
				currentInboundFlight[requestMessageSeq] = new DtlsReassembler(HandshakeType.client_hello,
					message.Length - MessageHeaderLength);
				nextReceiveSeq = requestMessageSeq + 1;

				// Outgoing sequence numbering starts at 1 in this case.
				messageSeq = 1;

				handshakeHash.Update(message, 0, message.Length);
			}
		}

		/// <summary>
		/// Clears flights, timers and hash so the handshake restarts at receive sequence 1;
		/// messageSeq is left unchanged.
		/// </summary>
		internal void ResetAfterHelloVerifyRequestServer()
		{
			currentInboundFlight = Platform.CreateHashtable();
			previousInboundFlight = null;
			outboundFlight = Platform.CreateArrayList();

			resendMillis = -1;
			resendTimeout = null;

			nextReceiveSeq = 1;

			handshakeHash.Reset();
		}

		internal TlsHandshakeHash HandshakeHash
		{
			get { return handshakeHash; }
		}

		/// <summary>
		/// Hands back the hash as it stands and keeps the result of StopTracking in its place.
		/// </summary>
		internal TlsHandshakeHash PrepareToFinish()
		{
			TlsHandshakeHash result = handshakeHash;
			this.handshakeHash = handshakeHash.StopTracking();
			return result;
		}

		internal void SendMessage(short msgType, byte[] body)
		{
			TlsUtilities.CheckUint24(body.Length);

			// A pending resend timer means a peer flight was just received, so this message opens
			// a new outbound flight and the old one is dropped.
			if (resendTimeout != null)
			{
				CheckInboundFlight();

				resendTimeout = null;
				resendMillis = -1;
				outboundFlight.Clear();
			}

			Message message = new Message(messageSeq++, msgType, body);

			outboundFlight.Add(message);

			WriteMessage(message);
			UpdateHandshakeMessagesDigest(message);
		}

		/// <summary>
		/// Any message type other than the one asked for ends the handshake with
		/// unexpected_message.
		/// </summary>
		internal byte[] ReceiveMessageBody(short msgType)
		{
			Message message = ReceiveMessage();
			if (message.Type != msgType)
				throw new TlsFatalAlert(AlertDescription.unexpected_message);

			return message.Body;
		}

		internal Message ReceiveMessage()
		{
			long currentTimeMillis = DateTimeUtilities.CurrentUnixMs();

			// Switching from sending to receiving: arm the resend timer and move the current
			// inbound flight into previousInboundFlight.
			if (resendTimeout == null)
			{
				resendMillis = InitialResendMillis;
				resendTimeout = new Timeout(resendMillis, currentTimeMillis);

				PrepareInboundFlight(Platform.CreateHashtable());
			}

			byte[] buf = null;

			for (;;)
			{
				if (recordLayer.IsClosed)
					throw new TlsFatalAlert(AlertDescription.user_canceled);

				Message pending = GetPendingMessage();
				if (pending != null)
					return pending;

				if (Timeout.HasExpired(handshakeTimeout, currentTimeMillis))
					throw new TlsTimeoutException("");

				int waitMillis = Timeout.GetWaitMillis(handshakeTimeout, currentTimeMillis);
				// The wait is the shorter of the remaining handshake time and the remaining resend
				// time, then raised to at least 1 ms.
				waitMillis = Timeout.ConstrainWaitMillis(waitMillis, resendTimeout, currentTimeMillis);

				if (waitMillis < 1)
				{
					waitMillis = 1;
				}

				int receiveLimit = recordLayer.GetReceiveLimit();
				if (buf == null || buf.Length < receiveLimit)
				{
					buf = new byte[receiveLimit];
				}

				// A negative result means nothing arrived within waitMillis, which is taken as the
				// peer missing our flight.
				int received = recordLayer.Receive(buf, 0, receiveLimit, waitMillis);
				if (received < 0)
				{
					ResendOutboundFlight();
				}
				else
				{
					ProcessRecord(MaxReceiveAhead, recordLayer.ReadEpoch, buf, 0, received);
				}

				currentTimeMillis = DateTimeUtilities.CurrentUnixMs();
			}
		}

		/// <summary>
		/// If the last action was sending, the final peer flight is kept and passed to the record
		/// layer through Retransmit, so repeats after the handshake still cause a resend.
		/// </summary>
		internal void Finish()
		{
			DtlsHandshakeRetransmit retransmit = null;
			if (resendTimeout != null)
			{
				CheckInboundFlight();
			}
			else
			{
				// Passing null leaves no current inbound flight after this point.
				PrepareInboundFlight(null);

				if (previousInboundFlight != null)
				{
					retransmit = new Retransmit(this);
				}
			}

			recordLayer.HandshakeSuccessful(retransmit);
		}

		internal static int BackOff(int timeoutMillis)
		{
			return Math.Min(timeoutMillis * 2, MaxResendMillis);
		}

		private void CheckInboundFlight()
		{
			foreach (int key in currentInboundFlight.Keys)
			{
			}
		}

		/// <summary>
		/// Delivers only the message at exactly nextReceiveSeq and only once its body is complete;
		/// later complete messages wait their turn.
		/// </summary>
		private Message GetPendingMessage()
		{
			DtlsReassembler next = (DtlsReassembler)currentInboundFlight[nextReceiveSeq];
			if (next != null)
			{
				byte[] body = next.GetBodyIfComplete();
				if (body != null)
				{
					// A new message from the peer shows our previous flight got through, so
					// repeats of their earlier flight no longer need answering.
					previousInboundFlight = null;
					return UpdateHandshakeMessagesDigest(new Message(nextReceiveSeq++, next.MsgType, body));
				}
			}
			return null;
		}

		private void PrepareInboundFlight(IDictionary nextFlight)
		{
			// Clearing the reassemblers lets a later full repeat of this flight be detected by
			// CheckAll.
			ResetAll(currentInboundFlight);
			previousInboundFlight = currentInboundFlight;
			currentInboundFlight = nextFlight;
		}

		/// <summary>
		/// Walks the concatenated handshake fragments in one record; at the first fragment that is
		/// truncated, overruns its message length or has the wrong epoch, the rest of the record is
		/// ignored.
		/// </summary>
		private void ProcessRecord(int windowSize, int epoch, byte[] buf, int off, int len)
		{
			bool checkPreviousFlight = false;

			while (len >= MessageHeaderLength)
			{
				int fragmentLength = TlsUtilities.ReadUint24(buf, off + 9);
				int messageLength = fragmentLength + MessageHeaderLength;
				if (len < messageLength)
				{
					break;
				}

				int length = TlsUtilities.ReadUint24(buf, off + 1);
				int fragmentOffset = TlsUtilities.ReadUint24(buf, off + 6);
				if (fragmentOffset + fragmentLength > length)
				{
					break;
				}

				short msgType = TlsUtilities.ReadUint8(buf, off + 0);

				// Finished is expected under epoch 1 and every other type under epoch 0.
				int expectedEpoch = msgType == HandshakeType.finished ? 1 : 0;
				if (epoch != expectedEpoch)
				{
					break;
				}

				int seq = TlsUtilities.ReadUint16(buf, off + 4);
				if (seq >= (nextReceiveSeq + windowSize))
				{
				}
				else if (seq >= nextReceiveSeq)
				{
					DtlsReassembler reassembler = (DtlsReassembler)currentInboundFlight[seq];
					if (reassembler == null)
					{
						reassembler = new DtlsReassembler(msgType, length);
						currentInboundFlight[seq] = reassembler;
					}

					reassembler.ContributeFragment(msgType, length, buf, off + MessageHeaderLength, fragmentOffset,
						fragmentLength);
				}
				else if (previousInboundFlight != null)
				{
					DtlsReassembler reassembler = (DtlsReassembler)previousInboundFlight[seq];
					if (reassembler != null)
					{
						reassembler.ContributeFragment(msgType, length, buf, off + MessageHeaderLength, fragmentOffset,
							fragmentLength);
						checkPreviousFlight = true;
					}
				}

				off += messageLength;
				len -= messageLength;
			}

			// A previous flight complete again means the peer resent all of it, so our reply is
			// resent once and the flight cleared for the next repeat.
			if (checkPreviousFlight && CheckAll(previousInboundFlight))
			{
				ResendOutboundFlight();
				ResetAll(previousInboundFlight);
			}
		}

		private void ResendOutboundFlight()
		{
			// Resetting the write epoch before rewriting the stored messages.
			recordLayer.ResetWriteEpoch();
			foreach (Message message in outboundFlight)
			{
				WriteMessage(message);
			}

			// Each resend doubles the timer up to MaxResendMillis.
			resendMillis = BackOff(resendMillis);
			resendTimeout = new Timeout(resendMillis);
		}

		/// <summary>
		/// Hashes a rebuilt header with offset 0 and fragment length equal to the body length, so
		/// the digest does not depend on how the message was actually fragmented.
		/// </summary>
		private Message UpdateHandshakeMessagesDigest(Message message)
		{
			short msgType = message.Type;
			switch (msgType)
			{
				// These types are passed through without being hashed.
				case HandshakeType.hello_request:
				case HandshakeType.hello_verify_request:
				case HandshakeType.key_update:
					break;
				default:
				{
					byte[] body = message.Body;
					byte[] buf = new byte[MessageHeaderLength];
					TlsUtilities.WriteUint8(msgType, buf, 0);
					TlsUtilities.WriteUint24(body.Length, buf, 1);
					TlsUtilities.WriteUint16(message.Seq, buf, 4);
					TlsUtilities.WriteUint24(0, buf, 6);
					TlsUtilities.WriteUint24(body.Length, buf, 9);
					handshakeHash.Update(buf, 0, buf.Length);
					handshakeHash.Update(body, 0, body.Length);
					break;
				}
			}
			return message;
		}

		/// <summary>
		/// Splits the body into pieces of at most the send limit minus 12; with a limit of 512 a
		/// 1200-byte body goes as 500, 500 and 200, and an empty body still sends one zero-length
		/// fragment.
		/// </summary>
		private void WriteMessage(Message message)
		{
			int sendLimit = recordLayer.GetSendLimit();
			int fragmentLimit = sendLimit - MessageHeaderLength;

			if (fragmentLimit < 1)
				throw new TlsFatalAlert(AlertDescription.internal_error);

			int length = message.Body.Length;

			int fragmentOffset = 0;
			do
			{
				int fragmentLength = Math.Min(length - fragmentOffset, fragmentLimit);
				WriteHandshakeFragment(message, fragmentOffset, fragmentLength);
				fragmentOffset += fragmentLength;
			}
			while (fragmentOffset < length);
		}

		/// <summary>
		/// True for an empty flight; otherwise true only when every reassembler holds a complete
		/// body again.
		/// </summary>
		private static bool CheckAll(IDictionary inboundFlight)
		{
			foreach (DtlsReassembler r in inboundFlight.Values)
			{
				if (r.GetBodyIfComplete() == null)
					return false;
			}
			return true;
		}

		private static void ResetAll(IDictionary inboundFlight)
		{
			foreach (DtlsReassembler r in inboundFlight.Values)
			{
				r.Reset();
			}
		}

		internal class Message
		{
			private readonly int		seq;
			private readonly short		type;
			private readonly byte[]		body;

			internal Message(int seq, short type, byte[] body)
			{
				this.seq = seq;
				this.type = type;
				this.body = body;
			}

			public int Seq
			{
				get { return seq; }
			}

			public short Type
			{
				get { return type; }
			}

			public byte[] Body
			{
				get { return body; }
			}
		}

		internal class RecordLayerBuffer
			: MemoryStream
		{
			internal RecordLayerBuffer(int size)
				: base(size)
			{
			}
		}

		/// <summary>
		/// Used by the record layer after the handshake; with a window of 0 only fragments of the
		/// previous inbound flight are taken up.
		/// </summary>
		internal class Retransmit
			: DtlsHandshakeRetransmit
		{
			private readonly DtlsReliableHandshake outer;

			internal Retransmit(DtlsReliableHandshake outer)
			{
				this.outer = outer;
			}

			public void ReceivedHandshakeRecord(int epoch, byte[] buf, int off, int len)
			{
				outer.ProcessRecord(0, epoch, buf, off, len);
			}
		}
	}
}
