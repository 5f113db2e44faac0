/*
 * Pairs a public and a private upnnnu, checks each part's jrnwsq flag once at construction, and
 * returns both unchanged through wfyusq and wfyusr.
 */
using DrabeRelCode.Extensions;
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnnnt
    {
        private readonly upnnnu publicKey;
        private readonly upnnnu privateKey;

        public upnnnt(upnnnu publicPart, upnnnu privatePart)
        {
            // A first argument flagged private, or a second one not flagged private, is rejected
            // with ArgumentException. A null argument fails earlier with NullReferenceException on
            // the flag access.
            if (publicPart.jrnwsq)
            {
                throw new ArgumentException(upnrhr.qvqupl("", 59189), upnrhr.qvqupl("", 63516));
            }

            if (!privatePart.jrnwsq)
            {
                throw new ArgumentException(upnrhr.qvqupl("", 61026), upnrhr.qvqupl("", 57574));
            }

            publicKey = publicPart;
            privateKey = privatePart;
        }

        public upnnnu wfyusq
        {
            get { return publicKey; }
        }

        public upnnnu wfyusr
        {
            get { return privateKey; }
        }
    }
}
