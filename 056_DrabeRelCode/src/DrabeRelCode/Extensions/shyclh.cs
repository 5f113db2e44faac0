/*
 * Builds a message from a shyclj request: xurlcg gathers the error and three request sections into
 * an inner message, wraps it as a body, may replace that body's payload through a key-derived
 * object, and nests it under a header. tbdroy renders the result once and caches the text.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class shyclh : shyclk {
        private shyclj request;

        private shycln keyProvider;

        private shycms message;

        private string messageText;

        /// <summary>
        /// Reading this before xurlcg has run leaves message null; the cached text is reused until
        /// xurlcg clears it.
        /// </summary>
        public override string tbdroy {
            get {
                if (messageText == null)
                    messageText = message.ToString();
                return messageText;
                }
            }
        internal shycms evxiax { get { return message; } }

        public shyclh(shyclj query) : base(shycxr.jhdhry(shyhme.dpdmfv("", 62168), shyhmb.dpdmfl(961))) {
            if (query == null) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61793), shyhmb.dpdmfl(962)));
            request = query;
            // A key provider exists only for a non-empty key, so requests without one always skip
            // the body replacement in xurlcg.
            if (string.IsNullOrEmpty(query.agfcfl) == false)
                keyProvider = new shyclp(query.agfcfl);
            }

        public override void xurlcg() {
            shycms header;
            shycmq body;
            message = new shycms();
            messageText = null;
            message.hauljr = request.agfcfn;
            AddError();
            CollectEnvironment();
            CollectSettings();
            CollectFeatures();
            header = CreateHeader();
            body = new shycmq(shycxr.jhdhry(shyhme.dpdmfv("", 59366), shyhmb.dpdmfl(963)), message);
            // When rqrliv yields an object, the inner message's hauljr is set to false and the
            // body payload is replaced by pkgkyl applied to its string form; a null result leaves
            // the body unchanged.
            if (keyProvider != null) {
                shycll encryptor = keyProvider.rqrliv();
                if (encryptor != null) {
                    message.hauljr = false;
                    body.jothdt = encryptor.pkgkyl(body.jothdt.ToString());
                    }
                }
            header.Add(body);
            // The header, now holding the body, replaces the inner message, so evxiax and tbdroy
            // see the wrapped form afterwards.
            message = header;
            }

        private shycms CreateHeader() {
            shycms header = new shycms();
            header.hauljr = request.agfcfn;
            header.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 59039), shyhmb.dpdmfl(964)), shycxr.jhdhry(shyhme.dpdmfv("", 58056), shyhmb.dpdmfl(965)));
            header.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 59326), shyhmb.dpdmfl(966)), shyclk.vatkim);
            header.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 58860), shyhmb.dpdmfl(967)), dqbuwv ?? System.DateTime.UtcNow);

            var hostedKey = shycxr.jhdhry(shyhme.dpdmfv("", 59390), shyhmb.dpdmfl(968));
            var hasKey = !string.IsNullOrEmpty(request.agfcfl);
            header.uciqrs(hostedKey, hasKey);
            return header;
            }

        /// <summary>
        /// Each collection step swallows its own exceptions, so a failing section is simply left
        /// out and the later steps still run.
        /// </summary>
        private void AddError() {
            try {
                evxiax.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 57469), shyhmb.dpdmfl(969)), dqbuwt);
                }
            catch {
                }
            }

        private void CollectEnvironment() {
            try {
                new shyckq(evxiax, request.agfcfh).yuxlrg();
                }
            catch {
                }
            }

        private void CollectSettings() {
            try {
                new shycko(evxiax, request.agfcfi).yuxlrg();
                }
            catch {
                }
            }

        private void CollectFeatures() {
            try {
                new shyckv(evxiax, request.agfcfj).yuxlrg();
                }
            catch {
                }
            }
        }
    }
