/*
 * Reads a version number out of a document header, and opens documents from files or streams.
 * GetHeaderVersion decodes the header bytes to text and finds a marker. It reads two characters at
 * fixed offsets after the marker, range-checks them and combines them as major times a factor plus
 * minor, trying upnqmq.dvfhkv decoding first and ASCII second. GetFileVersion and GetStreamVersion
 * read a fixed-size header into a new buffer and pass it to GetHeaderVersion, while GetVersion
 * passes a caller's buffer straight through. The Open overloads fill in null password or options
 * and a default upnqlz mode, then funnel into OpenFileCore or tvlaeb.
 */
using System;
using System.IO;
using System.Text;

namespace DrabeRelCode.Extensions {
    internal static partial class DocumentLoader {
        /// <summary>
        /// Never throws: every exception inside either attempt is swallowed, and when neither
        /// attempt reaches its return the method yields upnrho.qvqupb(3), the same value the other
        /// version readers return on failure. A header too short for the offsets read after the
        /// marker makes an indexer throw, which simply counts as a failed attempt.
        /// </summary>
        internal static int GetHeaderVersion(byte[] header) {
            // These locals live outside the loops so that a value set in one state survives into
            // the states that read it later.
            var markerIndex = 0;
            char major = '\0';
            char minor = '\0';
            var version = 0;
            try {
                // Decodes the header with upnqmq.dvfhkv; if the offset and length arguments don't
                // fit the array, the throw goes to the empty catch and on to the ASCII attempt.
                var text = upnqmq.dvfhkv.GetString(header, upnrho.qvqupb(3), header.Length);
                // state drives a flattened dispatch: each pass XORs it with a constant and
                // switches on the result plus 110, so a case runs when the value assigned to state
                // maps onto its label, not in textual order.
                var state = upnojs.icisvv(93);
                // Setting failed is the only way out of this loop other than a return or an
                // exception, and it leads to the second attempt.
                var failed = false;
                while (!failed) {
                    state ^= upnrho.qvqupb(252);
                    switch (state + 110) {
                        case 0:
                            // Finds the marker with the comparison mode cast from
                            // upnrho.qvqupb(10); markerIndex then anchors every later character
                            // read.
                            markerIndex = text.IndexOf(upnrhr.qvqupl("³ֶþ羿", 57806), (StringComparison)upnrho.qvqupb(10));
                            state = upnojs.icisvv(89);
                            break;
                        case 1:
                            // Requires the character at a fixed offset past the marker to equal
                            // upnrho.qvqupb(90); the ASCII attempt repeats the same test.
                            if (text[markerIndex + upnrho.qvqupb(29)] != upnrho.qvqupb(90)) {
                                failed = true;
                            } else {
                                state = -30;
                            }

                            break;
                        case 2:
                            // Fails when this second string's position is below upnrho.qvqupb(3);
                            // the ASCII attempt looks for a different string here.
                            if (text.IndexOf(upnrhr.qvqupl("ܾžؼᾛȟțޤޮܢ", 59647), (StringComparison)upnrho.qvqupb(10)) < upnrho.qvqupb(3)) {
                                failed = true;
                            } else {
                                state = -24;
                            }

                            break;
                        case 3:
                            // When the character at upnrho.qvqupb(3) equals upnrho.qvqupb(1566)
                            // the marker search runs directly; otherwise another state is taken
                            // first.
                            if (text[upnrho.qvqupb(3)] == upnrho.qvqupb(1566)) {
                                markerIndex = text.IndexOf(upnrhr.qvqupl("³ֶþ羿", 57806), (StringComparison)upnrho.qvqupb(10));
                                state = upnojs.icisvv(89);
                            } else {
                                state = -18;
                            }

                            break;
                        case 4:
                            // Rejects a marker position not above upnrho.qvqupb(3) before any
                            // offset past it is read.
                            if (markerIndex <= upnrho.qvqupb(3)) {
                                failed = true;
                            } else {
                                state = -23;
                            }

                            break;
                        case 5:
                            // Pass-through state that only moves the machine on.
                            state = -19;
                            break;
                        case 6:
                            // Reads the major character at a fixed offset past the marker; it is
                            // range-checked inside the inner loop before the formula uses it.
                            major = text[markerIndex + upnrho.qvqupb(10)];
                            state = -29;
                            break;
                        case 7: {
                            // A second dispatch on step, XORed each pass with upnrho.qvqupb(176),
                            // reads minor, checks both characters and returns the version; because
                            // both loops share failed, any failed check ends the inner loop and
                            // the outer one too.
                            var step = upnrho.qvqupb(104);
                            while (!failed) {
                                step ^= upnrho.qvqupb(176);
                                switch (step) {
                                    case 110:
                                        step = 25;
                                        break;
                                    case 111:
                                        minor = text[markerIndex + upnrho.qvqupb(73)];
                                        step = upnrho.qvqupb(29);
                                        break;
                                    case 112:
                                        // minor must lie from upnrho.qvqupb(34) up to
                                        // upnrho.qvqupb(92); the lower bound is the same base the
                                        // formula subtracts, so the minor term is never negative.
                                        if (minor < upnrho.qvqupb(34)) {
                                            failed = true;
                                        } else {
                                            step = 6;
                                        }

                                        break;
                                    case 113:
                                        if (minor > upnrho.qvqupb(92)) {
                                            failed = true;
                                        } else {
                                            step = 3;
                                        }

                                        break;
                                    case 114:
                                        // major must be at least upnrho.qvqupb(152) and below
                                        // upnrho.qvqupb(96).
                                        if (major >= upnrho.qvqupb(152)) {
                                            step = 4;
                                        } else {
                                            failed = true;
                                        }

                                        break;
                                    case 115:
                                        if (major < upnrho.qvqupb(96)) {
                                            step = 7;
                                        } else {
                                            failed = true;
                                        }

                                        break;
                                    case 116:
                                        // Subtracts the base upnrho.qvqupb(34) from each character
                                        // and weights major by upnrho.qvqupb(15); for example, a
                                        // major two above the base and a minor three above it give
                                        // 2 × upnrho.qvqupb(15) + 3.
                                        version = (major - upnrho.qvqupb(34)) * upnrho.qvqupb(15) + (minor - upnrho.qvqupb(34));
                                        step = 2;
                                        break;
                                    case 117:
                                        // The only success exit of the first attempt.
                                        return version;
                                    default:
                                        // Unmatched values restart the inner sequence from its
                                        // initial step.
                                        step = upnrho.qvqupb(104);
                                        break;
                                }
                            }

                            break;
                        }
                        default:
                            // Unmatched values reset state to its starting value, so the loop
                            // keeps cycling until a case sets failed or returns.
                            state = upnojs.icisvv(93);
                            break;
                    }
                }
            }
            catch {
            }

            // Second attempt, reached after the first fails or throws: it decodes the whole header
            // as ASCII and applies the same marker, separator, range and formula rules.
            try {
                var text = Encoding.ASCII.GetString(header);
                // Proceeds when the character at upnrho.qvqupb(3) equals upnrho.qvqupb(1566) or
                // the other string occurs at or after that position.
                if (text[upnrho.qvqupb(3)] == upnrho.qvqupb(1566) || text.IndexOf(upnrhr.qvqupl("Ӿܠް볿ͺջȺ", 59647), (StringComparison)upnrho.qvqupb(10)) >= upnrho.qvqupb(3)) {
                    var index = text.IndexOf(upnrhr.qvqupl("³ֶþ羿", 57806), (StringComparison)upnrho.qvqupb(10));
                    // The marker position and separator tests of the first attempt, joined into
                    // one condition.
                    if (index > upnrho.qvqupb(3) && text[index + upnrho.qvqupb(29)] == upnrho.qvqupb(90)) {
                        // majorDigit is read before the loop; the loop reads minorDigit, checks
                        // both ranges and applies the formula.
                        var majorDigit = text[index + upnrho.qvqupb(10)];
                        char minorDigit = '\0';
                        // step is XORed with upnrho.qvqupb(172) each pass; a failed check leaves
                        // the loop and the method falls through to the fallback return.
                        var step = upnmvr.tpuqkp(59);
                        var failed = false;
                        while (!failed) {
                            step ^= upnrho.qvqupb(172);
                            switch (step) {
                                case -113:
                                    minorDigit = text[index + upnrho.qvqupb(73)];
                                    step = -31;
                                    break;
                                case -112:
                                    if (majorDigit < upnrho.qvqupb(152)) {
                                        failed = true;
                                    } else {
                                        step = -30;
                                    }

                                    break;
                                case -111:
                                    step = -32;
                                    break;
                                case -110:
                                    if (minorDigit < upnrho.qvqupb(34)) {
                                        failed = true;
                                    } else {
                                        step = -27;
                                    }

                                    break;
                                case -109:
                                    if (majorDigit >= upnrho.qvqupb(96)) {
                                        failed = true;
                                    } else {
                                        step = -29;
                                    }

                                    break;
                                case -108:
                                    if (minorDigit > upnrho.qvqupb(92)) {
                                        failed = true;
                                    } else {
                                        step = upnoxw.ctosmp(78);
                                    }

                                    break;
                                case -107:
                                    // Same formula as the first attempt, applied to the
                                    // ASCII-decoded characters.
                                    version = (majorDigit - upnrho.qvqupb(34)) * upnrho.qvqupb(15) + (minorDigit - upnrho.qvqupb(34));
                                    step = -25;
                                    break;
                                case -106:
                                    return version;
                                default:
                                    step = upnmvr.tpuqkp(59);
                                    break;
                            }
                        }
                    }
                }
            }
            catch {
            }

            // Fallback for a header neither attempt could read, including a null or empty array,
            // since both make the decoding or indexing throw.
            return upnrho.qvqupb(3);
        }

        /// <summary>
        /// Opens a file with no password or options and the mode upnrho.qvqupb(3) cast to upnqlz;
        /// flag passes unchanged through OpenFileCore to tvlaeb.
        /// </summary>
        public static upnqjw OpenFile(string path, bool flag) {
            checked {
                return OpenFileCore(path, null, (upnqlz)upnrho.qvqupb(3), null, flag);
            }
        }

        /// <summary>
        /// Stream form of OpenFile, reaching tvlaeb through OpenStreamWithMode and
        /// OpenStreamWithPasswordAndMode with no password or options; the stream is not closed
        /// here, so the caller keeps ownership of it.
        /// </summary>
        public static upnqjw OpenStream(Stream stream, bool flag) {
            checked {
                return OpenStreamWithMode(stream, (upnqlz)upnrho.qvqupb(3), flag);
            }
        }

        /// <summary>
        /// The file overloads differ only in which of password, mode and options they supply;
        /// whatever they omit becomes null or the default mode.
        /// </summary>
        public static upnqjw OpenFileWithMode(string path, upnqlz mode, bool flag) {
            return OpenFileCore(path, null, mode, null, flag);
        }

        /// <summary>
        /// Same defaults as OpenFile, plus a password.
        /// </summary>
        public static upnqjw OpenFileWithPassword(string path, string password, bool flag) {
            checked {
                return OpenFileCore(path, password, (upnqlz)upnrho.qvqupb(3), null, flag);
            }
        }

        /// <summary>
        /// Stream form with a chosen mode and no password.
        /// </summary>
        public static upnqjw OpenStreamWithMode(Stream stream, upnqlz mode, bool flag) {
            return OpenStreamWithPasswordAndMode(stream, null, mode, flag);
        }

        /// <summary>
        /// File form taking options; the password stays null.
        /// </summary>
        public static upnqjw OpenFileWithOptions(string path, upnqlz mode, upnqmg options, bool flag) {
            return OpenFileCore(path, null, mode, options, flag);
        }

        /// <summary>
        /// File form with both password and mode; options stay null.
        /// </summary>
        public static upnqjw OpenFileWithPasswordAndMode(string path, string password, upnqlz mode, bool flag) {
            return OpenFileCore(path, password, mode, null, flag);
        }

        /// <summary>
        /// Skips OpenStreamWithPasswordAndMode because options must reach tvlaeb.
        /// </summary>
        public static upnqjw OpenStreamWithOptions(Stream stream, upnqlz mode, upnqmg options, bool flag) {
            return tvlaeb(stream, null, mode, options, flag);
        }

        /// <summary>
        /// All stream overloads that carry no options end up here.
        /// </summary>
        public static upnqjw OpenStreamWithPasswordAndMode(Stream stream, string password, upnqlz mode, bool flag) {
            return tvlaeb(stream, password, mode, null, flag);
        }

        /// <summary>
        /// Opens path with the FileMode and FileAccess cast from upnrho.qvqupb(20) and
        /// upnrho.qvqupb(2) and hands the stream to tvlaeb. The finally closes the stream whether
        /// tvlaeb returns or throws, so the stream is unusable once this method returns. Exceptions
        /// from opening or loading reach the caller.
        /// </summary>
        public static upnqjw OpenFileCore(string path, string password, upnqlz mode, upnqmg options, bool flag) {
            upnqjw document;
            Stream stream = null;
            try {
                stream = new FileStream(path, (FileMode)upnrho.qvqupb(20), (FileAccess)upnrho.qvqupb(2));
                document = tvlaeb(stream, password, mode, options, flag);
                if (document != null) {
                    // GetFullPath resolves a relative path against the current directory, so the
                    // stored path stays valid if the working directory later changes.
                    document.jmxmns = Path.GetFullPath(path);
                }
            }
            finally {
                // stream is still null when the FileStream constructor threw, leaving nothing to
                // close.
                if (stream != null) {
                    stream.Close();
                }
            }

            return document;
        }

        /// <summary>
        /// Returns the header version of the file, or upnrho.qvqupb(3) when the file is missing or
        /// anything throws; unlike the Open methods it never throws. Only the path returned by
        /// upnqvc.hwyjdw is checked and opened, and its out value is not used.
        /// </summary>
        public static int GetFileVersion(string path) {
            byte[] header = null;
            var version = 0;
            FileStream stream = null;
            try {
                var resolvedPath = upnqvc.hwyjdw(path, out int resolvedKind);
                if (File.Exists(resolvedPath)) {
                    // Same mode and access as OpenFileCore, plus the FileShare value cast from
                    // upnrho.qvqupb(20).
                    stream = new FileStream(resolvedPath, (FileMode)upnrho.qvqupb(20), (FileAccess)upnrho.qvqupb(2), (FileShare)upnrho.qvqupb(20));
                    // step, route and selector form a three-level dispatch. selector chooses
                    // between resetting route and handing over to it, route chooses between
                    // resetting step and running a step action, and step picks the header action.
                    var step = upnrho.qvqupb(206);
                    var route = -8;
                    route ^= upnrho.qvqupb(219);
                    var selector = upnrho.qvqupb(106);
                    while (true) {
                        selector ^= upnrho.qvqupb(252);
                        var advanceStep = false;
                        var advanceRoute = false;
                        switch (selector) {
                            case 110:
                                route = upnmvr.tpuqkp(61);
                                selector = 11;
                                break;
                            case 111:
                                switch (route) {
                                    case -109:
                                        route = -3;
                                        advanceRoute = true;
                                        break;
                                    case -108:
                                        step = upnrho.qvqupb(206);
                                        route = -8;
                                        advanceRoute = true;
                                        break;
                                    case -107:
                                        // The step actions depend on each other: the buffer must
                                        // exist before the read and be filled before
                                        // GetHeaderVersion parses it, and the version is returned
                                        // last.
                                        switch (step) {
                                            case 119:
                                                version = GetHeaderVersion(header);
                                                step = 12;
                                                advanceStep = true;
                                                break;
                                            case 120:
                                                // upnrho.qvqupb(54) bytes, the same buffer size and
                                                // read count GetStreamVersion uses.
                                                header = new byte[upnrho.qvqupb(54)];
                                                step = upnrho.qvqupb(52);
                                                advanceStep = true;
                                                break;
                                            case 121:
                                                step = 14;
                                                advanceStep = true;
                                                break;
                                            case 122:
                                                // The stream was just opened, so this reads from the
                                                // start of the file.
                                                stream.Read(header, upnrho.qvqupb(3), upnrho.qvqupb(54));
                                                step = 0;
                                                advanceStep = true;
                                                break;
                                            case 123:
                                                // Normal exit with what GetHeaderVersion produced;
                                                // the finally still closes the file.
                                                return version;
                                            default:
                                                route = upnojs.icisvv(91);
                                                advanceRoute = true;
                                                break;
                                        }

                                        break;
                                    case -106:
                                        advanceStep = true;
                                        break;
                                    default:
                                        selector = 20;
                                        break;
                                }

                                break;
                            case 112:
                                selector = 10;
                                break;
                            case 113:
                                advanceRoute = true;
                                break;
                            default:
                                selector = upnrho.qvqupb(106);
                                break;
                        }

                        // These updates run after the switch, so a single pass can perform an
                        // action and then move the machine on: step takes the next action's value,
                        // and route and selector are set to reach it.
                        if (advanceStep) {
                            step ^= upnrho.qvqupb(176);
                            route = upnmvr.tpuqkp(61);
                            selector = 11;
                        }

                        // Moves route to its next branch and sends selector back to its entry
                        // value.
                        if (advanceRoute) {
                            route ^= upnrho.qvqupb(219);
                            selector = upnrho.qvqupb(106);
                        }
                    }
                }
            }
            catch {
            }
            finally {
                // Close errors are swallowed so they cannot replace the result already chosen.
                try {
                    if (stream != null) {
                        stream.Close();
                    }
                }
                catch {
                }
            }

            // Reached when the file doesn't exist or any step threw.
            return upnrho.qvqupb(3);
        }

        /// <summary>
        /// Reads the header from the stream's current position, not its start, and puts the
        /// position back so the caller can still load from there; the stream is left open. If
        /// Position can't be read, originalPosition stays -1, the error is swallowed, no restore is
        /// tried, and the result is upnrho.qvqupb(3).
        /// </summary>
        public static int GetStreamVersion(Stream stream) {
            byte[] header = null;
            var version = 0;
            long originalPosition = -1L;
            try {
                originalPosition = stream.Position;
                // Same three-level dispatch as GetFileVersion, with its own constants and case
                // labels.
                var step = upnmvr.tpuqkp(49);
                var route = -31;
                route ^= upnrho.qvqupb(219);
                var selector = upnour.omedsk(58);
                while (true) {
                    selector ^= upnrho.qvqupb(173);
                    var advanceStep = false;
                    var advanceRoute = false;
                    switch (selector) {
                        case -109:
                            switch (route) {
                                case -116:
                                    route = -30;
                                    advanceRoute = true;
                                    break;
                                case -115:
                                    switch (step) {
                                        case -122:
                                            version = GetHeaderVersion(header);
                                            step = -16;
                                            advanceStep = true;
                                            break;
                                        case -121:
                                            // Moves the stream position forward by the bytes read,
                                            // which the finally undoes.
                                            stream.Read(header, upnrho.qvqupb(3), upnrho.qvqupb(54));
                                            step = upnoxw.ctosmp(81);
                                            advanceStep = true;
                                            break;
                                        case -120:
                                            step = -14;
                                            advanceStep = true;
                                            break;
                                        case -119:
                                            header = new byte[upnrho.qvqupb(54)];
                                            step = -3;
                                            advanceStep = true;
                                            break;
                                        case -118:
                                            return version;
                                        default:
                                            route = -32;
                                            advanceRoute = true;
                                            break;
                                    }

                                    break;
                                case -114:
                                    step = upnmvr.tpuqkp(49);
                                    route = -31;
                                    advanceRoute = true;
                                    break;
                                case -113:
                                    advanceStep = true;
                                    break;
                                default:
                                    selector = upnoxw.ctosmp(78);
                                    break;
                            }

                            break;
                        case -108:
                            route = upnour.omedsk(58);
                            selector = -26;
                            break;
                        case -107:
                            selector = -27;
                            break;
                        case -106:
                            advanceRoute = true;
                            break;
                        default:
                            selector = upnour.omedsk(58);
                            break;
                    }

                    if (advanceStep) {
                        step ^= upnrho.qvqupb(252);
                        route = upnour.omedsk(58);
                        selector = -26;
                    }

                    if (advanceRoute) {
                        route ^= upnrho.qvqupb(219);
                        selector = upnour.omedsk(58);
                    }
                }
            }
            catch {
            }
            finally {
                try {
                    if (originalPosition != -1L) {
                        // Restores the caller's position even when the read or the parse threw; a
                        // failure to seek back is swallowed.
                        stream.Position = originalPosition;
                    }
                }
                catch {
                }
            }

            // Reached whenever reading or parsing threw.
            return upnrho.qvqupb(3);
        }

        /// <summary>
        /// Parses a header the caller has already read, with GetHeaderVersion's never-throwing
        /// behaviour and its fallback.
        /// </summary>
        public static int GetVersion(byte[] header) {
            return GetHeaderVersion(header);
        }
    }
}
