/*
 * Keyed byte-permutation stream transform: xhyjms stores a key, then xhyjmt rebuilds the shared
 * state table from it with InitializeState and XORs the data against bytes drawn from that table
 * in Transform. Because state is reset on every xhyjmt call, each call restarts the keystream, and
 * applying the same key twice restores the input.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnqlw : upnqlq
    {
        private byte[] key;

        /// <summary>
        /// Permutation table shared by InitializeState, which builds it, and Transform, whose swaps
        /// keep mutating it.
        /// </summary>
        private readonly byte[] state = new byte[ upnrho.qvqupb(17) ];

        public byte[] Transform( byte[] input )
        {
            int offset = upnrho.qvqupb(3);
            int length = input.Length;
            length += offset;
            byte[] output = new byte[ length ];
            int x = upnrho.qvqupb(3);
            int y = upnrho.qvqupb(3);
            // Each step advances x, adds state[x] into y, swaps the two entries, then XORs the
            // input byte with the entry at their masked sum.
            for (int index = offset; index < length; index += upnrho.qvqupb(2))
            {
                x = x + upnrho.qvqupb(2) & upnrho.qvqupb(27);
                y = state [ x ] + y & upnrho.qvqupb(27);
                byte swap = state [ x ];
                state [ x ] = state [ y ];
                state [ y ] = swap;
                output [ index ] = ( byte )(input [ index ] ^ state [ state [ x ] + state [ y ] & upnrho.qvqupb(27) ]);
            }

            return output;
        }

        public void InitializeState( byte[] keyBytes )
        {
            int offset = upnrho.qvqupb(3);
            int keyLength = keyBytes.Length;
            int keyIndex = upnrho.qvqupb(3);
            int j = upnrho.qvqupb(3);
            // Start from the identity permutation, each entry holding its own index.
            for (int f = upnrho.qvqupb(3); f < upnrho.qvqupb(17); f += upnrho.qvqupb(2))
            {
                state [ f ] = ( byte )f;
            }

            for (int i = upnrho.qvqupb(3); i < upnrho.qvqupb(17); i += upnrho.qvqupb(2))
            {
                j = keyBytes [ keyIndex + offset ] + state [ i ] + j & upnrho.qvqupb(27);
                byte swap = state [ i ];
                state [ i ] = state [ j ];
                state [ j ] = swap;
                // The modulo wraps keyIndex, so a key shorter than the table is reused cyclically.
                keyIndex = (keyIndex + upnrho.qvqupb(2)) % keyLength;
            }
        }

        public void xhyjms( byte[] source, int start, int count )
        {
            key = new byte [ count ] ;
            Array.Copy(source, start, key, upnrho.qvqupb(3), count);
        }

        public byte[] xhyjmt( byte[] data, bool encrypt )
        {
            // Reinitializing here keeps output independent of earlier calls; xhyjms must have
            // stored key first.
            InitializeState( key );
            return Transform( data );
        }

        public upnqlo scwlnj => (upnqlo)upnrho.qvqupb(9);
    }
}
