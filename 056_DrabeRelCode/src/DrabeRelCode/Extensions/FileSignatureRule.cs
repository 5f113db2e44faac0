/*
 * Tests a stored signature string against data from the context's upnmfg service. A reader built
 * over that service performs the test. A failed test yields valid, while a passed test hands the
 * result to the base rule's cutoff check.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class FileSignatureRule : ValidationRule
    {
        public override string Name
        {
            get { return upnmti.vjwmtr(upnrhr.qvqupl("FileSignature", 62612), upnrho.qvqupb(1004)); }
        }




        public string qlmdak
        {
            get
            {
                uycyaf(Name, upnmti.vjwmtr(upnrhr.qvqupl("ContainerNameExpression", 60526), upnrho.qvqupb(1005)));
                return signature;
            }
            set
            {
                signature = value;
            }
        }



        /// <summary>
        /// This byte array is stored separately from the string signature, and the vbgysu shown
        /// here reads only the string.
        /// </summary>
        public byte[]
            qlmdal
        {
            get
            {
                uycyaf(Name, upnmti.vjwmtr(upnrhr.qvqupl("StreamSignature", 59263),
                    upnrho.qvqupb(1006)));
                return streamSignature;
            }
            set
            {
                streamSignature = value;
            }
        }


        private string signature;
        private byte[] streamSignature;

        public FileSignatureRule()
        {
        }


        public override upnmhi vbgysu(upnmet context, System.Type type, object value)
        {
            if (context == null)
            {
                throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("context", 59297), upnrho.qvqupb(1007)));
            }



            var od = context.oodgbr(typeof(upnmfg)) as upnmfg;
            if (od == null)
                throw new System.InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl(
                    "A Stream Signature must be Validated against the Graph Context.", 58815), upnrho.qvqupb(1008)));



            // A new reader is built on every call, so no reader state carries over between
            // validations.
            var reader = new upnmie(od);


            // The signature field is read directly, bypassing the getter and its property-rule
            // notification.
            if (!reader.hyhmyc(signature))
            {
                return upnmhi.valid;
            }


            return base.vbgysu(context, type, value);
        }


    }
}
