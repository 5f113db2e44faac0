using System;
using System.Collections;
using System.IO;

namespace DrabeRelCode.Extensions;

internal sealed partial class kysztk
{
    private const int rvddsm = 16;
    private const int rvddsn = 12;
    private const int rvddso = 1000;
    private const int rvddsp = 60000;

    private readonly kysztj rvddsq;
    private readonly kyszvd rvddsr;

    private IDictionary rvddst = kysyru.vnbeqe();
    private kyszwi rvddss;
    private IDictionary rvddsu;
    private IList rvddsv = kysyru.vnbeqa();
    private int rvddsw = -1;
    private kyszvd rvddsx;
    private int rvddsy;
    private int rvddsz;

    internal kysztk(kyszvq hashSeed, kysztj transport, int timeout)
    {
        rvddsq = transport;
        rvddsr = kyszvd.rymshy(timeout);
        rvddss = new kysztb();
        rvddss.ybffxx(hashSeed);
    }

    internal void mwemfo()
    {
        rvddss = rvddss.urxkuh();
    }

    internal kyszwi gghlyj => rvddss;

    internal kyszwi mwemfp()
    {
        var current = rvddss;
        rvddss = rvddss.urxkuk();
        return current;
    }

    internal void mwemfq(byte messageType, byte[] payload)
    {
        fwxwdp message;
        int length = payload.Length;
        kyszxo.dwfygs(length);

        // A new send while the resend timer is set starts a new flight. The previous flight's
        // stored messages are discarded.
        if (rvddsx != null)
        {
            mwemfw();
            rvddsw = -1;
            rvddsx = null;
            rvddsv.Clear();
        }

        int sequence = rvddsy;
        rvddsy += 1;
        message = new fwxwdp(sequence, messageType, payload);
        // Each sent message is kept so mwemga can resend the whole flight on timeout.
        rvddsv.Add(message);
        mwemgc(message);
        mwemgb(message);
    }

    internal byte[] mwemfr(byte expectedType)
    {
        fwxwdp message = mwemfs();
        if (message.hkkobm != expectedType)
            throw new kyszwg((byte)kytdkl.bpqynq(15));
        return message.hkkobn;
    }

    internal fwxwdp mwemfs()
    {
        long now = kysyto.acmdod();
        if (rvddsx == null)
        {
            rvddsw = kytdkl.bpqynq(87);
            rvddsx = new kyszvd(rvddsw, now);
            mwemfy(kysyru.vnbeqe());
        }

        byte[] buffer = null;
        while (true)
        {
            if (rvddsq.ijtsld)
                throw new kyszwg((byte)kytdkl.bpqynq(56));
            fwxwdp message = mwemfx();
            if (message != null)
                return message;
            // A negative remaining time throws. Zero does not cap the wait.
            int remaining = kyszvd.rymsia(rvddsr, now);
            if (remaining < 0)
                throw new kyszwg((byte)kytdkl.bpqynq(31));
            // The wait is at least 1, so an expired resend timer cannot make a zero-length wait.
            var wait = Math.Max(1, kyszvd.rymsia(rvddsx, now));
            if (remaining > 0)
                wait = Math.Min(wait, remaining);
            int size = rvddsq.qlcwev();
            if (buffer == null || buffer.Length < size)
                buffer = new byte[size];
            int received = rvddsq.qlcwex(buffer, 0, size, wait);
            // A negative count is taken as a timeout: the flight is resent and the resend timeout
            // grows.
            if (received < 0)
                mwemga();
            else
                mwemfz(kytdkl.bpqynq(66), rvddsq.ijtsle, buffer, 0, received);
            now = kysyto.acmdod();
        }
    }

    internal void mwemft()
    {
        kysztg handler = null;

        if (rvddsx == null)
        {
            mwemfy(null);

            // The handler is installed only while rvddsu is set, so late resends from the peer can
            // still be answered.
            if (rvddsu != null)
                handler = new fwxwdr(this);
        }
        else
        {
            mwemfw();
        }

        rvddsq.qccwdn(handler);
    }

    internal void mwemfu()
    {
        rvddss.ynlmyv();
    }

    private int mwemfv(int currentTimeout)
    {
        // Multiplies the timeout by a fixed factor, with an upper cap, on each resend.
        return Math.Min(currentTimeout * kytdkl.bpqynq(9), kytdkl.bpqynq(2857));
    }

    private void mwemfw()
    {
        foreach (int key in rvddst.Keys)
        {
        }
    }

    /// <summary>
    /// Delivers messages strictly in sequence order. Later sequences stay in rvddst until rvddsz
    /// reaches them.
    /// </summary>
    private fwxwdp mwemfx()
    {
        var entry = (kyszti)rvddst[rvddsz];
        if (entry == null)
            return null;

        byte[] data = entry.evlsex();
        if (data == null)
            return null;

        // The first new message completed drops rvddsu, so later old fragments are no longer
        // matched.
        rvddsu = null;

        int sequence = rvddsz;
        rvddsz = sequence + 1;
        return mwemgb(new fwxwdp(sequence, entry.phuntj, data));
    }

    /// <summary>
    /// Parses every fragment in one datagram. A truncated fragment, one whose offset plus length
    /// exceeds its total, or one with the wrong direction stops parsing and drops the rest of the
    /// datagram.
    /// </summary>
    private void mwemfz(int window, int direction, byte[] buffer, int offset, int count)
    {
        bool flag = false;

        while (count >= kytdkl.bpqynq(81))
        {
            int fragmentLength = kyszxo.dwfyit(buffer, offset + kytdkl.bpqynq(98));
            int packetLength = fragmentLength + kytdkl.bpqynq(81);
            if (count < packetLength)
                break;
            int totalLength = kyszxo.dwfyit(buffer, offset + 1);
            int fragmentOffset = kyszxo.dwfyit(buffer, offset + kytdkl.bpqynq(99));
            if (fragmentOffset + fragmentLength > totalLength)
                break;
            byte messageType = kyszxo.dwfyip(buffer, offset);
            int packetDirection = 0;
            if (messageType == kytdkl.bpqynq(41))
                packetDirection = 1;
            if (direction != packetDirection)
                break;
            int sequence = kyszxo.dwfyir(buffer, offset + kytdkl.bpqynq(10));
            // Fragments at or beyond rvddsz + window are skipped, but parsing goes on. With window
            // 0, as the handler passes, only sequences below rvddsz are used.
            if (sequence < rvddsz + window)
            {
                // A sequence already delivered means the peer resent an earlier message. It is
                // matched against rvddsu, not buffered again.
                if (sequence < rvddsz)
                {
                    if (rvddsu != null)
                    {
                        var previous = (kyszti)rvddsu[sequence];

                        if (previous != null)
                        {
                            previous.evlsey(messageType, totalLength, buffer, offset + kytdkl.bpqynq(81), fragmentOffset, fragmentLength);
                            flag = true;
                        }
                    }
                }
                else
                {
                    var entry = (kyszti)rvddst[sequence];
                    if (entry == null)
                    {
                        entry = new kyszti(messageType, totalLength);
                        rvddst[sequence] = entry;
                    }

                    entry.evlsey(messageType, totalLength, buffer, offset + kytdkl.bpqynq(81), fragmentOffset, fragmentLength);
                }
            }

            offset += packetLength;
            count -= packetLength;
        }

        // Our last flight is resent only if some old fragment matched and every entry in rvddsu is
        // complete again. mwemgf then resets them so the next repeat is detected.
        if (!flag || !mwemge(rvddsu))
            return;
        mwemga();
        mwemgf(rvddsu);
    }

    private void mwemga()
    {
        kysztj transport = rvddsq;
        transport.qccwdo();

        for (int index = 0; index < rvddsv.Count; index++)
        {
            var message = (fwxwdp)rvddsv[index];
            mwemgc(message);
        }

        rvddsw = mwemfv(rvddsw);
        rvddsx = new kyszvd(rvddsw);
    }

    private fwxwdp mwemgb(fwxwdp message)
    {
        byte messageType = message.hkkobm;

        // Messages of type 0 are returned but never fed to rvddss.
        if (messageType != 0)
        {
            byte[] data = message.hkkobn;
            // The header is written as one fragment at offset 0 covering the whole payload. What
            // rvddss receives therefore does not depend on how the message was split when sent.
            byte[] header = new byte[kytdkl.bpqynq(81)];
            kyszxo.dwfyhm(message.hkkobm, header, 0);
            kyszxo.dwfyhq(data.Length, header, 1);
            kyszxo.dwfyho(message.hkkobl, header, kytdkl.bpqynq(10));
            kyszxo.dwfyhq(0, header, kytdkl.bpqynq(99));
            kyszxo.dwfyhq(data.Length, header, kytdkl.bpqynq(98));
            rvddss.ynlmyz(header, 0, header.Length);
            rvddss.ynlmyz(data, 0, data.Length);
        }

        return message;
    }

    private void mwemgc(fwxwdp message)
    {
        // Room for payload is the transport limit minus the fragment header. It must be at least 1
        // or the send throws.
        int maxFragment = rvddsq.qlcwew() - kytdkl.bpqynq(81);
        if (maxFragment < 1)
            throw new kyszwg((byte)kytdkl.bpqynq(67));
        int length = message.hkkobn.Length;
        int offset = 0;

        // do/while sends one zero-length fragment for an empty payload. Example: 2500 bytes with
        // maxFragment 1000 gives fragments at 0, 1000, 2000 of 1000, 1000, 500.
        do
        {
            int count = Math.Min(length - offset, maxFragment);
            mwemgd(message, offset, count);
            offset += count;
        }
        while (offset < length);
    }

    private void mwemgd(fwxwdp message, int offset, int count)
    {
        var packet = new fwxwdq(kytdkl.bpqynq(81) + count);
        kyszxo.dwfyhl(message.hkkobm, packet);
        kyszxo.dwfyhp(message.hkkobn.Length, packet);
        kyszxo.dwfyhn(message.hkkobl, packet);
        kyszxo.dwfyhp(offset, packet);
        kyszxo.dwfyhp(count, packet);
        packet.Write(message.hkkobn, offset, count);
        packet.kadkfb(rvddsq);
    }

    private static bool mwemge(IDictionary entries)
    {
        // An empty dictionary counts as complete.
        foreach (kyszti entry in entries.Values)
            if (entry.evlsex() == null)
                return false;

        return true;
    }

    private static void mwemgf(IDictionary entries)
    {
        foreach (kyszti entry in entries.Values)
            entry.evlsez();
    }

    internal class fwxwdp
    {
        internal fwxwdp(int sequence, byte messageType, byte[] data)
        {
            hkkobl = sequence;
            hkkobm = messageType;
            hkkobn = data;
        }

        public int hkkobl { get; }

        public byte hkkobm { get; }

        public byte[] hkkobn { get; }
    }

    internal partial class fwxwdq : MemoryStream
    {
        internal fwxwdq(int capacity)
            : base(capacity)
        {
        }
    }

    internal class fwxwdr : kysztg
    {
        private readonly kysztk pyxtww;

        internal fwxwdr(kysztk owner)
        {
            pyxtww = owner;
        }

        public void kspgve(int direction, byte[] buffer, int offset, int count)
        {
            pyxtww.mwemfz(0, direction, buffer, offset, count);
        }
    }
}
