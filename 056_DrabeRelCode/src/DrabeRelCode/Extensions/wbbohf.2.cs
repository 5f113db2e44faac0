/*
 * Helpers for reading one zip entry: they turn algorithm and compression codes into text, reject
 * unsupported encryption or compression settings, prepare decryption from a password, map the
 * entry name to a path on disk and re-read the extra field of the local header. The validators and
 * describers are static and use only their arguments. PrepareDecryption, ResolveOutputPath,
 * IsDirectoryEntry and ReadLocalHeaderExtraField work on the entry's own fields, chiefly the
 * stream necukn and the name necujk. ReadLocalHeaderExtraField restores the position of necukn,
 * while PrepareDecryption does not.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class wbbohf
    {
        /// <summary>
        /// Zero and each listed id map to fixed text, and any other id is formatted into a fallback
        /// string together with its number.
        /// </summary>
        private static string DescribeAlgorithmId(uint algorithmId)
        {
            if (algorithmId == 0)
                return wbbqea.ivdtrb("", 63291);
            if (algorithmId == wbbqdx.ivdtqr(3079))
                return wbbqea.ivdtrb("", 59263);
            if (algorithmId == wbbqdx.ivdtqr(3079) + 1)
                return wbbqea.ivdtrb("", 61753);
            if (algorithmId == wbbqdx.ivdtqr(3079) + 2)
                return wbbqea.ivdtrb("", 58850);
            if (algorithmId == wbbqdx.ivdtqr(3080))
                return wbbqea.ivdtrb("", 60410);
            if (algorithmId == wbbqdx.ivdtqr(3081))
                return wbbqea.ivdtrb("", 59745);
            if (algorithmId == wbbqdx.ivdtqr(3081) + 1)
                return wbbqea.ivdtrb("", 58916);
            if (algorithmId == wbbqdx.ivdtqr(3081) + 2)
                return wbbqea.ivdtrb("", 62038);
            if (algorithmId == wbbqdx.ivdtqr(3082))
                return wbbqea.ivdtrb("", 60876);
            if (algorithmId == wbbqdx.ivdtqr(3083))
                return wbbqea.ivdtrb("", 61753);
            if (algorithmId == wbbqdx.ivdtqr(3084))
                return wbbqea.ivdtrb("", 61103);
            if (algorithmId == wbbqdx.ivdtqr(3085))
                return wbbqea.ivdtrb("", 63200);
            return string.Format(wbbqea.ivdtrb("", 61850), algorithmId);
        }

        /// <summary>
        /// Codes 0 and 1, offsets 0, 1, 4 and 6 from baseMethod, and two further codes get fixed
        /// text, and anything else falls back to a formatted string holding the number.
        /// </summary>
        private static string DescribeCompressionMethod(short method)
        {
            int baseMethod = wbbqdx.ivdtqr(4);

            if (method == 0)
                return wbbqea.ivdtrb("", 63530);
            if (method == 1)
                return wbbqea.ivdtrb("", 61105);
            if (method == baseMethod)
                return wbbqea.ivdtrb("", 62884);
            if (method == baseMethod + 1)
                return wbbqea.ivdtrb("", 60298);
            if (method == baseMethod + 4)
                return wbbqea.ivdtrb("", 57566);
            if (method == baseMethod + 6)
                return wbbqea.ivdtrb("", 59046);
            if (method == wbbqdx.ivdtqr(154))
                return wbbqea.ivdtrb("", 60935);
            if (method == wbbqdx.ivdtqr(229))
                return wbbqea.ivdtrb("", 57595);
            return string.Format(wbbqea.ivdtrb("", 59410), method);
        }

        /// <summary>
        /// Only the four listed encryption values return. Every other value throws, naming the
        /// described algorithm when algorithmId is non-zero and otherwise the raw numeric
        /// encryption value.
        /// </summary>
        private static void ValidateEncryption(wbbogj encryption, string fileName, uint algorithmId)
        {
            if (encryption == wbbogj.PkzipWeak ||
                encryption == wbbogj.None ||
                encryption == wbbogj.WinZipAes256 ||
                encryption == wbbogj.WinZipAes128)
                return;

            if (algorithmId != 0)
                throw new Ionic.Zip.ZipException(string.Format(wbbqea.ivdtrb("", 61546), fileName, DescribeAlgorithmId(algorithmId)));

            throw new Ionic.Zip.ZipException(string.Format(wbbqea.ivdtrb("", 60251), fileName, (int)encryption));
        }

        /// <summary>
        /// Only 0 and the two codes from ivdtqr pass, and the exception carries the file name, the
        /// numeric method and the caller's methodName.
        /// </summary>
        private static void ValidateCompression(short method, string fileName, string methodName)
        {
            if (method == 0 || method == wbbqdx.ivdtqr(59) || method == wbbqdx.ivdtqr(4))
                return;

            throw new Ionic.Zip.ZipException(string.Format(wbbqea.ivdtrb("", 62213), fileName, method, methodName));
        }

        /// <summary>
        /// Encryption values other than None, PkzipWeak and the two AES values reach the early
        /// return below without any setup.
        /// </summary>
        private void PrepareDecryption(String password)
        {
            if (jcnjxh == wbbogj.None)
                return;

            if (jcnjxh == wbbogj.PkzipWeak)
            {
                if (password == null)
                    throw new Ionic.Zip.ZipException(wbbqea.ivdtrb("", 62792));

                // The stream is moved back from necuko by a fixed header size before qatfll is
                // given this entry, so the weak-cipher state is built with necukn at that offset.
                necukn.Seek(necuko - wbbqdx.ivdtqr(59), SeekOrigin.Begin);
                jcnjvi = wbbohc.qatfll(password, this);
                return;
            }

            if (jcnjxh != wbbogj.WinZipAes128 && jcnjxh != wbbogj.WinZipAes256)
                return;

            if (password == null)
                throw new Ionic.Zip.ZipException(wbbqea.ivdtrb("", 62792));

            // An existing AES object is reused and only its password is replaced, so a repeated
            // call does not reposition the stream.
            if (jcnjvk != null)
            {
                jcnjvk.qgnhto = password;
                return;
            }

            // Both the distance to seek back and the key strength come from the encryption value,
            // and the seek has to happen before aohayf receives necukn.
            int headerLength = dahunr(jcnjxh);
            necukn.Seek(necuko - headerLength, SeekOrigin.Begin);
            int keyStrength = dahunq(jcnjxh);
            jcnjvk = wbbogz.aohayf(password, keyStrength, necukn);
        }

        /// <summary>
        /// outputPath is assigned on every path that returns, and the result is true only for
        /// directory entries, which are created here if they are absent.
        /// </summary>
        private bool ResolveOutputPath(String baseDir, out String outputPath)
        {
            if (baseDir == null)
                throw new ArgumentNullException(wbbqea.ivdtrb("", 61948));

            // Separators become '/' first, so the drive check below sees "C:\dir\x.txt" on Windows
            // as "C:/dir/x.txt" and cuts it to "/dir/x.txt".
            String a = necujk.Replace(System.IO.Path.DirectorySeparatorChar, '/');

            // drop a drive letter
            if (a.IndexOf(':') == 1)
                a = a.Substring(2);

            if (a.StartsWith(wbbqea.ivdtrb("", 62536)))
                a = a.Substring(1);

            a = wbbogx.dgqjrp(a);

            // With this option set, a name containing the separator string keeps only its last
            // path segment, so folder parts of the entry name are dropped.
            if (jcnjwu.ondtbb.kdcywx)
                outputPath = Path.Combine(baseDir, a.Contains(wbbqea.ivdtrb("", 62536)) ? Path.GetFileName(a) : a);
            else
                outputPath = Path.Combine(baseDir, a);
            outputPath = outputPath.Replace('/', System.IO.Path.DirectorySeparatorChar);

            if (necujz || necujk.EndsWith(wbbqea.ivdtrb("", 62536)))
            {
                // ensure the file system has the new directory
                if (Directory.Exists(outputPath))
                {
                    // An existing directory gets dahuox only when necuke is OverwriteSilently,
                    // while a newly created one always does.
                    if (necuke == wbbogv.OverwriteSilently)
                        dahuox(outputPath, false);
                }
                else
                {
                    Directory.CreateDirectory(outputPath);
                    dahuox(outputPath, false);
                }

                return true;
            }
            return false;
        }

        private bool IsDirectoryEntry()
        {
            if (necujz)
                return true;

            return necujk.EndsWith(wbbqea.ivdtrb("", 57593));
        }

        private void ReadLocalHeaderExtraField()
        {
            // jcnjya stays raised for the duration of this nested read and is lowered again only
            // after the stream position is restored.
            jcnjya += 1;

            long originalPosition = necukn.Position;
            necukn.Seek(jcnjwx, SeekOrigin.Begin);

            byte[] header = new byte[wbbqdx.ivdtqr(36)];
            necukn.Read(header, 0, header.Length);

            // Two 16-bit lengths are read starting at this index, each as the low byte plus the
            // high byte times the ivdtqr(17) multiplier.
            int index = wbbqdx.ivdtqr(106);
            short nameLength = (short)(header[index++] + header[index++] * wbbqdx.ivdtqr(17));   // filename length
            short extraLength = (short)(header[index++] + header[index++] * wbbqdx.ivdtqr(17));  // extra field length

            // The name bytes are skipped so that dahupn starts at the extra field, and it is
            // handed the extra length.
            necukn.Seek(nameLength, SeekOrigin.Current);
            dahupn(necukn, extraLength);

            necukn.Seek(originalPosition, SeekOrigin.Begin);
            jcnjya -= 1;
        }
    }
}
