/*
 * Exposes reader settings owned by another object: a mode, an enabled flag, two write-only text
 * values and eight boolean flags that all live as bits in one Settings field. Settings is looked
 * up through the owner on every access, so this class keeps no copy of those values. Validate
 * checks the mode against two Settings strings.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class ReaderOptions
    {
        private readonly wbbpqk owner;
        private wbbpsc mode;
        internal bool isEnabled;

        internal ReaderOptions(wbbpqk ownerContext)
        {
            // The enabled state is fixed once here from a wbbqdx.ivdtqr result compared with zero;
            // nothing in this class changes it later.
            isEnabled = wbbqdx.ivdtqr(2) != 0;
            owner = ownerContext;
        }

        /// <summary>
        /// The check passes when the mode's underlying value is zero or either Settings string is
        /// non-empty. Otherwise it writes wbbpoj.smeana into errorMessage, so the caller's message
        /// changes only on that path.
        /// </summary>
        internal bool Validate(ref string errorMessage)
        {
            if ((int)mode == 0 || !string.IsNullOrEmpty(Settings.rlllef) || !string.IsNullOrEmpty(Settings.rlllee))
            {
                return wbbqdx.ivdtqr(2) != 0;
            }

            errorMessage = wbbpoj.smeana;
            return wbbqdx.ivdtqr(3) != 0;
        }

        /// <summary>
        /// The property re-reads owner.rlllck.ipjvno on each call, so later reassignments there are
        /// seen at once.
        /// </summary>
        internal wbbpsj Settings
        {
            get { return owner.rlllck.ipjvno; }
        }

        public wbbpsc Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
        }

        /// <summary>
        /// Both text properties are write-only and pass the value straight to Settings.
        /// </summary>
        public string PrimaryText
        {
            set { Settings.rreybx = value; }
        }

        public string SecondaryText
        {
            set { Settings.rreyby = value; }
        }

        /// <summary>
        /// The getter masks rreybv and returns true when the result, as unsigned, is above a second
        /// value. The setter ORs the mask in for true but ANDs with a different argument for false,
        /// so each flag has three arguments to keep in step.
        /// </summary>
        public bool OptionA
        {
            get { return (uint)((int)Settings.rreybv & wbbqdx.ivdtqr(10)) > (uint)wbbqdx.ivdtqr(3); }
            set { Settings.rreybv = !value ? (wbbpsd)((int)Settings.rreybv & wbbqdx.ivdtqr(120)) : (wbbpsd)((int)Settings.rreybv | wbbqdx.ivdtqr(10)); }
        }

        /// <summary>
        /// The other flags repeat this pattern with their own arguments. Each setter reads,
        /// modifies and rewrites all of rreybv.
        /// </summary>
        public bool OptionB
        {
            get { return (uint)((int)Settings.rreybv & wbbqdx.ivdtqr(4)) > (uint)wbbqdx.ivdtqr(3); }
            set { Settings.rreybv = !value ? (wbbpsd)((int)Settings.rreybv & wbbqdx.ivdtqr(112)) : (wbbpsd)((int)Settings.rreybv | wbbqdx.ivdtqr(4)); }
        }

        public bool OptionC
        {
            get { return (uint)((int)Settings.rreybv & wbbqdx.ivdtqr(78)) > (uint)wbbqdx.ivdtqr(3); }
            set { Settings.rreybv = !value ? (wbbpsd)((int)Settings.rreybv & wbbqdx.ivdtqr(251)) : (wbbpsd)((int)Settings.rreybv | wbbqdx.ivdtqr(78)); }
        }

        public bool OptionD
        {
            get { return (uint)((int)Settings.rreybv & wbbqdx.ivdtqr(79)) > (uint)wbbqdx.ivdtqr(3); }
            set { Settings.rreybv = !value ? (wbbpsd)((int)Settings.rreybv & wbbqdx.ivdtqr(2798)) : (wbbpsd)((int)Settings.rreybv | wbbqdx.ivdtqr(79)); }
        }

        public bool OptionE
        {
            get { return (uint)((int)Settings.rreybv & wbbqdx.ivdtqr(17)) > (uint)wbbqdx.ivdtqr(3); }
            set { Settings.rreybv = !value ? (wbbpsd)((int)Settings.rreybv & wbbqdx.ivdtqr(3889)) : (wbbpsd)((int)Settings.rreybv | wbbqdx.ivdtqr(17)); }
        }

        public bool OptionF
        {
            get { return (uint)((int)Settings.rreybv & wbbqdx.ivdtqr(57)) > (uint)wbbqdx.ivdtqr(3); }
            set { Settings.rreybv = !value ? (wbbpsd)((int)Settings.rreybv & wbbqdx.ivdtqr(2644)) : (wbbpsd)((int)Settings.rreybv | wbbqdx.ivdtqr(57)); }
        }

        public bool OptionG
        {
            get { return (uint)((int)Settings.rreybv & wbbqdx.ivdtqr(58)) > (uint)wbbqdx.ivdtqr(3); }
            set { Settings.rreybv = !value ? (wbbpsd)((int)Settings.rreybv & wbbqdx.ivdtqr(2602)) : (wbbpsd)((int)Settings.rreybv | wbbqdx.ivdtqr(58)); }
        }

        public bool OptionH
        {
            get { return (uint)((int)Settings.rreybv & wbbqdx.ivdtqr(64)) > (uint)wbbqdx.ivdtqr(3); }
            set { Settings.rreybv = !value ? (wbbpsd)((int)Settings.rreybv & wbbqdx.ivdtqr(3890)) : (wbbpsd)((int)Settings.rreybv | wbbqdx.ivdtqr(64)); }
        }
    }
}
