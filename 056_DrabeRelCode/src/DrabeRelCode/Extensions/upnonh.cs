/*
 * Wraps a upnphs message and checks its bawrdl value in one of two ways: lrhoja through a
 * calculator from a upnnpk provider, lrhojc through a password-keyed builder. Both feed the same
 * encoding of ssvukb and ssvukc into the calculator via Calculate.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnonh
    {
        private readonly upnphs pkiMessage;

        public upnonh(upnong message)
        {
            if (!message.xsnjsy)
                throw new ArgumentException(upnrhr.qvqupl("", 58309));

            this.pkiMessage = message.quirmt();
        }

        /// <summary>
        /// Unlike the upnong overload, this checks that ssvukb.ufplvb is set rather than bawrdl.
        /// </summary>
        public upnonh(upnphs message)
        {
            if (message.ssvukb.ufplvb == null)
                throw new ArgumentException(upnrhr.qvqupl("", 60404));

            this.pkiMessage = message;
        }

        public upnphq awchrz
        {
            get { return pkiMessage.ssvukb; }
        }

        public upnphm awchsa
        {
            get { return pkiMessage.ssvukc; }
        }

        public upnphs lrhoiy()
        {
            return pkiMessage;
        }

        public bool awchsb
        {
            // Tests the same identifier match that lrhojc requires before it computes anything.
            get { return awchrz.ufplvb.udfkrd.Equals(upnphd.agjfby); }
        }

        public upnmzh[] lrhoiz()
        {
            upnphc[] publicKeys = pkiMessage.vjwcri();
            if (publicKeys == null)
                return new upnmzh[upnrho.qvqupb(3)];

            upnmzh[] certs = new upnmzh[publicKeys.Length];
            for (int i = upnrho.qvqupb(3); i < publicKeys.Length; i += upnrho.qvqupb(2))
            {
                certs[i] = new upnmzh(upnoxp.mitdxg(publicKeys[i].xuskwk()));
            }
            return certs;
        }

        public bool lrhoja(upnnpk verifierProvider)
        {
            upnnph cipher = verifierProvider.qwigms();

            return ((upnnpj)Calculate(cipher)).ksdhkz(pkiMessage.bawrdl.rfjuji());
        }

        /// <summary>
        /// ssvukb and ssvukc go into one upnoro in that order and are encoded by upnotr; changing
        /// either changes the bytes both checks compare against bawrdl.
        /// </summary>
        private object Calculate(upnnph calculator)
        {
            upnoro v = new upnoro();
            v.hxqadw(pkiMessage.ssvukb);
            v.hxqadw(pkiMessage.ssvukc);

            byte[] bytes = new upnotr(v).xuskwm();

            calculator.xppgpr.Write(bytes, upnrho.qvqupb(3), bytes.Length);
            calculator.xppgpr.Flush();
            upnnar.fbjmvx(calculator.xppgpr);
            return calculator.ytxaml();
        }

        public bool lrhojc(upnokk macBuilder, char[] password)
        {
            if (!upnphd.agjfby.Equals(pkiMessage.ssvukb.ufplvb.udfkrd))
                throw new InvalidOperationException(upnrhr.qvqupl("", 59646));

            // The builder is configured from ufplvb.udfkrf before hdogiv is called with the
            // password.
            upnphl aLgId = upnphl.gaxyvd(pkiMessage.ssvukb.ufplvb.udfkrf);
            macBuilder.hdogit(aLgId);

            return upnnak.incdhb(((upnnoi)Calculate(macBuilder.hdogiv(password).xuaxqx())).xtgpbu(), pkiMessage.bawrdl.rfjuji());
        }
    }
}
