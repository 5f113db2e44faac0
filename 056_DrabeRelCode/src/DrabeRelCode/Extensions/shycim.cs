/*
 * Wraps an RSA key pair kept in the nested vmumgz holder, together with a key size and a
 * persistence flag. Keys come from generation with the configured size, from a
 * System.Security.Cryptography RSA object, from encoded bytes or base64, or from text parsed by
 * shycmw; each import replaces keyPair and resets keySize from the new key. Signing needs the
 * private half and verification the public half, both through shycse with a fresh shycth.
 * Conversions and exports go through EnsurePublicKey, so a key must be generated or imported
 * first.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;

namespace DrabeRelCode.Extensions;

internal sealed partial class shycim : shycjn, shycoe, shycjo, shycil, shycjm
{
    /// <summary>
    /// Bit length: taken from the imported key's modulus or from rsa.KeySize, or, for the size
    /// constructor, the length vkilga will generate.
    /// </summary>
    private int keySize;

    private vmumgz keyPair;

    /// <summary>
    /// When set, WriteBinary and WriteXml emit key bytes; otherwise binary output is only the
    /// placeholder length and XML output is empty.
    /// </summary>
    private bool persistKey;

    public bool rlkqeh => shyhmb.dpdmfl(2) != 0;

    public int rlkqei
    {
        get
        {
            return keySize;
        }
        set
        {
            // Sizes below the threshold are rejected; storing a new size does not regenerate an
            // existing pair.
            if (value < shyhmb.dpdmfl(3))
            {
                throw new ArgumentOutOfRangeException(shycxr.jhdhry(shyhme.dpdmfv("", 60527), shyhmb.dpdmfl(401)));
            }
            keySize = value;
        }
    }

    public bool rlkqeg
    {
        get
        {
            return persistKey;
        }
        set
        {
            persistKey = value;
        }
    }

    public bool rlkqej
    {
        get
        {
            // Answers with a fixed flag when no pair is held, and otherwise reports whether the
            // pair has a public half.
            if (((keyPair != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
            {
                return shyhmb.dpdmfl(3) != 0;
            }
            return keyPair.behlai != null;
        }
    }

    public bool rlkqek
    {
        get
        {
            if (((keyPair != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
            {
                return shyhmb.dpdmfl(3) != 0;
            }
            return keyPair.behlaj != null;
        }
    }

    public byte[] qwfdrw
    {
        get
        {
            // Returns the private encoding when a private half exists, otherwise the public one.
            return GetKeyData();
        }
        set
        {
            if (((value != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62752), shyhmb.dpdmfl(402)));
            }
            try
            {
                // Tries private then public import; any failure is rethrown as ArgumentException
                // without the original exception.
                ImportKey(value);
            }
            catch (Exception)
            {
                throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv("", 59092), shyhmb.dpdmfl(403)));
            }
        }
    }

    public RSA qwfdrx
    {
        get
        {
            // Converts the held key to a platform RSA object; the setter below replaces the pair
            // through vkilgk.
            return vkilgl();
        }
        set
        {
            if (((value != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62841), shyhmb.dpdmfl(404)));
            }
            vkilgk(value);
        }
    }

    public static shycim vkilfx(string base64)
    {
        // The default constructor sets a size first, then vkilgj overwrites keySize from the
        // imported key.
        shycim obj = new shycim();
        obj.vkilgj(base64);
        return obj;
    }

    public static shycim vkilfy(byte[] data)
    {
        if (((data != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61767), shyhmb.dpdmfl(405)));
        }
        shycmv keyInfo = new shycmv(data);
        // The two values parsed by shycmv become the numbers of a public-only shycsm key, each
        // wrapped in a shycpc with the same sign argument.
        return new shycim(new vmumgz(new shycsm(shyhmb.dpdmfl(3) != 0, new shycpc(shyhmb.dpdmfl(2), keyInfo.smpgdf), new shycpc(shyhmb.dpdmfl(2), keyInfo.smpgdg))));
    }

    public static shycim vkilfz(byte[] data, string password = null)
    {
        if (((data != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61278), shyhmb.dpdmfl(406)));
        }
        // The bytes and optional password go to shycmw.iqpniz, and the pair from iqpnjd passes
        // through the internal constructor, which rejects null.
        return new shycim(shycmw.iqpniz(data, password).iqpnjd());
    }

    public shycim(RSA rsa)
    {
        vkilgk(rsa);
    }

    public shycim(RSA rsa, bool persist)
    {
        vkilgk(rsa);
        // The flag is applied after the key has been taken from rsa.
        rlkqeg = persist;
    }

    public shycim(int size)
    {
        if (size < shyhmb.dpdmfl(3))
        {
            throw new ArgumentOutOfRangeException(shycxr.jhdhry(shyhme.dpdmfv("", 62995), shyhmb.dpdmfl(407)));
        }
        keySize = size;
        // No pair exists yet, so signing, verification, vkilgi and the qwfdrw getter throw
        // InvalidOperationException until vkilga or an import runs.
        rlkqeg = shyhmb.dpdmfl(2) != 0;
    }

    public shycim()
        : this(shyhmb.dpdmfl(54))
    {
    }

    internal shycim(vmumgz pair)
    {
        if (((pair != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62227), shyhmb.dpdmfl(408)));
        }
        keyPair = pair;
        // Size comes from the pair's modulus, preferring the private half.
        keySize = pair.rkaneq();
    }

    public string rlkqel => shycxr.jhdhry(shyhme.dpdmfv("", 57598), shyhmb.dpdmfl(409));

    public void vkilga()
    {
        shycsx generator = new shycsx();
        // Generates keySize bits with the other parameters fixed; the new pair replaces any
        // previous one and keySize stays as set.
        shycsl generationParameters = new shycsl(shycpc.vkhkzx(shyhmb.dpdmfl(20)), new shycre(), keySize, shyhmb.dpdmfl(40));
        generator.usgvwe(generationParameters);
        keyPair = new vmumgz(generator.usgvwf());
    }

    public byte[] vkilgu(byte[] data)
    {
        if (((data != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 60526), shyhmb.dpdmfl(410)));
        }
        // A missing pair or a public-only pair cannot sign.
        if (keyPair == null || ((keyPair.behlaj != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 63607), shyhmb.dpdmfl(411)));
        }
        shycse signer = new shycse(new shycth());
        // The signer is prepared with the private half, fed the whole array, and qmxvey returns
        // the signature bytes.
        signer.qmxvev(shyhmb.dpdmfl(2) != 0, keyPair.behlaj);
        signer.qmxvex(data, shyhmb.dpdmfl(3), data.Length);
        return signer.qmxvey();
    }

    public bool vkilgv(byte[] data, byte[] signature)
    {
        if (((data != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 63587), shyhmb.dpdmfl(412)));
        }
        if (((signature != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 58205), shyhmb.dpdmfl(413)));
        }
        if (keyPair == null || ((keyPair.behlai != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 60002), shyhmb.dpdmfl(414)));
        }
        shycse verifier = new shycse(new shycth());
        // Prepared with the other flag value and the public half, fed the data as in vkilgu;
        // qmxvez checks the supplied signature against it.
        verifier.qmxvev(shyhmb.dpdmfl(3) != 0, keyPair.behlai);
        verifier.qmxvex(data, shyhmb.dpdmfl(3), data.Length);
        return verifier.qmxvez(signature);
    }

    void shycoe.vkilgw(object source)
    {
        // Sources other than XmlReader or BinaryReader are silently ignored.
        if (source is XmlReader)
        {
            vkilgc((XmlReader)source);
        }
        else if (source is BinaryReader)
        {
            ReadBinary((BinaryReader)source);
        }
    }

    private void ReadBinary(BinaryReader reader)
    {
        // Binary form is a 32-bit length followed by that many bytes; a length not above the
        // threshold means no bytes follow, matching the placeholder WriteBinary writes when
        // persistence is off.
        int length = reader.ReadInt32();
        if (length > shyhmb.dpdmfl(3))
        {
            byte[] keyData = reader.ReadBytes(length);
            // These bytes are only read as a public key.
            ImportPublicKey(keyData);
        }
    }

    void shycoe.vkilgx(object target)
    {
        if (target is XmlWriter)
        {
            WriteXml((XmlWriter)target);
        }
        else if (target is BinaryWriter)
        {
            WriteBinary((BinaryWriter)target);
        }
    }

    private void WriteBinary(BinaryWriter writer)
    {
        if (rlkqeg)
        {
            // The flag passed here decides whether ExportKey produces the public or the private
            // encoding.
            byte[] keyData = ExportKey(shyhmb.dpdmfl(2) != 0);
            writer.Write(keyData.Length);
            writer.Write(keyData);
        }
        else
        {
            // Placeholder length that makes ReadBinary read nothing further.
            writer.Write(shyhmb.dpdmfl(3));
        }
    }

    private void WriteXml(XmlWriter writer)
    {
        if (rlkqeg)
        {
            byte[] keyData = ExportKey(shyhmb.dpdmfl(2) != 0);
            // The key bytes go base64-encoded into a single element; with persistence off nothing
            // is written.
            writer.WriteElementString(shycxr.jhdhry(shyhme.dpdmfv("", 62876), shyhmb.dpdmfl(416)), Convert.ToBase64String(keyData));
        }
    }

    public void vkilgf(string path, bool publicOnly)
    {
        if (((path != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 63218), shyhmb.dpdmfl(417)));
        }
        if (((path.Length != 0) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv("", 63556), shyhmb.dpdmfl(418)));
        }
        // Creates or overwrites the file at path; the finally block disposes the writer so the PEM
        // text is flushed.
        StreamWriter streamWriter = new StreamWriter(path);
        try
        {
            WritePem(streamWriter, publicOnly);
        }
        finally
        {
            if (((streamWriter != null) ? shyhmb.dpdmfl(3) : shyhmb.dpdmfl(2)) == 0)
            {
                ((IDisposable)streamWriter).Dispose();
            }
        }
    }

    public void vkilgy(Stream stream, bool publicOnly)
    {
        if (((stream != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 59834), shyhmb.dpdmfl(419)));
        }
        // Disposing this StreamWriter also closes the caller's stream.
        StreamWriter streamWriter = new StreamWriter(stream);
        try
        {
            WritePem(streamWriter, publicOnly);
        }
        finally
        {
            if (((streamWriter != null) ? shyhmb.dpdmfl(3) : shyhmb.dpdmfl(2)) == 0)
            {
                ((IDisposable)streamWriter).Dispose();
            }
        }
    }

    private void WritePem(TextWriter writer, bool publicOnly)
    {
        shycqo pemWriter = new shycqo(writer);
        // publicOnly chooses whether the private half (behlaj) or the public half (behlai) is
        // wrapped in shycjv for the PEM writer.
        if (((publicOnly ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0) ? true : false)
        {
            pemWriter.jcdahd(new shycjv(keyPair.behlaj));
        }
        else
        {
            pemWriter.jcdahd(new shycjv(keyPair.behlai));
        }
    }

    public shycin vkilgh()
    {
        // Goes through vkilgl, so it throws when no public half is held.
        return new shycin(vkilgl());
    }

    public string vkilgi(bool publicOnly)
    {
        // With publicOnly false a private half is required, otherwise ExportKey throws.
        return Convert.ToBase64String(ExportKey(publicOnly));
    }

    public void vkilgj(string base64)
    {
        if (((base64 != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61928), shyhmb.dpdmfl(420)));
        }
        try
        {
            // Malformed base64 and failure of both import attempts alike surface as
            // InvalidOperationException.
            byte[] array = Convert.FromBase64String(base64);
            ImportKey(array);
        }
        catch (Exception)
        {
            throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 60508), shyhmb.dpdmfl(421)));
        }
    }

    public void vkilgk(RSA rsa)
    {
        if (((rsa != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 58809), shyhmb.dpdmfl(422)));
        }
        try
        {
            // Full conversion is tried first; on CryptographicException from it, ukqxwi is used
            // instead, and keySize is then taken from rsa.KeySize in both cases.
            keyPair = new vmumgz(shycra.ukqxwg(rsa));
        }
        catch (CryptographicException)
        {
            keyPair = new vmumgz(shycra.ukqxwi(rsa));
        }
        keySize = rsa.KeySize;
    }

    public RSA vkilgl()
    {
        EnsurePublicKey();
        // Builds the RSA from the private half when present, otherwise from the public half.
        if (((keyPair.behlaj != null) ? shyhmb.dpdmfl(3) : shyhmb.dpdmfl(2)) == 0)
        {
            return shycra.ukqxwl(keyPair.behlaj);
        }
        return shycra.ukqxwk(keyPair.behlai);
    }

    public static shycim vkilgm(string text, string password = null)
    {
        if (((text != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61420), shyhmb.dpdmfl(423)));
        }
        // Text and optional password are parsed by shycmw.iqpniy.
        return new shycim(shycmw.iqpniy(text, password).iqpnjd());
    }

    public static shycim vkilgn(string source)
    {
        if (((source != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62231), shyhmb.dpdmfl(424)));
        }
        // Parsed with no passwords; a null reader yields null instead of an exception, unlike
        // vkilgm.
        shycmw reader = shycmw.iqpnix(source, null, null);
        if (reader == null)
        {
            return null;
        }
        return new shycim(reader.iqpnjd());
    }

    private void ImportKey(byte[] keyData)
    {
        try
        {
            // Private import is tried first; on any exception the same bytes are read as a public
            // key, and errors from that second attempt propagate.
            ImportPrivateKey(keyData);
        }
        catch (Exception)
        {
            ImportPublicKey(keyData);
        }
    }

    private void ImportPublicKey(byte[] keyData)
    {
        shycsm publicKey = (shycsm)shycrc.sjwaxm(keyData);
        keyPair = new vmumgz(publicKey);
        keySize = keyPair.rkaneq();
    }

    private void ImportPrivateKey(byte[] keyData)
    {
        shyctw sequence = (shyctw)shyctr.wncpjp(keyData);
        // A sequence with any other element count is rejected, which in ImportKey triggers the
        // public-key fallback.
        if (sequence.tkltxt != shyhmb.dpdmfl(72))
        {
            throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 63624), shyhmb.dpdmfl(425)));
        }
        shycxh structure = new shycxh(sequence);
        // The public half uses the first two values of the structure; the private half uses all
        // eight.
        shycrf publicKey = new shycsm(shyhmb.dpdmfl(3) != 0, structure.pudtvu, structure.pudtvv);
        shycrf privateKey = new shycsn(structure.pudtvu, structure.pudtvv, structure.pudtvw, structure.pudtvx, structure.pudtvy, structure.pudtvz, structure.pudtwa, structure.pudtwb);
        keyPair = new vmumgz(new shycrg(publicKey, privateKey));
        keySize = keyPair.rkaneq();
    }

    private void EnsurePublicKey()
    {
        // Requires a pair with a public half before any conversion or export.
        if (keyPair == null || ((keyPair.behlai != null) ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0)
        {
            throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 58343), shyhmb.dpdmfl(427)));
        }
    }

    private byte[] ExportKey(bool publicOnly)
    {
        EnsurePublicKey();
        if (publicOnly)
        {
            // Public-only export encodes just behlai through shycqb.
            return shycqb.lntqeb(keyPair.behlai).tgktcq();
        }
        if (keyPair.behlaj == null)
        {
            throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 61648), shyhmb.dpdmfl(428)));
        }
        return shycqv.lnmnao(keyPair.behlaj).xokiuy.tgktco();
    }

    /// <summary>
    /// Unlike ExportKey, falls back to the public encoding instead of throwing when there is no
    /// private half.
    /// </summary>
    private byte[] GetKeyData()
    {
        EnsurePublicKey();
        if (keyPair.behlaj == null)
        {
            return shycqb.lntqeb(keyPair.behlai).tgktcq();
        }
        return shycqv.lnmnao(keyPair.behlaj).xokiuy.tgktco();
    }
}
