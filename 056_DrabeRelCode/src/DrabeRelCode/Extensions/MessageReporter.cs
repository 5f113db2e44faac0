/*
 * Holds one message, chosen by an integer id plus format arguments, and writes it to standard
 * output in one of three ways: unconditionally, filtered by severity, level and a running counter,
 * or just before throwing it as an exception. Print and Fail both build the text through
 * GetMessage. GetMessage gets a format string from the overridable GetMessageText and fills it
 * with messageArgs through String.Format. Callers set the internal messageId and messageArgs
 * fields, and Level, before reporting. Reset sets both counter and messageId to the value from
 * kytdkl.bpqynq(3).
 */
namespace DrabeRelCode.Extensions {
    using System;
    using System.Globalization;
    
    
    /// <summary>
    /// Every behaviour member is virtual, so a subclass can change filtering, output or the message
    /// table. The protected GetMessageText is the hook for the table alone.
    /// </summary>
    internal class MessageReporter {

        /// <summary>
        /// Key into GetMessageText. It is cast to kysylm without a range check, so any int is
        /// accepted, and one matching no named member gets the default text.
        /// </summary>
        internal int messageId;

        /// <summary>
        /// Values for the format placeholders. GetMessage replaces this array when the text lookup
        /// for messageId yields null, so after that call the caller's arguments are gone.
        /// </summary>
        internal object[] messageArgs;

        /// <summary>
        /// Verbosity threshold. A report whose severity is at or above the kytdkl.bpqynq(3) value
        /// prints only when this is at least that severity.
        /// </summary>
        internal int level;

        /// <summary>
        /// Tally of lower-severity reports, advanced by the kytdkl.bpqynq(2) value per report.
        /// Being zero lets such a report print regardless of level.
        /// </summary>
        internal int counter;

        /// <summary>
        /// Fields keep their C# defaults: id 0, level 0, counter 0 and messageArgs null. Callers
        /// must assign messageArgs before any print, because String.Format rejects a null argument
        /// array.
        /// </summary>
        public MessageReporter() {
        }

        /// <summary>
        /// The setter stores any int unchecked. Only Report reads it, comparing it with severities
        /// and with the kytdkl.bpqynq(20) value.
        /// </summary>
        public int Level {
            get {
                return level;
            }
            set {
                level = value;
            }
        }

        /// <summary>
        /// Read-only here, but the backing field is internal, so code elsewhere in the assembly can
        /// still change it.
        /// </summary>
        public int Counter {
            get {
                return counter;
            }
        }

        /// <summary>
        /// Printing happens before the throw, so the text reaches the console even when a caller
        /// catches the exception. GetMessage runs once for each step and is expected to give the
        /// same text both times. The thrown type is plain System.Exception, so only a general catch
        /// handles it.
        /// </summary>
        public virtual void Fail() {
            Print();
            throw new global::System.Exception(GetMessage());
        }

        /// <summary>
        /// Sorts a report into one of two paths by comparing its severity with a threshold. Only
        /// the lower path changes state.
        /// </summary>
        public virtual void Report(int severity) {
            // High-severity path. It prints only if level reaches this severity and returns
            // without touching counter, so these reports never affect which later low-severity
            // reports print.
            if ((severity >= global::DrabeRelCode.Extensions.kytdkl.bpqynq(3))) {
                if ((level >= severity)) {
                    Print();
                }
                return;
            }
            // Low-severity path. It prints when no low-severity report has been counted since the
            // last reset, or when level reaches the kytdkl.bpqynq(20) value. For example, with
            // counter at zero and a low level, the first call prints and advances counter, and a
            // second identical call prints nothing.
            if (((counter == 0) || (level >= global::DrabeRelCode.Extensions.kytdkl.bpqynq(20)))) {
                Print();
            }
            // The counter advances whether or not the message was printed, so suppression depends
            // on how many reports were made, not on how many appeared.
            counter += global::DrabeRelCode.Extensions.kytdkl.bpqynq(2);
        }

        public virtual void Print() {
            // Writes one line per call to standard output. Any exception thrown while GetMessage
            // formats the text propagates out of Print, and out of Fail before its own throw.
            global::System.Console.WriteLine(GetMessage());
        }

        /// <summary>
        /// Builds the final text. The format comes from GetMessageText(messageId), and messageArgs
        /// must supply every placeholder index the format uses, or String.Format throws
        /// FormatException.
        /// </summary>
        public virtual string GetMessage() {
            string format = GetMessageText(messageId);
            // Fallback for a null lookup, which an override of GetMessageText can produce.
            // messageId is left unchanged, so the same fallback repeats on each later call.
            if ((format == null)) {
                // A fresh array holds the failing id for the fallback text. It is stored in
                // messageArgs rather than kept local, so later calls format with it too.
                object[] args = new object[global::DrabeRelCode.Extensions.kytdkl.bpqynq(2)];
                args[global::DrabeRelCode.Extensions.kytdkl.bpqynq(3)] = messageId;
                messageArgs = args;
                // The fallback format comes from the id equal to the kytdkl.bpqynq(3) value. That
                // is the same value Reset assigns, so after a reset the normal lookup resolves to
                // this text.
                format = GetMessageText(global::DrabeRelCode.Extensions.kytdkl.bpqynq(3));
            }
            // Formatting uses CurrentCulture, so numbers and dates in the arguments follow the
            // calling thread's culture and the same message can read differently between threads.
            return global::System.String.Format(global::System.Globalization.CultureInfo.CurrentCulture, format, messageArgs);
        }

        /// <summary>
        /// Clears the counter so the next low-severity report prints again, and sets messageId to
        /// the same value. level and messageArgs are left as they are and must be reassigned
        /// separately if needed.
        /// </summary>
        public virtual void Reset() {
            counter = global::DrabeRelCode.Extensions.kytdkl.bpqynq(3);
            messageId = global::DrabeRelCode.Extensions.kytdkl.bpqynq(3);
        }

        /// <summary>
        /// Maps an id to its format text through a switch on kysylm. Each branch returns the result
        /// of a kytdko.bpqyoa call with an empty string and a number, with no caching.
        /// </summary>
        protected virtual string GetMessageText(int id) {
            switch ((kysylm)id) {
            // This case shares its body with default, so this member and every id outside the
            // listed members resolve to the same text.
            case kysylm.jyxbgw:
            default:
                // The result is returned as is. GetMessage treats null as "no text" and switches
                // to its fallback format.
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61418);
            case kysylm.jyxbgx:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63584);
            case kysylm.jyxbgy:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60810);
            case kysylm.jyxbgz:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63705);
            case kysylm.jyxbha:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 62623);
            case kysylm.jyxbhb:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 57369);
            case kysylm.jyxbhc:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 62429);
            case kysylm.jyxbhd:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 62675);
            case kysylm.jyxbhe:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 57515);
            case kysylm.jyxbhf:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 57574);
            case kysylm.jyxbhg:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 62925);
            case kysylm.jyxbhh:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58053);
            case kysylm.jyxbhi:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60601);
            case kysylm.jyxbhj:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 62153);
            case kysylm.jyxbhk:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 59836);
            case kysylm.jyxbhl:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 57596);
            case kysylm.jyxbhm:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60540);
            case kysylm.jyxbhn:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63095);
            case kysylm.jyxbho:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58638);
            case kysylm.jyxbhp:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 57698);
            case kysylm.jyxbhq:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58696);
            case kysylm.jyxbhr:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63481);
            case kysylm.jyxbhs:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61576);
            case kysylm.jyxbht:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 57502);
            case kysylm.jyxbhu:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60699);
            case kysylm.jyxbhv:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63695);
            case kysylm.jyxbhw:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60970);
            case kysylm.jyxbhx:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61440);
            case kysylm.jyxbhy:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 59533);
            case kysylm.jyxbhz:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58517);
            case kysylm.jyxbia:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 62441);
            case kysylm.jyxbib:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60591);
            case kysylm.jyxbic:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 62890);
            case kysylm.jyxbid:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60195);
            case kysylm.jyxbie:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61587);
            case kysylm.jyxbif:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58031);
            case kysylm.jyxbig:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61825);
            case kysylm.jyxbih:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 59069);
            case kysylm.jyxbii:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60585);
            case kysylm.jyxbij:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63157);
            case kysylm.jyxbik:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61446);
            case kysylm.jyxbil:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61304);
            case kysylm.jyxbim:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 59920);
            case kysylm.jyxbin:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 62667);
            case kysylm.jyxbio:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 59097);
            case kysylm.jyxbip:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58492);
            case kysylm.jyxbiq:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61599);
            case kysylm.jyxbir:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60717);
            case kysylm.jyxbis:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 57606);
            case kysylm.jyxbit:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61656);
            case kysylm.jyxbiu:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58236);
            case kysylm.jyxbiv:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58418);
            case kysylm.jyxbiw:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 59928);
            case kysylm.jyxbix:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61698);
            case kysylm.jyxbiy:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58329);
            case kysylm.jyxbiz:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58204);
            case kysylm.jyxbja:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63379);
            case kysylm.jyxbjb:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60738);
            case kysylm.jyxbjc:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61048);
            case kysylm.jyxbjd:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63068);
            case kysylm.jyxbje:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61755);
            case kysylm.jyxbjf:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60257);
            case kysylm.jyxbjg:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 59745);
            case kysylm.jyxbjh:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 59838);
            case kysylm.jyxbji:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 59664);
            case kysylm.jyxbjj:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60669);
            case kysylm.jyxbjk:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 59793);
            case kysylm.jyxbjl:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 57792);
            case kysylm.jyxbjm:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 57950);
            case kysylm.jyxbjn:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 59316);
            case kysylm.jyxbjo:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63059);
            case kysylm.jyxbjp:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 62987);
            case kysylm.jyxbjq:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58975);
            case kysylm.jyxbjr:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63087);
            case kysylm.jyxbjs:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58383);
            case kysylm.jyxbjt:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60078);
            case kysylm.jyxbju:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61336);
            case kysylm.jyxbjv:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60642);
            case kysylm.jyxbjw:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 62249);
            case kysylm.jyxbjx:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 62643);
            case kysylm.jyxbjy:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60193);
            case kysylm.jyxbjz:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60478);
            case kysylm.jyxbka:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61201);
            case kysylm.jyxbkb:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58014);
            case kysylm.jyxbkc:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58040);
            case kysylm.jyxbkd:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60603);
            case kysylm.jyxbke:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 59075);
            case kysylm.jyxbkf:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 57421);
            case kysylm.jyxbkg:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63552);
            case kysylm.jyxbkh:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63549);
            case kysylm.jyxbki:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 60697);
            case kysylm.jyxbkj:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63480);
            case kysylm.jyxbkk:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61700);
            case kysylm.jyxbkl:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 57920);
            case kysylm.jyxbkm:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61328);
            case kysylm.jyxbkn:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58216);
            case kysylm.jyxbko:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 59413);
            case kysylm.jyxbkp:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61169);
            case kysylm.jyxbkq:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58798);
            case kysylm.jyxbkr:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61766);
            case kysylm.jyxbks:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 57386);
            case kysylm.jyxbkt:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 61324);
            case kysylm.jyxbku:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58175);
            case kysylm.jyxbkv:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 63420);
            // Last named case. A kysylm member added without a case here falls through to default
            // and receives the first text rather than failing.
            case kysylm.jyxbkw:
                return global::DrabeRelCode.Extensions.kytdko.bpqyoa("", 58010);
            }
        }
    }
}
